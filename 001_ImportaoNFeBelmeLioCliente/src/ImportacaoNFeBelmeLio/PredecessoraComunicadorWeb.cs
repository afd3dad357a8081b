/*
 * Serves as the program entry point. It joins the command-line arguments into one string, sets
 * global defaults in FuncoesBasicas, and preloads configuration when the INI file is missing. In
 * cwBoxE mode it parses connection, filter, directory and status options from that string and may
 * start the background note search thread, exiting early when required options are missing. It
 * then builds FormAplicacao and runs a message loop with no main form once initialization
 * succeeds. servicoBusca is shared static state: IniciarProcesso creates it and
 * finalizarProcessoWebService stops and clears it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ComunicadorWeb.Controles;

// --------------- INTEGRAÇÃO ------------------ INICIO
using ConexoesDBODBC;
using Microsoft.Win32;
using Uteis;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Data.Odbc;
using System.Security.Principal;
// --------------- INTEGRAÇÃO ------------------ FIM

namespace ImportacaoNFeBelmeLio
{
    internal static class FormularioPrincipal {

        /// <summary>
        /// Non-null only while the thread started by IniciarProcesso is running.
        /// </summary>
        private static ServicoBuscaNotas servicoBusca;

        /// <summary>
        /// This is the main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] argumentoExecucao)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Arguments are rejoined with the configured separator, so all later parsing works on
            // index positions in one string.
            string argumentos = MensagensArquivosTexto.vazio();
            if (argumentoExecucao.Length > 0)
            {
                argumentos = String.Join(MensagensArquivosTexto.espaco(), argumentoExecucao);
            }

            // The default destination, which tratarArgumentos may replace.
            FuncoesBasicas.setDiretorioDestino(UtilsCW.getCaminhoExe());

            if (FuncoesBasicas.cwBoxE)
            {
                FuncoesBasicas.setNomeAplicacaoEmpresa(Uteis.MensagensOutrosTexto.telaInicialBoxETitulo());
            }else
            {
                FuncoesBasicas.setNomeAplicacaoEmpresa(Uteis.MensagensOutrosTexto.telaInicialShellTitulo());
            }

            //VERIFICAR SE EXISTE O ARQUIVO DE CONFIGURAÇÃO
            if (!File.Exists(UtilsCW.getCaminhoINI()))
            {
                FuncoesConfiguracao.preCarregarIndexMDB();
            }

            FuncoesConfiguracao.doCarregaCmdParams(argumentos);

            if (FuncoesBasicas.cwBoxE) {
                // Invalid or incomplete arguments end the program before any window is created.
                if (!DoArgumentos(argumentos)) {
                    return;
                }
            }
            
            FuncoesConfiguracao.preCarregarGlobais();
            definirServicoAutomatico(argumentos);

            FormAplicacao apt_princ = new FormAplicacao(argumentoExecucao);
            // Application.Run is called without a form, so the loop keeps running until
            // Application.Exit is called elsewhere.
            if (apt_princ.inicializarAplicacaoGeral())
            {
                //INICIALIZAR FORMULÁRIO PRINCIPAL
                Application.Run();
            }
        }

        /// <summary>
        /// Returns false when parsing fails or the search thread cannot start. The start flag is
        /// cleared first, so it does not trigger again.
        /// </summary>
        private static bool DoArgumentos(string argumento) {
            if (!tratarArgumentos(argumento))
            {
                return false;
            }

            if (FuncoesBasicas.isExecutarInicializacao())
            {
                FuncoesBasicas.setExecutarInicializacao(false);
                //INICIAR PROCESSO SE POSSIVEL
                trataExterno.doLog(1, MensagensArquivosTexto.autoExecutavel_ProcessoAutoExecT() + argumento);
                if (!IniciarProcesso())
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IniciarProcesso()
        {
            try
            {
                servicoBusca = new ServicoBuscaNotas();
                servicoBusca.iniciarThread();
                return true;
            }
            catch (Exception ex)
            {
                trataExterno.doLogErro(MensagensArquivosTexto.autoExecutavel_ErroIniciarWebService() + ex.Message);
                return false;
            }
        }

        public static void finalizarProcessoWebService()
        {
            if (servicoBusca != null)
            {
                servicoBusca.pararThreadAguardarFinalizacao();
                servicoBusca = null;
            }
        }

        /// <summary>
        /// The returned 1 is ignored by Main. Only the flag set from the argument matters.
        /// </summary>
        private static int definirServicoAutomatico(string argumento)
        {
            if(argumento.Contains(MensagensDialogoTexto.eIniciarServico_Checkbox()))
            {
                FuncoesBasicas.setBoolLiberadoIniciarServicoManual(true);
            }else
            {
                FuncoesBasicas.setBoolLiberadoIniciarServicoManual(false);
            }
            return 1;
        }

        private static bool tratarArgumentos(string argumento)
        {
            // The load flag is cleared first and set again only when parsing completes.
            FuncoesBasicas.setConexaoImportarArquivoXMLCarregar(false);

            // CONEXÃO
            int idxConexao = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[0]);
            // Without the connection option, parsing succeeds and leaves the load flag false.
            if (idxConexao < 0)
            {
                return true;
            }

            // The database option is searched for only after the connection option. The value ends
            // at the next separator or at the end of the string.
            int idxCaminhoBanco = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[3], idxConexao + 1);
            int idxCaminhoBancoFim = argumento.IndexOf(MensagensArquivosTexto.espaco(), idxCaminhoBanco + 1);

            if (idxCaminhoBancoFim == -1)
                idxCaminhoBancoFim = argumento.Length;

            // Skips 9 characters after the match. Example: a match at index 20 and a separator at
            // 40 take the substring from 29 with length 11.
            if ((idxCaminhoBanco > 0) && (idxCaminhoBancoFim > 0))
            {
                idxCaminhoBanco = idxCaminhoBanco + 9;
                FuncoesBasicas.setImportarArquivoXMLBanco(argumento.Substring(idxCaminhoBanco, (idxCaminhoBancoFim - idxCaminhoBanco)));
            }

            // Searching starts just after the database value start, so the filter option must come
            // after it.
            int idxSQLWhere = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[1], idxCaminhoBanco + 1);
            int idxSQLWhereFim = argumento.IndexOf(MensagensArquivosTexto.espaco(), idxSQLWhere + 1);

            if (idxSQLWhereFim == -1)
                idxSQLWhereFim = argumento.Length;

            if ((idxSQLWhere > 0) && (idxSQLWhereFim > 0))
            {
                // Skips 5 characters past the match, then appends the database name and a lock
                // suffix to a non-empty filter.
                idxSQLWhere = idxSQLWhere + 5;
                FuncoesBasicas.setBDBancoRetornoSQLWhere(argumento.Substring(idxSQLWhere, (idxSQLWhereFim - idxSQLWhere)));

                if (FuncoesBasicas.getBDBancoRetornoSQLWhere().Length > 0)
                {
                    FuncoesBasicas.setBDBancoRetornoSQLWhere(FuncoesBasicas.getBDBancoRetornoSQLWhere() + FuncoesBasicas.getImportarArquivoXMLBanco() + MensagensArquivosTexto.parametroOnLock());
                }
            }                 

            // DIRETORIO
            int idxDiretorio = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[7]);
            if (idxDiretorio >= 0)
            {
                idxDiretorio = idxDiretorio + UtilsCW.comandosLinhaExecucao()[7].Length;
                // The directory runs until the terminator option. Without it, Length + 1 together
                // with the -1 below takes the value to the end. Example: value start 10 and
                // terminator 25 give length 14.
                int idxDiretorioFim = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[9], idxDiretorio);
                if (idxDiretorioFim == -1)
                    idxDiretorioFim = argumento.Length + 1;

                FuncoesBasicas.setDiretorioDestino(argumento.Substring(idxDiretorio, idxDiretorioFim - idxDiretorio - 1));

                // The required suffix is added when missing, and a directory that does not exist
                // falls back to the executable path.
                if (!FuncoesBasicas.getDiretorioDestino().EndsWith(MensagensArquivosTexto.arquivoNotaFiscalXML()))
                {
                    FuncoesBasicas.setDiretorioDestino(FuncoesBasicas.getDiretorioDestino() + MensagensArquivosTexto.arquivoNotaFiscalXML());
                }

                if (!Directory.Exists(FuncoesBasicas.getDiretorioDestino()))
                {
                    FuncoesBasicas.setDiretorioDestino(UtilsCW.getCaminhoExe());
                }
            }

            int idStatusVincula = argumento.IndexOf(UtilsCW.comandosLinhaExecucao()[8]);
            if (idStatusVincula >= 0)
            {
                int idxStatusVincula = idStatusVincula + UtilsCW.comandosLinhaExecucao()[8].Length;
                // The status value runs until the next separator or the end of the string.
                int idxStatusVinculaFim = argumento.IndexOf(MensagensArquivosTexto.espaco(), idxStatusVincula);

                if (idxStatusVinculaFim == -1)
                    idxStatusVinculaFim = argumento.Length;

                FuncoesBasicas.setStatusVincula(argumento.Substring(idxStatusVincula, (idxStatusVinculaFim - idxStatusVincula)));
            }

            // Both the database name and the filter must be present. Otherwise a warning is shown
            // and Main exits.
            if ((UtilsCW.gf_null(FuncoesBasicas.getImportarArquivoXMLBanco()) == MensagensArquivosTexto.vazio()) || (UtilsCW.gf_null(FuncoesBasicas.getBDBancoRetornoSQLWhere()) == MensagensArquivosTexto.vazio()))
            {
                CaixaDialogo.dialogoAviso(MensagensDialogoTexto.tratarArgumentosMensagem());
                return false;
            }

            FuncoesBasicas.setConexaoImportarArquivoXMLCarregar(true);
            return true;
        }
    }
}
