namespace ServicoBuscaNFe.ConexoesDadosSQL
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using Uteis.BancoBase;
    using Uteis;
    /// <summary>
    /// Classe que armazena um registro de NFENSU_DADOS_FEDERAIS_CONSULTA
    /// </summary>
    public class NFeNsuDadosFederaisConsulta : Uteis.BancoBase.Dados
    {
        private static string sqlSelect;
        private long codigo;
        private string chaveAcesso;
        private decimal valor;
        private int situacao;
        private DateTime dataConsulta;

        /// <summary>
        /// This is a public writable static. SqlSelect reads it only when first building the query,
        /// so reassigning it after that first read does not change the cached query text.
        /// </summary>
        public static string NomeTabela = GeradorDados.TabelaDadosFederaisConsulta();

        /// <summary>
        /// Codigo is the only pair built with the extra true argument. The DataRow constructor,
        /// alteraDataRow and SqlSelect all use this list.
        /// </summary>
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>()
        {
            new ParColunaPropriedade(GeradorDados.ColunaCodigo(), GeradorDados.PropriedadeCodigo(), true),
            new ParColunaPropriedade(GeradorDados.ColunaChaveAcesso(), GeradorDados.PropriedadeChaveAcesso()),
            new ParColunaPropriedade(GeradorDados.ColunaValor(), GeradorDados.PropriedadeValor()),
            new ParColunaPropriedade(GeradorDados.ColunaSituacao(), GeradorDados.PropriedadeSituacao()),
            new ParColunaPropriedade(GeradorDados.ColunaDataConsulta(), GeradorDados.PropriedadeDataConsulta())
        };

        public static string SqlSelect
        {
            get
            {
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(NomeTabela, Colunas);
                }
                return sqlSelect;
            }
        }

        public long Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public string ChaveAcesso
        {
            get { return chaveAcesso; }
            set { chaveAcesso = value; }
        }

        public decimal Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public int Situacao
        {
            get { return situacao; }
            set { situacao = value; }
        }

        /// <summary>
        /// This is a non-nullable DateTime, so a new instance holds DateTime.MinValue until it is
        /// set or loaded from a row.
        /// </summary>
        public DateTime DataConsulta
        {
            get { return dataConsulta; }
            set { dataConsulta = value; }
        }

        #region construtores
        public NFeNsuDadosFederaisConsulta()
        {

        }

        /// <summary>
        /// Construtor que recebe um registro do banco de dados
        /// </summary>
        /// <param name="dr">Um datarow com os campos necessários</param>
        public NFeNsuDadosFederaisConsulta(DataRow dr) : base(dr, Colunas)
        {

        }

        /// <summary>
        /// Altera um datarow com os dados do registro
        /// </summary>
        /// <param name="dr">O datarow a ser modificado</param>
        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, Colunas, dr);
        }

        /// <summary>
        /// Cria um datarow com os dados do registro
        /// </summary>
        /// <param name="dt">O datatable que conterá o datarow</param>
        public override void criaDataRow(DataTable dt)
        {
            // The row is filled before it is added to dt, so if filling throws, no partial row is
            // left in the table.
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }
        #endregion

    }
}
