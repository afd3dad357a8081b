/*
 * Maps the two GECONTADOR columns, CNPJ and CPFC_CON, to string properties. The Dados base reads
 * and writes them through the pairs in listaColunas.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEContador : Dados
    {
        
        public static string isTabela = "GECONTADOR";

        private static string SQL;
        /// <summary>
        /// Built once and cached in SQL after the first non-empty result.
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
new ParColunaPropriedade("CNPJ", "cnpj")
,new ParColunaPropriedade("CPFC_CON", "cpfcCon")
 } ;

        public string cnpj { get; set; }
        public string cpfcCon { get; set; }


        public DadosGEContador()
        {
        }

        /// <summary>
        /// The base constructor fills cnpj and cpfcCon from aDataRow using listaColunas.
        /// </summary>
        public DadosGEContador(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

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
