/*
 * Maps the version-control table GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO onto typed properties. In
 * Atualiza.cs, ControleBancoCW.getDadosVersao returns this type to the updater thread, which reads
 * and changes novaVersaoBaixada and versaoNecessaria and then saves the record. Rows are loaded
 * and written through the shared listaColunas pairs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGEConsultaWebServiceBelmeLioVersao : Dados
    {
        
        /// <summary>
        /// Unlike the static field in DadosGEConsultaWebServicoBelmeLioVersao, this table name is a
        /// const. Both classes point at the same table.
        /// </summary>
        public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO";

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

        /// <summary>
        /// Seven columns; VERSAO_ATUAL feeds versaoAtualAplicacao, and the service version has its
        /// own column.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>() {
new ParColunaPropriedade("I_VERSAO", "versao")
,new ParColunaPropriedade("VERSAO_NECESSARIA", "versaoNecessaria")
,new ParColunaPropriedade("VERSAO_ATUAL", "versaoAtualAplicacao")
,new ParColunaPropriedade("VERSAO_ATUAL_SERVICO", "versaoAtualServico")
,new ParColunaPropriedade("CONECTOU_SERVIDOR_PRINCIPAL", "conectouServidorPrincipal")
,new ParColunaPropriedade("NOVA_VERSAO_BAIXADA", "novaVersaoBaixada")
,new ParColunaPropriedade("EXECUTANDO_ATUALIZACAO", "executandoAtualizacao")
 } ;

        public int versao { get; set; }
        public string versaoNecessaria { get; set; }
        public string versaoAtualAplicacao { get; set; }
        public string versaoAtualServico { get; set; }
        public int conectouServidorPrincipal { get; set; }
        /// <summary>
        /// atualizarVersao checks for and downloads a new version only while this is 0. It sets the
        /// value to 1, together with versaoNecessaria, once a download succeeds.
        /// </summary>
        public int novaVersaoBaixada { get; set; }
        public int executandoAtualizacao { get; set; }


        public DadosGEConsultaWebServiceBelmeLioVersao()
        {
        }

        public DadosGEConsultaWebServiceBelmeLioVersao(DataRow aDataRow) : base(aDataRow, listaColunas)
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
