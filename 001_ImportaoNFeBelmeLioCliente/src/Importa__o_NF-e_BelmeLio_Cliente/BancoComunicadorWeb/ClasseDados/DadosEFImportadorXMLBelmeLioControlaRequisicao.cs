/*
 * Typed object for rows of EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO, holding a codigo, a
 * machine name, a user and a timestamp. Conversion runs both ways through listaColunas: the base
 * constructor reads a DataRow, alteraDataRow writes one, and criaDataRow adds a freshly filled row
 * to a table. The select text from isSQL is built once and then shared.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosEFImportadorXMLBelmeLioControlaRequisicao : Uteis.BancoBase.Dados
    {
        public const string isTabela = "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO";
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

        public int codigo { get; set; }
        public string nomeMaquina { get; set; }
        public string usuario { get; set; }
        /// <summary>
        /// dateHora is paired with the DATE_HORA column by string in listaColunas, so renaming
        /// either one needs the matching pair updated.
        /// </summary>
        public DateTime dateHora { get; set; }

        public DadosEFImportadorXMLBelmeLioControlaRequisicao()
        {

        }

        public DadosEFImportadorXMLBelmeLioControlaRequisicao(DataRow aDataRow)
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
			new ParColunaPropriedade("CODIGO","codigo"),
			new ParColunaPropriedade("NOME_MAQUINA","nomeMaquina"),
			new ParColunaPropriedade("USUARIO","usuario"),
			new ParColunaPropriedade("DATE_HORA","dateHora"),
		};
    }
}
