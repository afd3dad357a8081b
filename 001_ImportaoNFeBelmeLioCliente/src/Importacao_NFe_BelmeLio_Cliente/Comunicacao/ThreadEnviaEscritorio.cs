/*
 * Abstract office-side worker thread that fills in the lifecycle hooks of ThreadBaseEnviaCW. After
 * a connection it reads the serial number from the Sybase database, sets identifier, serial and
 * version on icControleComunicacaoEscritorio, and runs the status update with 1. Each cycle
 * rebuilds the company list and, when the conditions allow, identifies the server to the manager.
 * After execution the office is removed from the manager and the server. montarListaEmpresas must
 * run before identificarServidor, which reads ListaEmpresas.
 */
namespace Importacao_NFe_BelmeLio_Cliente.Comunicacao {
    using System;
    using System.Collections.Generic;

    public abstract class ThreadEnviaEscritorio : ServicoComunicadorWeb.ComunicadorWeb.ThreadBaseEnviaCW {
        #region Atributos
        /// <summary>
        /// Number of companies added by the last run of montarListaEmpresas; processoThread reads
        /// it to decide whether to identify.
        /// </summary>
        protected int iiQuantidadeEmpresas;
        #endregion

        #region Construtor
        public ThreadEnviaEscritorio(string a, int c) : base(a, c, false, b.af.랿()) {

        }

        protected override void defineSegundosAguardar() {
            // Overrides the base value of iiSegundosAguardar with a fixed 30.
            this.iiSegundosAguardar = 30;
        }

        protected override void antesExecutar() {
            // Set before base.antesExecutar runs, so the base hook already sees the flag as true.
            this.ibReiniciarThreadExcecao = true;
            base.antesExecutar();
        }

        /// <summary>
        /// Método que gerencia as exceções lançadas na thread do escritório.
        /// </summary>
        /// <param name="e"></param>
        protected override void acoesExcecao(Exception e)
        {
            // Logs the thread name and the exception message first, then leaves the rest of the
            // handling to the base class.
            logException(b.af.랧럆() + base.isNomeThread + b.af.랧럸() + e.Message, 0);

            base.acoesExcecao(e);
        }

        /// <summary>
        /// Método que obtém o número de série e configura o identificador, o número de série e a versão em icControleComunicacaoEscritorio.
        /// </summary>
        protected override void depoisConexao()
        {
            base.depoisConexao();

            // Stays 0 when the serial-number query fails, so NumeroSerie is then sent as 0. A
            // non-numeric message makes Convert.ToInt64 throw FormatException.
            Int64 liNumeroSerie = 0;

            // base.iConexao must be a MultiConexaoSybase; otherwise the cast throws
            // InvalidCastException.
            Uteis.Comum.Retorno r = new Uteis.ORM.ConsultasSybase((ConexoesDBODBC.MultiConexaoSybase) base.iConexao).getNumeroSerie();
            if(r.ibSucesso)
            {
                liNumeroSerie = Convert.ToInt64(r.isMensagemRetorno);
            }

            icControleComunicacaoEscritorio.CodigoIdentificador = Convert.ToInt64(ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.codigoIdentificador);

            icControleComunicacaoEscritorio.NumeroSerie = liNumeroSerie;

            icControleComunicacaoEscritorio.Versao = b.af.럏랰();  //Insere no objeto para ser enviado na requisição ao servidor.

            // Runs the status update with 1; its boolean result is not checked here.
            this.atualizarStatusAtivo(true);
        }

        protected override string montaSQLEmpresas()
        {
            string lsSQLEmpresas = b.af.랧럂();

            return lsSQLEmpresas;
        }

