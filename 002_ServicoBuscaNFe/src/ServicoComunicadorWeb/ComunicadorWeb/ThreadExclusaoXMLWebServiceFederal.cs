/*
 * Thread that clears the stored XML of notes already marked as sent (ENVIOU_BOXE 'S') once they
 * exceed the retention set by ControleINI.getDiasExclusaoNotas. carregaDadosConsulta loads the
 * notes through carregaNotas with the WHERE from montaSQLNotas, and carregaDadosConfiguracao does
 * nothing. removeXMLNotasAntigas nulls xmlNota and saves each qualifying row. Runs are spaced
 * 86400 seconds, one day, apart.
 */
using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using System.Threading;
using System.Xml.Serialization;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadExclusaoXMLWebServiceFederal : ServicoComunicadorWeb.ComunicadorWeb.ThreadBaseExclusaoCW
    {
        public ThreadExclusaoXMLWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Exclusão XML Web Service Federal", 4, abCertificadoA3, asCNPJ) { }

        protected override void removeXMLNotasAntigas()
        {
            ibMsgProcessoConcluido = false;
            DateTime ldtData;
            int liDias;
            foreach (DadosGEConsultaWebServiceBelmeLioCatalogo ldadosNfe in ilListaNotas)
            {
                // A stop request returns mid-list; rows already saved stay cleared.
                if (isPararProcessoThread()) return;

                log("Iniciou a exclusão do XML da nota " + icUtils.formatarChaveNFe(ldadosNfe.chaveNota), 0);

                ldtData = Convert.ToDateTime(ldadosNfe.dataEnvio);
                // Whole days between today's midnight and dataEnvio, truncated. For example, a
                // dataEnvio at noon ten days ago gives 9.5, stored as 9. A null dataEnvio converts
                // to DateTime.MinValue and therefore exceeds any limit.
                liDias = (int)DateTime.Today.Subtract(ldtData).TotalDays;

                // Strictly greater: with a limit of 30, a note at exactly 30 days keeps its XML
                // until a later run.
                if (liDias > ControleINI.getDiasExclusaoNotas())
                {
                    // Only xmlNota is cleared; the row stays in the catalog and is saved back.
                    ldadosNfe.xmlNota = null;

                    icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosNfe);

                    log("Excluiu o XML da nota " + icUtils.formatarChaveNFe(ldadosNfe.chaveNota), 0);

                    // Becomes true after the first cleared note and stays false when nothing was
                    // old enough.
                    if (!ibMsgProcessoConcluido)
                        ibMsgProcessoConcluido = true;
                }
            }
        }

        protected override string montaSQLNotas()
        {
            // A NULL ENVIOU_BOXE counts as 'N' and is never selected.
            string lsWhere = "WHERE COALESCE(ENVIOU_BOXE, 'N') = 'S'";
            return lsWhere;
        }

        protected override void carregaDadosConfiguracao()
        {
        }

        protected override void carregaDadosConsulta()
        {
            carregaNotas();
        }

        protected override string getTipoNotaString()
        {
            string lsRetorno = "";

            if (ibCertificadoA3)
                lsRetorno = "CERTIFICADO A3 - ";

            lsRetorno += "EXCLUSÃO XML - ";
            return lsRetorno;
        }

        protected override void defineSegundosAguardar()
        {
            iiSegundosAguardar = 86400;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Exclusão de notas fiscais";
        }

        protected override string getMensagemTipoProcessoDia()
        {
            return "amanhã ";
        }
    }
}
