/*
 * Exposes nine GEEMPRE columns as typed properties. The DataRow constructor loads them through the
 * Dados base using listaColunas, alteraDataRow writes them into a given row, and criaDataRow adds
 * a new filled row to a table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEEmpre : Dados
    {
        
        public const string isTabela = "GEEMPRE";

        private static string SQL;
        /// <summary>
        /// The first read builds the SELECT from the constant table name and listaColunas. Every
        /// later read returns the cached SQL.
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

        /// <summary>
        /// codiCon links a row here to the codiCon carried by DadosGECertificadosDigitais; the
        /// pairs must keep the property spellings declared below.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>() {
new ParColunaPropriedade("CODI_EMP", "codiEmp")
,new ParColunaPropriedade("CPF_LEG_EMP", "cpfLegEmp")
,new ParColunaPropriedade("CGCE_EMP", "cgceEmp")
,new ParColunaPropriedade("CODI_CON", "codiCon")
,new ParColunaPropriedade("RAZAO_EMP", "razaoEmp")
,new ParColunaPropriedade("TINS_EMP", "tinsEmp")
,new ParColunaPropriedade("NJUD_EMP", "njudEmp")
,new ParColunaPropriedade("CNPJ_PRODUTOR_RURAL_EMP", "cnpjProdutorRuralEmp")
,new ParColunaPropriedade("ESTA_EMP", "estaEmp")
 } ;

        public int codiEmp { get; set; }
        public string cpfLegEmp { get; set; }
        public string cgceEmp { get; set; }
        public int codiCon { get; set; }
        public string razaoEmp { get; set; }
        public int tinsEmp { get; set; }
        public int njudEmp { get; set; }
        public string cnpjProdutorRuralEmp { get; set; }
        public string estaEmp { get; set; }


        public DadosGEEmpre()
        {
        }

        public DadosGEEmpre(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            this.montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// The row is filled before Rows.Add, so it enters the table already complete.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow newRow=aDataTable.NewRow();
            this.alteraDataRow(newRow);
            aDataTable.Rows.Add(newRow);
        }
    } 
}
