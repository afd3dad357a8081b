/*
 * Represents one GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU row as typed properties. The
 * column-to-property pairs in listaColunas drive both the inherited load from a DataRow and the
 * write back through montaDataRow.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEConsultaWebServiceBelmeLioErrosNSU : Dados
    {
        
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU";

        private static string SQL;
        /// <summary>
        /// montaSQLSelect runs only while SQL is null or empty; the first non-empty result is
        /// reused for the rest of the process.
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
        /// Only SEQUENCIAL gets a third argument of true. Each second string matches the spelling
        /// of a property declared below.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>() {
new ParColunaPropriedade("SEQUENCIAL", "sequencial", true)
,new ParColunaPropriedade("CERTIFICADO_DIGITAL", "certificadoDigital")
,new ParColunaPropriedade("NSU_NOTA", "nsuNota")
,new ParColunaPropriedade("MODELO_NOTA", "modeloNota")
,new ParColunaPropriedade("DATA_ERRO", "dataErro")
 } ;

        public long sequencial { get; set; }
        public string certificadoDigital { get; set; }
        public decimal nsuNota { get; set; }
        public int modeloNota { get; set; }
        public DateTime dataErro { get; set; }


        public DadosGEConsultaWebServiceBelmeLioErrosNSU()
        {
        }

        public DadosGEConsultaWebServiceBelmeLioErrosNSU(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            this.montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// The row comes from aDataTable.NewRow so it has that table's columns. It is filled
        /// through alteraDataRow before it is added to Rows.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow newRow=aDataTable.NewRow();
            this.alteraDataRow(newRow);
            aDataTable.Rows.Add(newRow);
        }
    } 
}
