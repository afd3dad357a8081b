/*
 * Specialises the Boxe send thread for saída documents (note type 2, log origin 3), with the same
 * two-level gate layout as the entrada thread. Model 1 and model 2 map to the Notas and CTe
 * getters respectively. Model 1 also accepts the entrada settings: a model 1 note passes the
 * import check if either the saída or the entrada note import flag is "S". In client mode it
 * passes the downloaded-notes check if envioNotasBaixadasSaida or envioNotasBaixadas is not "E".
 * Model 2 reads only saída CTe settings.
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
    public class ThreadEnvioBoxeSaidasWebServiceFederal : ThreadEnvioBoxeWebServiceFederal
    {
        public ThreadEnvioBoxeSaidasWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Envio Box-e Saídas Web Service Federal", 3, abCertificadoA3, asCNPJ) { }

        protected override bool isEnviarNotasTipoBoxe()
        {
            bool lbRetorno = true;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                // In escritorio mode the company passes when either the saída note or the saída
                // CTe send setting is "S". Client mode always passes this gate.
                lbRetorno = getEnviarNotasSaidaBoxe() == "S" || getEnviarCTeSaidaBoxe() == "S";
            }

            return lbRetorno;
        }

        protected override bool isEnviarNotasTipoBoxe(int aiModelo)
        {
            bool lbRetorno = true;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                switch (aiModelo)
                {
                    case 1:
                        lbRetorno = getEnviarNotasSaidaBoxe() == "S";
                        break;
                    case 2:
                        lbRetorno = getEnviarCTeSaidaBoxe() == "S";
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
                // Three flags are ORed, including envioNotasBaixadas, which the entrada thread
                // also reads. The company is rejected only when all three equal "E".
                lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida != "E" || ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida != "E" || ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != "E";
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
                        // A model 1 note passes if either the saída or the shared note flag
                        // differs from "E". Models other than 1 and 2 keep true here.
                        lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida != "E" || ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != "E";
                        break;
                    case 2:
                        lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida != "E";
                        break;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Model 1 uses getDataEnviarSaidaBoxe and model 2 uses getDataEnviarCTeSaidaBoxe. Any
        /// other model yields null, which the base loop turns into 1900-01-01.
        /// </summary>
        protected override DateTime? getDataEnviarBoxe(int aiModelo)
        {
            DateTime? ldtDataEnviarBoxe = null;

            switch (aiModelo)
            {
                case 1:
                    ldtDataEnviarBoxe = getDataEnviarSaidaBoxe();
                    break;
                case 2:
                    ldtDataEnviarBoxe = getDataEnviarCTeSaidaBoxe();
                    break;
            }

            return ldtDataEnviarBoxe;
        }


        protected override bool isDeveConsultarNotas()
        {
            // Because the entrada note import flag is included, enabling only that flag still lets
            // this thread process the company's type 2 notes of model 1.
            bool lbRetorno = getImportarNotasViaWebServiceSaida() == "S" || getImportarCTeViaWebServiceSaida() == "S" || getImportarNotasViaWebServiceEntrada() == "S";
            return lbRetorno;
        }

        protected override bool isDeveConsultarNotas(int aiModelo)
        {
            bool lbRetorno = false;

            switch (aiModelo)
            {
                case 1:
                    lbRetorno = getImportarNotasViaWebServiceSaida() == "S" || getImportarNotasViaWebServiceEntrada() == "S";
                    break;
                case 2:
                    lbRetorno = getImportarCTeViaWebServiceSaida() == "S";
                    break;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Type 2 also makes the base montaSQLNotas exclude the extra SITUACAO_MANIFESTACAO values.
        /// </summary>
        protected override int getTipoNota()
        {
            return 2;
        }

        /// <summary>
        /// For example, with ibCertificadoA3 set this yields "CERTIFICADO A3 - SAÍDA - BOXE - ".
        /// </summary>
        protected override string getTipoNotaString()
        {
            string lsRetorno = "";

            if (ibCertificadoA3)
                lsRetorno = "CERTIFICADO A3 - ";

            lsRetorno += "SAÍDA - BOXE - ";

            return lsRetorno;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Envio de notas fiscais de saída para o Box-e";
        }
    }
}
