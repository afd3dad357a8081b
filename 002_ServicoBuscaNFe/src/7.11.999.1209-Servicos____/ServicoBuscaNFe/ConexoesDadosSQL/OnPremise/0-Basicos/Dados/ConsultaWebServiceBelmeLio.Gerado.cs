/*
 * Maps one row of the web-service query table to an object with text and long fields. Dates are
 * stored as strings and exposed a second time as DateTime through the paired ComoDateTime
 * properties. The static Colunas list ties each column to a property and feeds the cached SELECT
 * text, the DataRow constructor and alteraDataRow. Reading a ComoDateTime property while its date
 * is null writes a default into that string before parsing, so a later alteraDataRow call writes
 * the default too. New objects start with Identificador set to 1, and criaDataRow fills a new row
 * before adding it to the table.
 */
namespace ServicoBuscaNFe.ConexoesDadosSQL
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Globalization;
    using Uteis.BancoBase;
    using Uteis;

    /// <summary>
    ///  Classe que armazena um registro de GECONSULTA_WEB_SERVICE_BELMELIO
    /// </summary>
    public class ConsultaWebServiceBelmeLio : Uteis.BancoBase.Dados
    {
        public const string NOME_TABELA = "GECONSULTA_WEB_SERVICE_BELMELIO";

        private static string sqlSelect;
        private long identificador;
        private string nomeServico;
        private string dataInclusao;
        private string dataAlteracao;
        private string url;
        private string versao;
        private string ambiente;
        private string situacaoServico;
        private long intervalo;
        private string usuario;
        private string observacao;
        private string dataUltimaConsulta;
        private string dataProximaConsulta;
        private long ultimoNsu;
        private string mensagem;

        /// <summary>
        /// There are fifteen pairs, one for each backing field. The ComoDateTime properties have no
        /// entry, so only the text form of each date is passed to montaSQLSelect, the base
        /// constructor and montaDataRow.
        /// </summary>
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>()
        {
            new ParColunaPropriedade(GeradorDados.ColunaIdentificador(), GeradorDados.PropriedadeIdentificador()),
            new ParColunaPropriedade(GeradorDados.ColunaNomeServico(), GeradorDados.PropriedadeNomeServico()),
            new ParColunaPropriedade(GeradorDados.ColunaDataInclusao(), GeradorDados.PropriedadeDataInclusao()),
            new ParColunaPropriedade(GeradorDados.ColunaDataAlteracao(), GeradorDados.PropriedadeDataAlteracao()),
            new ParColunaPropriedade(GeradorDados.ColunaUrl(), GeradorDados.PropriedadeUrl()),
            new ParColunaPropriedade(GeradorDados.ColunaVersao(), GeradorDados.PropriedadeVersao()),
            new ParColunaPropriedade(GeradorDados.ColunaAmbiente(), GeradorDados.PropriedadeAmbiente()),
            new ParColunaPropriedade(GeradorDados.ColunaSituacaoServico(), GeradorDados.PropriedadeSituacaoServico()),
            new ParColunaPropriedade(GeradorDados.ColunaIntervalo(), GeradorDados.PropriedadeIntervalo()),
            new ParColunaPropriedade(GeradorDados.ColunaUsuario(), GeradorDados.PropriedadeUsuario()),
            new ParColunaPropriedade(GeradorDados.ColunaObservacao(), GeradorDados.PropriedadeObservacao()),
            new ParColunaPropriedade(GeradorDados.ColunaDataUltimaConsulta(), GeradorDados.PropriedadeDataUltimaConsulta()),
            new ParColunaPropriedade(GeradorDados.ColunaDataProximaConsulta(), GeradorDados.PropriedadeDataProximaConsulta()),
            new ParColunaPropriedade(GeradorDados.ColunaUltimoNsu(), GeradorDados.PropriedadeUltimoNsu()),
            new ParColunaPropriedade(GeradorDados.ColunaMensagem(), GeradorDados.PropriedadeMensagem())
        };

        public static string SqlSelect
        {
            get
            {
                // The text is built from Colunas on first read and then cached. Entries added to
                // Colunas after that first read are missing from the cached text, and an empty
                // result is rebuilt on every read.
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(GeradorDados.TabelaConsultaWebService(), Colunas);
                }
                return sqlSelect;
            }
        }

        public long Identificador
        {
            get { return identificador; }
            set { identificador = value; }
        }

        public string NomeServico
        {
            get { return nomeServico; }
            set { nomeServico = value; }
        }

        /// <summary>
        /// Data e hora de inclusão como texto.
        /// </summary>
        public string DataInclusao
        {
            get { return dataInclusao; }
            set { dataInclusao = value; }
        }

        /// <summary>
        /// Data e hora de inclusão como datetime.
        /// </summary>
        public DateTime DataInclusaoComoDateTime
        {
            get
            {
                // A null date is replaced by GeradorDados.DataHoraPadrao() and stored, so this
                // getter changes the record. An empty string is not null, so it skips this step
                // and goes straight to ParseExact.
                if (this.DataInclusao == null)
                {
                    this.DataInclusao = GeradorDados.DataHoraPadrao();
                }
                // ParseExact throws FormatException for any text that does not match
                // GeradorDados.FormatoDataHora() exactly, including text set directly through
                // DataInclusao.
                return DateTime.ParseExact(this.DataInclusao, GeradorDados.FormatoDataHora(), CultureInfo.InvariantCulture);
            }
            set
            {
                // The text form is what Colunas maps to the row, so setting a DateTime here
                // changes what alteraDataRow writes.
                this.DataInclusao = value.ToString(GeradorDados.FormatoDataHora());
            }
        }

        public string DataAlteracao
        {
            get { return dataAlteracao; }
            set { dataAlteracao = value; }
        }

        /// <summary>
        /// Data e hora de alteração como datetime.
        /// </summary>
        public DateTime DataAlteracaoComoDateTime
        {
            get
            {
                // This follows the same default-then-parse rule as DataInclusaoComoDateTime: a
                // null DataAlteracao is overwritten and kept before it is parsed.
                if (this.DataAlteracao == null)
                {
                    DataAlteracao = GeradorDados.DataHoraPadrao();
                }
                return DateTime.ParseExact(this.DataAlteracao, GeradorDados.FormatoDataHora(), CultureInfo.InvariantCulture);
            }
            set
            {
                // The value is stored as text in the FormatoDataHora pattern, the same pattern the
                // getter parses.
                DataAlteracao = value.ToString(GeradorDados.FormatoDataHora());
            }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Versao
        {
            get { return versao; }
            set { versao = value; }
        }

        public string Ambiente
        {
            get { return ambiente; }
            set { ambiente = value; }
        }

        public string SituacaoServico
        {
            get { return situacaoServico; }
            set { situacaoServico = value; }
        }

        public long Intervalo
        {
            get { return intervalo; }
            set { intervalo = value; }
        }

        public string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        public string Observacao
        {
            get { return observacao; }
            set { observacao = value; }
        }

        /// <summary>
        /// Data e hora da última consulta como texto.
        /// </summary>
        public string DataUltimaConsulta
        {
            get { return dataUltimaConsulta; }
            set { dataUltimaConsulta = value; }
        }

        /// <summary>
        /// Data e hora da última consulta como datetime.
        /// </summary>
        public DateTime DataUltimaConsultaComoDateTime
        {
            get
            {
                // A null DataUltimaConsulta is overwritten with the default and kept, so reading
                // this property marks the record as changed.
                if (this.DataUltimaConsulta == null)
                {
                    this.DataUltimaConsulta = GeradorDados.DataHoraPadrao();
                }
                // Text that does not match the format, including an empty string, makes ParseExact
                // throw.
                return DateTime.ParseExact(this.DataUltimaConsulta, GeradorDados.FormatoDataHora(), CultureInfo.InvariantCulture);
            }
            set
            {
                this.DataUltimaConsulta = value.ToString(GeradorDados.FormatoDataHora());
            }
        }

        /// <summary>
        /// Data e hora da próxima consulta como texto.
        /// </summary>
        public string DataProximaConsulta
        {
            get { return dataProximaConsulta; }
            set { dataProximaConsulta = value; }
        }

        /// <summary>
        /// Data e hora da próxima consulta como datetime.
        /// </summary>
        public DateTime DataProximaConsultaComoDateTime
        {
            get
            {
                // A null DataProximaConsulta gets the same stored default before it is parsed.
                if (this.DataProximaConsulta == null)
                {
                    this.DataProximaConsulta = GeradorDados.DataHoraPadrao();
                }
                return DateTime.ParseExact(this.DataProximaConsulta, GeradorDados.FormatoDataHora(), CultureInfo.InvariantCulture);
            }
            set
            {
                // Writing here replaces the text form, which is the value the row receives.
                this.DataProximaConsulta = value.ToString(GeradorDados.FormatoDataHora());
            }
        }

        public long UltimoNsu
        {
            get { return ultimoNsu; }
            set { ultimoNsu = value; }
        }

        public string Mensagem
        {
            get { return mensagem; }
            set { mensagem = value; }
        }
        #region construtores
        public ConsultaWebServiceBelmeLio()
        {
            // Only the parameterless constructor sets this value. The DataRow constructor does not
            // set it here, so a record built from a row keeps whatever the base mapping gives it.
            this.Identificador = 1L;
        }

        /// <summary>
        /// Construtor que recebe um registro do banco de dados
        /// </summary>
        /// <param name="dr">Um datarow com os campos necessários</param>
        public ConsultaWebServiceBelmeLio(DataRow dr) : base(dr, Colunas)
        {

        }

        /// <summary>
        /// Altera um datarow com os dados do registro
        /// </summary>
        /// <param name="dr">O datarow a ser modificado</param>
        public override void alteraDataRow(DataRow dr)
        {
            // This passes this record and Colunas to montaDataRow. Because only text dates are
            // mapped, any default a ComoDateTime getter stored earlier is passed along as well.
            montaDataRow(this, Colunas, dr);
        }

        /// <summary>
        /// Cria um datarow com os dados do registro
        /// </summary>
        /// <param name="dt">O datatable que conterá o datarow</param>
        public override void criaDataRow(DataTable dt)
        {
            // The row takes the table's columns and is filled before Rows.Add. If alteraDataRow
            // throws, the row is never added.
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }
        #endregion
    }
}
