/*
 * Maps a row that has one SITUACAO column onto the situacao property through the shared Dados
 * base. The static listaColunas drives the lazily built select text, the DataRow constructor and
 * alteraDataRow, so a new column needs one pair there and a matching property.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;
using Uteis.Enumeradores;
using static Uteis.Enumeradores.Enumerador;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosGEAuditoria : Dados
    {

        public static string isTabela = "AUSITUACAO_INICIALIZACAO";
        private static string SQL;
        public static string isSQL
        {
            get
            {
                // The text is built on the first read and reused after that. isTabela is a
                // writable static, so changing it after that read leaves the cached text naming
                // the old table.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = Dados.montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        public int situacao { get; set; }


        public DadosGEAuditoria() : base() { }
        public DadosGEAuditoria(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow lDataRow = aDataTable.NewRow();
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> {

            new ParColunaPropriedade("SITUACAO" ,"situacao" ),

        };
    }
}
