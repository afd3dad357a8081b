/*
 * Abstract base for threads that act on a company's notes, resolving which identifier
 * (isCNPJConsulta) is sent in queries and which (isCNPJEmpresa) names the company. In office mode
 * the company record is read from the database by its code; otherwise it comes from the client
 * company list at iiIndexEmpresa. The note consultation hooks return false by default, and the
 * note model is 1 unless overridden.
 */
using System;
using Uteis.Comum;
using Uteis;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public abstract class ThreadBaseEnviaCW : ThreadBaseConexaoCW
    {
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_ERRO = -1;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_OK = 0;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_CANCELAR = 1;

        public ThreadBaseEnviaCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) 
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        protected override void defineCNPJ()
        {
            DadosGEEmpre ldadosCompletosGEEmpre;

            if (global::Servico.DadosAplicacao.ibEscritorio)//serviço
            {
                // Loads the company row by its code, which is concatenated directly into the WHERE
                // clause.
                ldadosCompletosGEEmpre = this.icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + this.getCodiEmp());

                this.iiTipoInscricaoEmpresa = ldadosCompletosGEEmpre.tinsEmp;
                switch (this.iiTipoInscricaoEmpresa)
                {
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CNPJ:
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CEI:
                        this.isCNPJConsulta = ldadosCompletosGEEmpre.cgceEmp;
                        break;

                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CPF:
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CAEPF://CAEPF
                        // For CPF or CAEPF companies with this legal nature code, a non-blank
                        // cnpjProdutorRuralEmp takes precedence over cpfLegEmp; every other CPF or
                        // CAEPF company uses cpfLegEmp.
                        if (ldadosCompletosGEEmpre.njudEmp == 4120)//Produtor Rural
                        {
                            if (UtilsCW.gf_null(ldadosCompletosGEEmpre.cnpjProdutorRuralEmp) != "")
                            {
                                this.isCNPJConsulta = ldadosCompletosGEEmpre.cnpjProdutorRuralEmp;
                            }
                            else
                            {
                                this.isCNPJConsulta = ldadosCompletosGEEmpre.cpfLegEmp;
                            }
                        }
                        else
                        {
                            this.isCNPJConsulta = ldadosCompletosGEEmpre.cpfLegEmp;
                        }
                        break;
                    default:
                        this.isCNPJConsulta = ldadosCompletosGEEmpre.cgceEmp;
                        break;
                }

                // Whatever the inscription type, the company CNPJ itself is always cgceEmp.
                this.isCNPJEmpresa = ldadosCompletosGEEmpre.cgceEmp;
            }
            else
            {
                this.iiTipoInscricaoEmpresa = ilListaEmpresasCliente[this.iiIndexEmpresa].tinsEmp;
                // This switch has no default branch, so an inscription type outside the four
                // listed leaves isCNPJConsulta with its previous value.
                switch (ilListaEmpresasCliente[this.iiIndexEmpresa].tinsEmp)
                {
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CNPJ:
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CEI:
                        isCNPJConsulta = ilListaEmpresasCliente[this.iiIndexEmpresa].cnpj;
                        break;
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CPF:
                    case WebServiceFederal.ConstantesBelmeLio.INSCRICAO_CAEPF://CAEPF
                        // CPF and CAEPF companies query with cnpjCertificado rather than their own
                        // cnpj.
                        isCNPJConsulta = ilListaEmpresasCliente[this.iiIndexEmpresa].cnpjCertificado;
                        break;
                }

                isCNPJEmpresa = ilListaEmpresasCliente[this.iiIndexEmpresa].cnpj;
            }
        }

        protected virtual bool isDeveConsultarNotas()
        {
            return false;
        }

        protected virtual bool isDeveConsultarNotas(int aiModelo)
        {
            return false;
        }

        protected override int getModeloNota()
        {
            return 1;
        }

        protected virtual bool isManifestarNotas()
        {
            // Office mode reads the flag from the company list; only an exact uppercase S enables
            // manifestation.
            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                if (ilListaEmpresas[this.iiIndexEmpresa].manifestarNotaEntrada.Equals("S"))
                {
                    return true;
                }
            }
            else
            {
                DadosEmpresa ldDadosEmpresa = null;
                // Client mode looks the company up by CNPJ through icControleComunicacaoCliente;
                // if nothing comes back, or permiteManifestarNotas is false, the result is false.
                icControleComunicacaoCliente.consultarEmpresa(this.getCNPJEmpresa(), ref ldDadosEmpresa);
                if (ldDadosEmpresa != null)
                {
                    if (ldDadosEmpresa.permiteManifestarNotas)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

    }
}
