/*
 * Drives the client side of the exchange on top of ComunicacaoBuscaNFe, with each public method
 * sending one remote or local request. RequisitarBusca and EnviarRequisicao retry once after
 * repairing a known failure. StatusEmpresasNaoEnviadas is answered by pushing the company list.
 * StatusErroComunicacao is answered by fetching a fresh server address through
 * AtualizarEnderecoServidor before the request is repeated. The company list set through
 * setEmpresas is the only state added here, and it must be set before any method reads it.
 */
using System;
using System.Collections.Generic;

namespace 쎦
{
    public class ClienteBuscaNFe : ComunicacaoBuscaNFe
    {
        /// <summary>
        /// Stays null until setEmpresas is called; until then AtualizarEnderecoServidor throws on
        /// Count.
        /// </summary>
        private List<Empresa> empresas;

        #region Propriedades getter e setter
        public List<Empresa> getEmpresas()
        {
            return empresas;
        }
        public void setEmpresas(List<Empresa> listaEmpresas)
        {
            this.empresas = listaEmpresas;
        }
        #endregion

        public DadosRetorno AtualizarEnderecoServidor()
        {
            DadosRequisicao bean = this.CriarRequisicao(DadosRequisicao.ServicoEnderecoServidor);
            // The record count sent with the address request is the number of companies currently
            // held.
            bean.썼썪 = this.getEmpresas().Count;
            return this.RequisitarEnderecoServidor(bean);
        }

        public DadosRetorno ProcessarNotasRecebidas()
        {
            DadosRetorno retorno = RequisitarBuscaNFe(DadosRequisicao.ServicoNotasRecebidas);
            // The local retrieval runs only after the remote service reports success; otherwise
            // the remote result is returned unchanged.
            if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
            {
                retorno = this.RequisitarLocal(DadosRequisicaoCliente.BuscaRetornoNotas);
            }
            return retorno;
        }

        public DadosRetorno ProcessarLotesRecebidos()
        {
            DadosRetorno retorno = RequisitarBuscaNFe(DadosRequisicao.ServicoLotesRecebidos);
            if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
            {
                retorno = this.RequisitarLocal(DadosRequisicaoCliente.BuscaRetornoLotes);
                if (retorno.썼쎨 == DadosRetorno.StatusErroComunicacao || retorno.썼쎨 == DadosRetorno.StatusNaoProcessado)
                {
                    // Calls 쎦.쎦.썙 with true, as Enviar does after a non-OK HTTP status;
                    // RequisitarEnderecoServidor passes false once it stores a new address.
                    global::쎦.쎦.썙(true);
                }
            }
            else if (retorno.썼쎨 == DadosRetorno.StatusServidorIndisponivel)
            {
                global::쎦.쎦.썙(true);
            }
            return retorno;
        }

        public DadosRetorno RequisitarBusca()
        {
            DadosRetorno retorno = this.RequisitarLocal(DadosRequisicaoCliente.BuscaDocumentos);
            // Diagnostic text with the first status and message; it reaches the caller only when
            // the repair step fails.
            string mensagem = a.j.썼쎩() + retorno.썼쎨.ToString() + a.j.썫쎛() + retorno.썼썁;
            if (retorno.썼쎨 == DadosRetorno.StatusEmpresasNaoEnviadas)
            {
                retorno = this.EnviarListaEmpresas();
                mensagem += string.Format(a.j.썼쌴(), retorno.썼쎨, retorno.썼썁);
                if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
                {
                    // The retry happens once, and its result is returned as it is, even if it
                    // fails again.
                    retorno = this.RequisitarLocal(DadosRequisicaoCliente.BuscaDocumentos);
                }
                else
                {
                    retorno.썼썁 = retorno.썼썁 + a.j.썫쎛() + mensagem;
                }
            }
            else if (retorno.썼쎨 == DadosRetorno.StatusErroComunicacao)
            {
                global::쎦.쎦.썙(true);
                // The address refresh replaces the failed result, so if the refresh fails the
                // caller sees its status with the diagnostic appended.
                retorno = this.AtualizarEnderecoServidor();
                mensagem += string.Format(a.j.썼쎠(), retorno.썼쎨, retorno.썼썁);
                if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
                {
                    retorno = this.RequisitarLocal(DadosRequisicaoCliente.BuscaDocumentos);
                }
                else
                {
                    retorno.썼썁 = retorno.썼썁 + a.j.썫쎛() + mensagem;
                }
            }
            return retorno;
        }

