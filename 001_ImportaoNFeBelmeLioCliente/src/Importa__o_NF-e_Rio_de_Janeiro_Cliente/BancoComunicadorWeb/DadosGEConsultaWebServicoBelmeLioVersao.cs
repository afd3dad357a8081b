/*
 * Maps four columns of GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO, the same table as
 * DadosGEConsultaWebServiceBelmeLioVersao, with VERSAO_ATUAL going to versaoAtual. Loading from
 * and writing to a DataRow both go through listaColunas.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEConsultaWebServicoBelmeLioVersao : Dados
    {
        
        /// <summary>
        /// This is a static field, not a const, so it can be reassigned. The cached SQL keeps
        /// whichever value was current at the first read of isSQL.
        /// </summary>
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO";

        private static string SQL;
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
new ParColunaPropriedade("I_VERSAO", "versao")
,new ParColunaPropriedade("VERSAO_NECESSARIA", "versaoNecessaria")
,new ParColunaPropriedade("VERSAO_ATUAL", "versaoAtual")
,new ParColunaPropriedade("CONECTOU_SERVIDOR_PRINCIPAL", "conectouServidorPrincipal")
 } ;

        public int versao { get; set; }
        public string versaoNecessaria { get; set; }
        public string versaoAtual { get; set; }
        public int conectouServidorPrincipal { get; set; }


        public DadosGEConsultaWebServicoBelmeLioVersao()
        {
        }

        public DadosGEConsultaWebServicoBelmeLioVersao(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            this.montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// Creates the row from the target table's schema, fills it, then appends it.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow newRow=aDataTable.NewRow();
            this.alteraDataRow(newRow);
            aDataTable.Rows.Add(newRow);
        }
    } 
}
