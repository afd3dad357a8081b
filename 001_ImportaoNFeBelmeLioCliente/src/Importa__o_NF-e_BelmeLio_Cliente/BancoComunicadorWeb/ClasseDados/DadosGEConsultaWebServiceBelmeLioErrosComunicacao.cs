/*
 * Typed row for GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO, where each record keeps a
 * recipient CNPJ, an error date, a situation code and text, and a timestamp. Reading goes through
 * the base constructor and writing through montaDataRow, both with listaColunas, and criaDataRow
 * adds a new filled row. The cached select text is built from isTabela, which is a settable static
 * here.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLioErrosComunicacao : Uteis.BancoBase.Dados
    {
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO";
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
        /// <summary>
        /// sequencial is the only entry in listaColunas given true as a third argument.
        /// </summary>
        public long sequencial { get; set; }
        public string cnpjDestinatario { get; set; }
        public DateTime dataErro { get; set; }
        /// <summary>
        /// codigoSituacao holds a numeric code and situacao a text, and the class does not tie one
        /// to the other.
        /// </summary>
        public int codigoSituacao { get; set; }
        public string situacao { get; set; }
        public DateTime dataHora { get; set; }
        public DadosGEConsultaWebServiceBelmeLioErrosComunicacao()
        {

        }

        public DadosGEConsultaWebServiceBelmeLioErrosComunicacao(DataRow aDataRow)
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
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL","sequencial",true),
			new ParColunaPropriedade("CNPJ_DESTINATARIO","cnpjDestinatario"),
			new ParColunaPropriedade("DATA_ERRO","dataErro"),
			new ParColunaPropriedade("CODIGO_SITUACAO","codigoSituacao"),
			new ParColunaPropriedade("SITUACAO","situacao"),
			new ParColunaPropriedade("DATA_HORA","dataHora"),
		};
    }
}