        public DadosRetorno EnviarRequisicao(string requisicao)
        {
            DadosRetorno retorno;
            DadosRequisicaoCliente bean = this.CriarRequisicaoCliente(DadosRequisicaoCliente.BuscaRequisicao);
            bean.썼쌴 = requisicao;
            retorno = base.Requisitar(bean);
            // Unlike RequisitarBusca, the company-list branch below adds nothing to this
            // diagnostic before appending it.
            string mensagem = a.j.썼쎃() + retorno.썼쎨.ToString() + a.j.썫쎛() + retorno.썼썁 + a.j.썫쎛() + requisicao;
            if (retorno.썼쎨 == DadosRetorno.StatusEmpresasNaoEnviadas)
            {
                retorno = this.EnviarListaEmpresas();
                if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
                {
                    // The same bean, still holding the original request text, is sent again.
                    retorno = base.Requisitar(bean);
                }
                else
                {
                    retorno.썼썁 = retorno.썼썁 + a.j.썫쎛() + mensagem;
                }
            }
            else if (retorno.썼쎨 == DadosRetorno.StatusErroComunicacao)
            {
                global::쎦.쎦.썙(true);
                retorno = this.AtualizarEnderecoServidor();
                mensagem += string.Format(a.j.썼쎘(), retorno.썼쎨, retorno.썼썁);
                if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
                {
                    retorno = base.Requisitar(bean);
                }
                else
                {
                    retorno.썼썁 = retorno.썼썁 + a.j.썫쎛() + mensagem;
                }
            }
            return retorno;
        }

        public DadosRequisicaoCliente ExtrairRequisicaoCliente(DadosRetorno retorno)
        {
            // The returned message is wrapped in fixed strings from a.j before it is read as a
            // DadosRequisicaoCliente.
            DadosRequisicaoCliente bean = SerializavelXml.Deserializar<DadosRequisicaoCliente>(a.j.썼쎂() + a.j.썼쎔() + retorno.썼썁 + a.j.썼썮());
            // 썼쎩 must be Base64, or Convert throws FormatException; it is decoded, decompressed
            // and written back as a string in place.
            byte[] bytes = Convert.FromBase64String(bean.썼쎩);
            bytes = Criptografia.CriptografiaAES.descompactarBytes(bytes);
            bean.썼쎩 = Criptografia.CriptografiaAES.bytesToString(bytes);
            return bean;
        }

        public List<DadosRequisicaoCliente> ExtrairNotas(DadosRequisicaoCliente bean)
        {
            // Expects a bean already passed through ExtrairRequisicaoCliente, because 썼쎩 must hold
            // the plain XML of a DadosLote.
            return SerializavelXml.Deserializar<DadosLote>(bean.썼쎩).썼쎊;
        }

        public DadosRetorno RequisitarServicoTipo11()
        {
            return RequisitarBuscaNFe(DadosRequisicao.ServicoTipo11);
        }

        public DadosRetorno RequisitarServicoTipo12()
        {
            return RequisitarBuscaNFe(DadosRequisicao.ServicoTipo12);
        }

        public DadosRetorno EnviarListaEmpresas()
        {
            DadosRequisicaoCliente bean = this.CriarRequisicaoCliente(DadosRequisicaoCliente.BuscaEmpresas);
            // Attaches the held list itself, replacing the empty list created by the bean
            // constructor.
            bean.cnpjs = this.getEmpresas();
            return base.Requisitar(bean);
        }
    }
}
