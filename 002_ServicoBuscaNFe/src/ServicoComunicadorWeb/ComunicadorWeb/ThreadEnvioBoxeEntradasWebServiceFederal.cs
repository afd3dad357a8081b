/*
 * Specialises the Boxe send thread for entrada documents (note type 1, log origin 3). Each gate
 * has two forms. The parameterless form ORs the two model settings and is checked per company by
 * the base loop. The per-model form is checked per note through isPermiteEnvioNota: model 1 reads
 * the Notas getters and model 2 the CTe getters. Send settings are read only in escritorio mode
 * and the downloaded-notes flags only in client mode; in the other mode those gates return true.
 */
using System;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ConexoesDBODBC;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using System.Threading;
using Uteis;
using Uteis.Comum;
using Uteis.ORM;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadEnvioBoxeEntradasWebServiceFederal : ThreadEnvioBoxeWebServiceFederal
    {
        public ThreadEnvioBoxeEntradasWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Envio Box-e Entradas Web Service Federal", 3, abCertificadoA3, asCNPJ) { }

        protected override bool isEnviarNotasTipoBoxe()
        {
            bool lbRetorno = true;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                // The company passes when either the note or the CTe send setting is "S".
                lbRetorno = getEnviarNotasEntradaBoxe() == "S" || getEnviarCTeEntradaBoxe() == "S";
            }

            return lbRetorno;
        }

        /// <summary>
        /// Other models keep the default true here. They are still rejected because
        /// isDeveConsultarNotas(aiModelo) defaults to false and isPermiteEnvioNota ANDs all three
        /// checks.
        /// </summary>
        protected override bool isEnviarNotasTipoBoxe(int aiModelo)
        {
            bool lbRetorno = true;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                switch (aiModelo)
                {
                    case 1:
                        lbRetorno = getEnviarNotasEntradaBoxe() == "S";
                        break;
                    case 2:
                        lbRetorno = getEnviarCTeEntradaBoxe() == "S";
                        break;
                }
            }

            return lbRetorno;
        }

        protected override bool isEnviaNotasBaixadasAoBoxe()
        {
            bool lbRetorno = true;

            if (!global::Servico.DadosAplicacao.ibEscritorio)
            {
                // The company passes unless both envioNotasBaixadas and envioCTeBaixadasEntrada
                // equal "E". The per-model overload then filters each note.
                lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != "E" || ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada != "E";
            }

            return lbRetorno;
        }

        protected override bool isEnviaNotasBaixadasAoBoxe(int aiModelo)
        {
            bool lbRetorno = true;

            if (!global::Servico.DadosAplicacao.ibEscritorio)
            {
                switch (aiModelo)
                {
                    case 1:
                        lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != "E";
                        break;
                    case 2:
                        lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada != "E";
                        break;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Returns null for other models. In the base loop, a null cutoff becomes 1900-01-01, so
        /// every emission date passes.
        /// </summary>
        protected override DateTime? getDataEnviarBoxe(int aiModelo)
        {
            DateTime? ldtDataEnviarBoxe = null;

            switch (aiModelo)
            {
                case 1:
                    ldtDataEnviarBoxe = getDataEnviarEntradaBoxe();
                    break;
                case 2:
                    ldtDataEnviarBoxe = getDataEnviarCTeEntradaBoxe();
                    break;
            }

            return ldtDataEnviarBoxe;
        }

        protected override bool isDeveConsultarNotas()
        {
            // Either import setting being "S" lets the company through; each note is then checked
            // against its own model.
            bool lbRetorno = getImportarNotasViaWebServiceEntrada() == "S" || getImportarCTeViaWebServiceEntrada() == "S";
            return lbRetorno;
        }

        protected override bool isDeveConsultarNotas(int aiModelo)
        {
            bool lbRetorno = false;

            switch (aiModelo)
            {
                case 1:
                    lbRetorno = getImportarNotasViaWebServiceEntrada() == "S";
                    break;
                case 2:
                    lbRetorno = getImportarCTeViaWebServiceEntrada() == "S";
                    break;
            }

            return lbRetorno;
        }

        protected override int getTipoNota()
        {
            return 1;
        }

        /// <summary>
        /// Builds the label prefix; for example, with ibCertificadoA3 set it yields "CERTIFICADO A3
        /// - ENTRADA - BOXE - ".
        /// </summary>
        protected override string getTipoNotaString()
        {
            string lsRetorno = "";

            if (ibCertificadoA3)
                lsRetorno = "CERTIFICADO A3 - ";

            lsRetorno += "ENTRADA - BOXE - ";

            return lsRetorno;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Envio de documentos fiscais de entrada para o Box-e";
        }
    }
}
