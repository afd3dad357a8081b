/*
 * Base class for office threads that talk to the notes communication server on each cycle. After
 * the database connection, depoisConexao fills the shared icControleComunicacaoEscritorio with the
 * identifier, the serial number and the version, and flags the company configuration as changed.
 * processoThread then rebuilds the company list from the loaded companies. When
 * DadosAplicacao.ibIdentificarServidorNotas is set, it also registers the office with the server.
 * After the run, depoisExecutar removes the office from the server, and subclasses build on
 * processoThread and may replace the 30-second wait.
 */
using System;
using System.Threading;
using Uteis;
using Uteis.Comum;
using Uteis.ORM;
using ConexoesDBODBC;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using Servico;

namespace ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio
{
    public abstract class ThreadComunicacaoEscritorio : ThreadBaseEnviaCW
    {
        /// <summary>
        /// Number of companies added to iListaEmpresas in the last carregaEmpresasRoteador pass; it
        /// is reset to 0 at each pass and read by processoThread and subclasses to tell whether any
        /// company takes part.
        /// </summary>
        protected int iiQuantidadeEmpresasBuscaNotas;

        #region Construtores

        public ThreadComunicacaoEscritorio(string asNomeThread, int aiOrigemLog)
            : base(asNomeThread, aiOrigemLog, false, "")
        {

        }       

        #endregion

        #region Métodos Override

        protected override void defineSegundosAguardar()
        {

            // Seconds between cycles for this base; ThreadAliveEscritorio raises it to 180.
            iiSegundosAguardar = 30;

        }

        // Define as configurações para dar Abort na processoThread, e assim iniciar novamente o processoThread
        protected override void antesExecutar()
        {
            ibReiniciarThreadExcecao = true;
            base.antesExecutar();
        }

        protected override void acoesExcecao(Exception ex)
        {

            logException("Exceção na execução da Thread " + isNomeThread + ", reiniciando Thread, Erro:" + ex.Message, 0);
            base.acoesExcecao(ex);

        }

        protected override void depoisConexao()
        {
            base.depoisConexao();

            // número de série da base
            long liNumeroSerie = 0;
            Retorno loRetorno;
            ConsultasSybase loConsulta = new ConsultasSybase((MultiConexaoSybase)iConexao);
            loRetorno = loConsulta.getNumeroSerie();
            // When getNumeroSerie fails, liNumeroSerie stays 0 and the controller is sent a serial
            // number of 0.
            if (loRetorno.ibSucesso)
            {
                // Convert.ToInt64 throws FormatException if the returned message is not a whole
                // number.
                liNumeroSerie = Convert.ToInt64(loRetorno.isMensagemRetorno);
            }
            icControleComunicacaoEscritorio.ilCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracao.codigoIdentificador);
            icControleComunicacaoEscritorio.ilNumeroSerie = liNumeroSerie;
            icControleComunicacaoEscritorio.isVersao = "5.00"; // versão Servidor - Versão GERENCIADOR
            // Marks the company configuration as changed (POSSUI_ALTERACAO = 1) on every new
            // connection.
            atualizaEnviarConfiguracaoEmpresas(true);

        }

        protected override string montaSQLEmpresas()
        {
            // Fragment appended after the base company query, aliased X: it drops companies whose
            // GEEMPRE status is 'I' and orders the rest by company code.
            return " AS X WHERE (SELECT G.STAT_EMP FROM BETHADBA.GEEMPRE G WHERE X.CODI_EMP = G.CODI_EMP) <> 'I' ORDER BY X.CODI_EMP";
        }

