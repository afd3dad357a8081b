/*
 * Maps one row of the EFATENDIMENTO_NFE_CATALOGO table to a typed object and back, using the
 * column-to-property list listaColunas. A row read from a DataTable goes through the base
 * constructor with that list. Values going out are written by alteraDataRow, and criaDataRow wraps
 * that call to append a new row to a table. isSQL builds its select text from isTabela and
 * listaColunas on first read and keeps it in a static field shared by every instance.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosEFAtendimentoNFECatalogo : Uteis.BancoBase.Dados
    {
        public const string isTabela = "EFATENDIMENTO_NFE_CATALOGO";
        private static string SQL;

        public static string isSQL
        {
            get
            {
                // The text is built on the first read and then cached. listaColunas is public and
                // mutable, so entries added after that read still reach montaDataRow but never
                // reach the cached text.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public int iCatalogo { get; set; }
        public int codiEmp { get; set; }
        public int sequencial { get; set; }
        public int tipo { get; set; }
        public DateTime emissao { get; set; }
        public int baixado { get; set; }
        public int importada { get; set; }
        public string chave { get; set; }
        public DateTime dataBaixado { get; set; }
        public int origemXML { get; set; }
        public int XMLexcluido { get; set; }
        public int tipoNota { get; set; }
        public DadosEFAtendimentoNFECatalogo()
        {

        }

        public DadosEFAtendimentoNFECatalogo(DataRow aDataRow)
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
            // The detached row is filled before Rows.Add, so the table's constraints see the
            // finished values rather than the defaults of a blank row.
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("I_CATALOGO","iCatalogo",true),
			new ParColunaPropriedade("CODI_EMP","codiEmp"),
			new ParColunaPropriedade("SEQUENCIAL","sequencial"),
			new ParColunaPropriedade("TIPO","tipo"),
			new ParColunaPropriedade("EMISSAO","emissao"),
			new ParColunaPropriedade("BAIXADO","baixado"),
			new ParColunaPropriedade("IMPORTADA","importada"),
			new ParColunaPropriedade("CHAVE","chave"),
			new ParColunaPropriedade("DATA_BAIXADO","dataBaixado"),
			new ParColunaPropriedade("ORIGEM_XML","origemXML"),
			new ParColunaPropriedade("XML_EXCLUIDO","XMLexcluido"),
			new ParColunaPropriedade("TIPO_NOTA","tipoNota"),
		};
    }
}
