/*
 * Holds a single message text under a codigo in GECONSULTA_WEB_SERVICE_MENSAGEM, converted to and
 * from DataRow by listaColunas, with a cached select in isSQL.
 */
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceMensagem : Uteis.BancoBase.Dados
    {
        public const string isTabela = "GECONSULTA_WEB_SERVICE_MENSAGEM";
        private static string SQL;

        public static string isSQL
        {
            get
            {
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public long codigo { get; set; }
        public string mensagem { get; set; }
        public DadosGEConsultaWebServiceMensagem()
        {
            // New objects default to codigo 1, so without an explicit assignment every instance
            // created this way refers to the same codigo.
            this.codigo = 1;
        }

        public DadosGEConsultaWebServiceMensagem(DataRow aDataRow)
            : base(aDataRow, listaColunas)
        {

        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow row = aDataTable.NewRow();
            // montaDataRow fills the detached row before it joins the table.
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        /// <summary>
        /// Only two pairs: CODIGO, marked with true, and MENSAGEM.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("CODIGO","codigo",true),
			new ParColunaPropriedade("MENSAGEM","mensagem"),
		};
    }
}
