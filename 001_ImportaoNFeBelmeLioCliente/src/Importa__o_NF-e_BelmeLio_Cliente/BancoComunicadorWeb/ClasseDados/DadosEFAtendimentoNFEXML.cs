/*
 * Wraps EFATENDIMENTO_NFE_XML_V2 rows, each holding an I_CATALOGO number and the XML content as a
 * byte array, converted to and from DataRow through listaColunas. isSQL builds its select text on
 * first access and reuses it afterwards.
 */
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosEFAtendimentoNFEXML : Uteis.BancoBase.Dados
    {
        public const string isTabela = "EFATENDIMENTO_NFE_XML_V2";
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
        /// Maps the I_CATALOGO column, the same column name the catalog and log wrappers map, and
        /// is typed int as it is there.
        /// </summary>
        public int catalogo { get; set; }
        public byte[] conteudoXML { get; set; }

        public DadosEFAtendimentoNFEXML()
        {

        }

        public DadosEFAtendimentoNFEXML(DataRow aDataRow)
            : base(aDataRow, listaColunas)
        {

        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            // NewRow gives the row the table's schema, which montaDataRow then fills.
            DataRow row = aDataTable.NewRow();
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("I_CATALOGO","catalogo"),
			new ParColunaPropriedade("CONTEUDO_XML","conteudoXML"),
		};
    }
}