        protected void carregaEmpresasRoteador()
        {

            // Reloads the companies and gives the controller a new list on each pass, so companies
            // that no longer qualify drop out.
            carregaEmpresas();
            iiQuantidadeEmpresasBuscaNotas = 0;
            icControleComunicacaoEscritorio.iListaEmpresas = new System.Collections.Generic.List<DadosEmpresa>();
            // The counter is the inherited field iiIndexEmpresa, not a local, so after the loop it
            // equals getQuantidadeEmpresas().
            for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
            {
                // Only companies that import notes through the web service ('S') and whose XML
                // download location is 'C' or 'E' are listed; 'C' allows downloading notes and 'E'
                // does not, and both count toward iiQuantidadeEmpresasBuscaNotas, while any other
                // location or flag leaves the company out.
                if (getLocalDownloadXML() == "C" && getImportarNotasViaWebService() == "S")
                {

                    defineCNPJ();
                    icControleComunicacaoEscritorio.iListaEmpresas.Add(new DadosEmpresa()
                    {
                        cnpj = getCNPJEmpresa(),
                        utilizaBoxE = getEnviarNotasEntradaBoxe() == "S",
                        permiteBaixarNotas = true,
                        permiteManifestarNotas = getManifestarNotaEntrada() == "S"
                    });
                    iiQuantidadeEmpresasBuscaNotas++;
                }
                else if (getLocalDownloadXML() == "E" && getImportarNotasViaWebService() == "S")
                {
                    defineCNPJ();
                    icControleComunicacaoEscritorio.iListaEmpresas.Add(new DadosEmpresa()
                    {
                        cnpj = getCNPJEmpresa(),
                        utilizaBoxE = getEnviarNotasEntradaBoxe() == "S",
                        permiteBaixarNotas = false,
                        permiteManifestarNotas = getManifestarNotaEntrada() == "S"
                    });
                    iiQuantidadeEmpresasBuscaNotas++;
                }
            }
        }

        protected override void processoThread()
        {

            // Returns before touching the company list when a stop has been requested.
            if (isPararProcessoThread())
                return;

            carregaEmpresasRoteador();
            if (DadosAplicacao.ibIdentificarServidorNotas)
            {
                // Equivalent to !ibIxteBex || iiQuantidadeEmpresasBuscaNotas > 0: outside IxteBex
                // mode the office registers, and inside it only with at least one listed company;
                // for example, ibIxteBex true with 0 companies skips identificarServidor.
                if (!DadosAplicacao.ibIxteBex || DadosAplicacao.ibIxteBex && iiQuantidadeEmpresasBuscaNotas > 0)
                {
                    icControleComunicacaoEscritorio.identificarServidor();
                }
            }
        }

        // Após a processoThread, remove o escritório do servidor
        protected override void depoisExecutar()
        {
            icControleComunicacaoEscritorio.removerEscritorio();
        }

        protected override void carregaDadosConsulta()
        {
            // THREAD DE BUSCA DE NFE NÃO É UTILIZADA PARA MONITORAR O COMPORTAMENTO DO CW OU DA RECEITA
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Método que atualiza o indicador de Alteração de configuração de Empresas
        /// </summary>
        /// <param name="abPossuiAlteracao"></param>
        protected Boolean atualizaEnviarConfiguracaoEmpresas(Boolean abPossuiAlteracao)
        {
            Boolean lbRetorno;
            int liPossuiAlteracao;
            if(abPossuiAlteracao)
            {
                liPossuiAlteracao = 1;
            }
            else
            {
                liPossuiAlteracao = 0;
            }

            log("Atualizando configuração de empresa,  atualizaEnviarConfiguracaoEmpresas(). abPossuiAlteracao: " + Convert.ToString(abPossuiAlteracao), 0);

            // The UPDATE has no WHERE clause, so every row of the table gets the flag; the commit
            // and rollback log texts only reflect the boolean that executaSQL returns.
            lbRetorno = icControleBanco.iConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO_ALTERACAO SET POSSUI_ALTERACAO = " + Convert.ToString(liPossuiAlteracao));
            if (lbRetorno)
            {
                log("APLICOU O COMMIT NA FUNÇÃO atualizaEnviarConfiguracaoEmpresas", 0);
            }
            else
            {
                log("APLICOU O ROLLBACK NA FUNÇÃO atualizaEnviarConfiguracaoEmpresas", 0);
            }
                
            return lbRetorno;
        }

        protected override void setDadosProxy(Boolean abUtilizaProxy,
                                                            String asProxy,
                                                            int aiPorta,
                                                            String asUsuario,
                                                            String asSenha,
                                                            String asEmailRetorno)
        {
            // With abUtilizaProxy false nothing is passed to the controller, which keeps whatever
            // proxy it already had.
            if (abUtilizaProxy)
            {
                icControleComunicacaoEscritorio.setDadosProxy(asProxy, aiPorta, asUsuario, asSenha);
            }
        }

        protected override void carregaCertificados()
        {

        }



        #endregion
    }
}