        /// <summary>
        /// Método que monta a lista que será enviada para a requisição.
        /// </summary>
        protected void montarListaEmpresas()
        {
            // The company data is reloaded first. The loop uses the inherited field iiIndexEmpresa
            // as its counter, so that field ends equal to getQuantidadeEmpresas().
            carregaEmpresas();
            // Count and list are reset on each call, so companies that no longer qualify drop out.
            this.iiQuantidadeEmpresas = 0;

            icControleComunicacaoEscritorio.ListaEmpresas = new List<ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosEmpresa>();

            for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
            {
                // Both branches need the same web-service setting and add identical entries except
                // for permiteBaixarNotas, which is true for the first download-location value and
                // false for the second. Companies matching neither branch are skipped and not
                // counted.
                if (getLocalDownloadXML() == b.af.랧럪() && getImportarNotasViaWebService() == b.af.랹랊())                
                {
                    defineCNPJ();

                    icControleComunicacaoEscritorio.ListaEmpresas.Add(new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosEmpresa()
                    {
                        cnpj = getCNPJEmpresa(),
                        utilizaBoxE = (getEnviarNotasEntradaBoxe() == b.af.랹랊()) ? true : false,
                        permiteBaixarNotas = true,
                        permiteManifestarNotas = (getManifestarNotaEntrada() == b.af.랹랊()) ? true : false,
                    });
                    this.iiQuantidadeEmpresas++;
                }
                else if (getLocalDownloadXML() == b.af.랹럏() && getImportarNotasViaWebService() == b.af.랹랊())
                {
                    defineCNPJ();
                
                    icControleComunicacaoEscritorio.ListaEmpresas.Add(new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosEmpresa()
                    {
                        cnpj = getCNPJEmpresa(),
                        utilizaBoxE = (getEnviarNotasEntradaBoxe() == b.af.랹랊()) ? true : false,
                        permiteBaixarNotas = false,
                        permiteManifestarNotas = (getManifestarNotaEntrada() == b.af.랹랊()) ? true : false,
                    });
                    this.iiQuantidadeEmpresas++;
                }
            }
        }

        /// <summary>
        /// Processa a thread do escritório.
        /// </summary>
        protected override void processoThread()
        {
            // When a stop is requested, this cycle skips the list rebuild and the identification.
            if (isPararProcessoThread())
            {
                return;
            }

            // Rebuilt every cycle so identificarServidor sends the current company count.
            this.montarListaEmpresas();

            if (global::랫.랫.럡())
            {
                #region Requisição Inicial

                // The condition reduces to !랫.랫.럾() || iiQuantidadeEmpresas > 0: when 랫.랫.럾() is
                // true, the server is identified only if at least one company qualified. The
                // returned DadosRetorno is discarded.
                if ((!global::랫.랫.럾() || (global::랫.랫.럾() && iiQuantidadeEmpresas > 0)))
                {
                    icControleComunicacaoEscritorio.identificarServidor();   //Resposta do servidor da NF-e.
                }
                #endregion
            }
        }

        protected override void depoisExecutar()
        {
            // The result of removerEscritorio is ignored.
            icControleComunicacaoEscritorio.removerEscritorio();
        }
        #endregion

        #region Métodos
        protected override void carregaDadosConsulta()
        {
        }

        /// <summary>
        /// Maps true to 1 and false to 0 and appends that value to the SQL text. It then executes
        /// the SQL on icControleBanco.iConexao, logs success or failure and returns the result of
        /// executaSQL.
        /// </summary>
        protected bool atualizarStatusAtivo(bool abStaAtivo)
        {
            int liStatus;
            if (abStaAtivo)
            {
                liStatus = 1;
            }
            else
            {
                liStatus = 0;
            }

            log(b.af.랧럲() + Convert.ToString(abStaAtivo), 0);

            bool result = icControleBanco.iConexao.executaSQL(b.af.랧럿() + Convert.ToString(liStatus));

            if (result)
                log(b.af.랧럞(), 0);
            else
                log(b.af.랧럄(), 0);

            return result;
        }

        protected override void setDadosProxy(bool abHabilitarProxy, string asProxyAddress, int aiProxyPort, string asProxyUser, string asProxyPassword, string asProxyDomain)
        {
            // Only an enabled proxy is passed on, and setProxy itself ignores it when 랫.랫.럾()
            // returns true.
            if (abHabilitarProxy)
                icControleComunicacaoEscritorio.setProxy(asProxyAddress, aiProxyPort, asProxyUser, asProxyPassword);
        }

        #region Virtual Methods
        protected override void carregaCertificados()
        {
            //Thread do escritório não carrega os certificados
        }
        #endregion

        #endregion
    }
}
