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

            if (Globais.Sistema.ibModoServico)//serviço
            {
                ldadosCompletosGEEmpre = this.icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + this.getCodiEmp());

                this.iiTipoInscricaoEmpresa = ldadosCompletosGEEmpre.tinsEmp;
                switch (this.iiTipoInscricaoEmpresa)
                {
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCNPJ:
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCEI:
                        this.isCNPJConsulta = ldadosCompletosGEEmpre.cgceEmp;
                        break;

                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCPF:
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsNumerico://CAEPF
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

                this.isCNPJEmpresa = ldadosCompletosGEEmpre.cgceEmp;
            }
            else
            {
                this.iiTipoInscricaoEmpresa = ilListaEmpresasCliente[this.iiIndexEmpresa].tinsEmp;
                switch (ilListaEmpresasCliente[this.iiIndexEmpresa].tinsEmp)
                {
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCNPJ:
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCEI:
                        isCNPJConsulta = ilListaEmpresasCliente[this.iiIndexEmpresa].cnpj;
                        break;
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsCPF:
                    case (int)Globais.Sistema.EnumTipoInscricao.tinsNumerico://CAEPF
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
            if (Globais.Sistema.ibModoServico)
            {
                if (ilListaEmpresas[this.iiIndexEmpresa].manifestarNotaEntrada.Equals("S"))
                {
                    return true;
                }
            }
            else
            {
                DadosEmpresa ldDadosEmpresa = null;
                icControleComunicacaoCliente.TryGetEmpresa(this.getCNPJEmpresa(), ref ldDadosEmpresa);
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
