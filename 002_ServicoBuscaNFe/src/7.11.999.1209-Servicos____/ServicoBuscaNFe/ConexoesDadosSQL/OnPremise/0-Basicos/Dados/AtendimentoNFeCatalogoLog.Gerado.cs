/*
 * Holds one row of the catalogue log table as an object: two integer codes plus request and
 * response byte arrays. The static Colunas list pairs each column with its property. That one list
 * feeds the cached SELECT text, the DataRow constructor and alteraDataRow. criaDataRow builds a
 * row from the table's schema and fills it through alteraDataRow before adding it.
 */
namespace ServicoBuscaNFe.ConexoesDadosSQL
{
    using System.Data;
    using System.Collections.Generic;
    using Uteis.BancoBase;
    using Uteis;
    /// <summary>
    /// Classe que armazena um registro de EFATENDIMENTO_NFE_CATALOGO_LOG
    /// </summary>
    public class AtendimentoNFeCatalogoLog : Uteis.BancoBase.Dados
    {
        public const string NOME_TABELA = "EFATENDIMENTO_NFE_CATALOGO_LOG";
        public const int TAMANHO_PADRAO = 0;
        public const int TAMANHO_REQUISICAO = 1947;
        /// <summary>
        /// Constante com o tamanho da coluna Resposta
        /// </summary>
        public const int TAMANHO_RESPOSTA = 1926;

        private static string sqlSelect;
        private int codigo;
        private int codigoCatalogo;
        private byte[] requisicao;
        private byte[] resposta;

        /// <summary>
        /// Only properties listed here are passed to montaSQLSelect, the base constructor and
        /// montaDataRow.
        /// </summary>
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>()
        {
            new ParColunaPropriedade(GeradorDados.ColunaCodigo(), GeradorDados.PropriedadeCodigo()),
            new ParColunaPropriedade(GeradorDados.ColunaCodigoCatalogo(), GeradorDados.PropriedadeCodigoCatalogo()),
            new ParColunaPropriedade(GeradorDados.ColunaRequisicao(), GeradorDados.PropriedadeRequisicao()),
            new ParColunaPropriedade(GeradorDados.ColunaResposta(), GeradorDados.PropriedadeResposta())
        };

        public static string SqlSelect
        {
            get
            {
                // The text is built from Colunas on first read and then cached in the static
                // field. Changes made to Colunas after that first read do not reach the cached
                // text, and an empty result is rebuilt on every read.
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(GeradorDados.TabelaCatalogoLog(), Colunas);
                }
                return sqlSelect;
            }
        }

        public int Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public int CodigoCatalogo
        {
            get { return codigoCatalogo; }
            set { codigoCatalogo = value; }
        }

        public byte[] Requisicao
        {
            get { return requisicao; }
            set { requisicao = value; }
        }

        public byte[] Resposta
        {
            get { return resposta; }
            set { resposta = value; }
        }

        public AtendimentoNFeCatalogoLog()
        {

        }

        public AtendimentoNFeCatalogoLog(DataRow dr) : base(dr, Colunas)
        {

        }

        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, Colunas, dr);
        }

        public override void criaDataRow(DataTable dt)
        {
            // NewRow gives a row with this table's columns. It is filled before it is added, so if
            // alteraDataRow throws, no half-filled row enters the table.
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }
    }
}
