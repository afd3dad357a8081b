/*
 * Holds one row of GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS as six typed properties.
 * listaColunas ties each column to a property, and the inherited Dados routines use that list both
 * to fill the properties from a DataRow and to copy them back into a row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEConsultaWebServiceBelmeLioErrosNotas : Dados
    {
        
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS";

        private static string SQL;
        /// <summary>
        /// Builds the SELECT for this table from isTabela and listaColunas on first use and keeps
        /// it in SQL, so the text is built once unless it comes back empty.
        /// </summary>
        public static string isSQL
        {
            get
            {
                if (String.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>() {
new ParColunaPropriedade("SEQUENCIAL", "sequencial", true)
,new ParColunaPropriedade("CNPJ_DESTINATARIO", "cnpjDestinatario")
,new ParColunaPropriedade("CHAVE", "chave")
,new ParColunaPropriedade("CODIGO_ERRO", "codigoErro")
,new ParColunaPropriedade("DESCRICAO_ERRO", "descricaoErro")
,new ParColunaPropriedade("DATA_HORA", "dataHora")
 } ;

        public long sequencial { get; set; }
        public string cnpjDestinatario { get; set; }
        public string chave { get; set; }
        public int codigoErro { get; set; }
        public string descricaoErro { get; set; }
        public DateTime dataHora { get; set; }


        public DadosGEConsultaWebServiceBelmeLioErrosNotas()
        {
        }

        /// <summary>
        /// The Dados constructor fills the properties from aDataRow using listaColunas.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioErrosNotas(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        /// <summary>
        /// Writes the current property values into an existing row. criaDataRow reuses this for
        /// brand-new rows.
        /// </summary>
        public override void alteraDataRow(DataRow aDataRow)
        {
            this.montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow newRow=aDataTable.NewRow();
            this.alteraDataRow(newRow);
            aDataTable.Rows.Add(newRow);
        }
    } 
}
