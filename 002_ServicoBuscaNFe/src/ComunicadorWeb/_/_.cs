/*
 * Writes dated text log files of four kinds (general, system, communication and debug) plus one
 * error file, and turns exceptions into user and detail messages. Each write method checks a level
 * or setting, opens today's file for append, and on a new, still-empty file first writes a header
 * and then deletes files of the same kind older than DIAS_MANTER_LOG days, whose dates are read
 * back from the file names. The public static fields NivelLog, NivelLogComunicacao and the four
 * prefixes are shared by every method, so they must be set before writing. MontarMensagemErro
 * feeds Gravar, GravarDepuracao and RetornoFalha.
 */
using ConexoesDBODBC;
using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using Uteis;
using Uteis.Comum;

namespace ComunicadorWeb
{
    public static class Log
    {
        /// <summary>
        /// Level that gates Gravar and GravarSistema; each call compares it with Textos values, so
        /// until it is assigned a matching value those writes do nothing.
        /// </summary>
        public static string NivelLog;
        /// <summary>
        /// Gates GravarComunicacao on its own, independent of NivelLog.
        /// </summary>
        public static string NivelLogComunicacao;
        /// <summary>
        /// Prefixes are read once when the class is first used and serve both to build file names
        /// and as the search mask for cleanup; changing one at runtime moves new files and cleanup
        /// to the new name together.
        /// </summary>
        public static string PrefixoLogGeral = Textos.PrefixoLogGeral();
        public static string PrefixoLogSistema = Textos.PrefixoLogSistema();
        public static string PrefixoLogComunicacao = Textos.PrefixoLogComunicacao();
        public static string PrefixoLogDepuracao = Textos.PrefixoLogDepuracao();
        public static bool LogHabilitado = true;

        /// <summary>
        /// Type codes accepted by GravarErro and GravarDepuracao(int, string); any other number is
        /// still written, wrapped in opening and closing text around its digits.
        /// </summary>
        public const int TIPO_INFORMACAO = 0;
        public const int TIPO_AVISO = 1;
        public const int TIPO_ERRO = 2;
        /// <summary>
        /// Retention window: cleanup keeps files dated from today minus this many days onwards.
        /// </summary>
        public const int DIAS_MANTER_LOG = 6;
        public const string NIVEL_LOG_BASICO = "1";
        public const string NIVEL_LOG_INTERMEDIARIO = "2";
        public const string NIVEL_LOG_COMPLETO = "3";
        public const string LOG_COMUNICACAO_ATIVO = "1";

        /// <summary>
        /// Writes only the assembled detail text to the general log; the updated mensagem is
        /// discarded because detalhe already begins with it.
        /// </summary>
        public static void Gravar(string mensagem, Exception excecao)
        {
            string detalhe = Textos.TextoVazio();
            MontarMensagemErro(excecao, ref mensagem, ref detalhe);
            Gravar(detalhe);
        }

        /// <summary>
        /// Appends one line to the error file and echoes the same line, with a prefix, to the
        /// general log, so the echo also obeys the NivelLog gate. All failures are swallowed, so a
        /// caller never sees an exception from logging.
        /// </summary>
        public static void GravarErro(int tipo, string mensagem)
        {
            try
            {
                string descricaoTipo, linha;
                using (StreamWriter escritor = new StreamWriter(ArquivoLogErro(), true))
                {
                    // The writer has not flushed yet, so a zero length means the file was just
                    // created; only then is the header written, once per file.
                    if (new FileInfo(ArquivoLogErro()).Length == 0)
                    {
                        linha = Convert.ToString(DateTime.Now) + Textos.CabecalhoLogErro();
                        escritor.WriteLine(linha);
                        Gravar(Textos.PrefixoEcoErro() + linha);
                    }

                    // Example: tipo 1 uses the warning text, tipo 7 falls to default and is
                    // written as opening text, "7", separator.
                    switch (tipo)
                    {
                        case TIPO_INFORMACAO:
                            descricaoTipo = Textos.Separador();
                            break;
                        case TIPO_AVISO:
                            descricaoTipo = Textos.TipoAviso();
                            break;
                        case TIPO_ERRO:
                            descricaoTipo = Textos.TipoErro();
                            break;
                        default:
                            descricaoTipo = Textos.AberturaTipo() + Convert.ToString(tipo) + Textos.Separador();
                            break;
                    }

                    linha = Convert.ToString(DateTime.Now) + descricaoTipo + mensagem;
                    escritor.WriteLine(linha);
                    Gravar(Textos.PrefixoEcoErro() + linha);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes general log files older than the retention window; it runs only when a new
        /// general file is started, so cleanup happens at most once per new daily file. An
        /// exception on one file is reported through Gravar and the loop continues with the next.
        /// </summary>
        private static void LimparLogsGeral()
        {
            string[] arquivos = Directory.GetFiles(Configuracao.DiretorioLog(), PrefixoLogGeral + Textos.MascaraArquivos());
            if (arquivos.Length == 0)
            {
                return;
            }

            // Example: today is the 10th, the limit is the 4th; a file dated the 4th is kept, one
            // dated the 3rd is deleted, because the comparison is strict.
            DateTime dataLimite = DateTime.Today.AddDays(-DIAS_MANTER_LOG);

            for (int indice = 0; indice < arquivos.Length; indice++)
            {
                try
                {
                    // A file may disappear between GetFiles and this check, for example when
                    // another process cleans the same folder, so a vanished name is only reported.
                    if (File.Exists(arquivos[indice]))
                    {
                        // Takes the eight characters after the prefix and name separator and
                        // splits them 4+2+2 by inserting the date separator at index 4 and then at
                        // index 7 (original index 6, shifted by the first insert); "12345678"
                        // becomes 1234, 56, 78 joined by the separator. A name that does not parse
                        // throws and is reported as a failed deletion.
                        DateTime dataArquivo = Convert.ToDateTime(Path.GetFileName(arquivos[indice]).Substring(PrefixoLogGeral.Length + Textos.SeparadorNome().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
                        if (dataLimite > dataArquivo)
                        {
                            Gravar(Textos.MsgExcluindoLogGeral() + arquivos[indice]);
                            File.Delete(arquivos[indice]);
                            continue;
                        }
                    }
                    else
                    {
                        Gravar(Textos.MsgLogGeralInexistente() + arquivos[indice]);
                    }
                }
                catch (Exception)
                {
                    Gravar(Textos.MsgFalhaExcluirLogGeral() + arquivos[indice]);
                }
            }
        }

        /// <summary>
        /// Same cleanup as LimparLogsGeral for system files; its messages go to the general log.
        /// </summary>
        private static void LimparLogsSistema()
        {
            string[] arquivos = Directory.GetFiles(Configuracao.DiretorioLog(), PrefixoLogSistema + Textos.MascaraArquivos());
            if (arquivos.Length == 0)
            {
                return;
            }

            DateTime dataLimite = DateTime.Today.AddDays(-DIAS_MANTER_LOG);

            for (int indice = 0; indice < arquivos.Length; indice++)
            {
                try
                {
                    if (File.Exists(arquivos[indice]))
                    {
                        DateTime dataArquivo = Convert.ToDateTime(Path.GetFileName(arquivos[indice]).Substring(PrefixoLogSistema.Length + Textos.SeparadorNome().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
                        if (dataLimite > dataArquivo)
                        {
                            Gravar(Textos.MsgExcluindoLogSistema() + arquivos[indice]);
                            File.Delete(arquivos[indice]);
                            continue;
                        }
                    }
                    else
                    {
                        Gravar(Textos.MsgLogSistemaInexistente() + arquivos[indice]);
                    }
                }
                catch (Exception)
                {
                    Gravar(Textos.MsgFalhaExcluirLogSistema() + arquivos[indice]);
                }
            }
        }

        /// <summary>
        /// Same cleanup for communication files.
        /// </summary>
        private static void LimparLogsComunicacao()
        {
            string[] arquivos = Directory.GetFiles(Configuracao.DiretorioLog(), PrefixoLogComunicacao + Textos.MascaraArquivos());
            if (arquivos.Length == 0)
            {
                return;
            }

            DateTime dataLimite = DateTime.Today.AddDays(-DIAS_MANTER_LOG);

            for (int indice = 0; indice < arquivos.Length; indice++)
            {
                try
                {
                    if (File.Exists(arquivos[indice]))
                    {
                        DateTime dataArquivo = Convert.ToDateTime(Path.GetFileName(arquivos[indice]).Substring(PrefixoLogComunicacao.Length + Textos.SeparadorNome().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
                        if (dataLimite > dataArquivo)
                        {
                            Gravar(Textos.MsgExcluindoLogComunicacao() + arquivos[indice]);
                            File.Delete(arquivos[indice]);
                            continue;
                        }
                    }
                    else
                    {
                        Gravar(Textos.MsgLogComunicacaoInexistente() + arquivos[indice]);
                    }
                }
                catch (Exception)
                {
                    Gravar(Textos.MsgFalhaExcluirLogComunicacao() + arquivos[indice]);
                }
            }
        }

        /// <summary>
        /// Same cleanup for debug files.
        /// </summary>
        private static void LimparLogsDepuracao()
        {
            string[] arquivos = Directory.GetFiles(Configuracao.DiretorioLog(), PrefixoLogDepuracao + Textos.MascaraArquivos());
            if (arquivos.Length == 0)
            {
                return;
            }

            DateTime dataLimite = DateTime.Today.AddDays(-DIAS_MANTER_LOG);

            for (int indice = 0; indice < arquivos.Length; indice++)
            {
                try
                {
                    if (File.Exists(arquivos[indice]))
                    {
                        DateTime dataArquivo = Convert.ToDateTime(Path.GetFileName(arquivos[indice]).Substring(PrefixoLogDepuracao.Length + Textos.SeparadorNome().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
                        if (dataLimite > dataArquivo)
                        {
                            Gravar(Textos.MsgExcluindoLogDepuracao() + arquivos[indice]);
                            File.Delete(arquivos[indice]);
                            continue;
                        }
                    }
                    else
                    {
                        Gravar(Textos.MsgLogDepuracaoInexistente() + arquivos[indice]);
                    }
                }
                catch (Exception)
                {
                    Gravar(Textos.MsgFalhaExcluirLogDepuracao() + arquivos[indice]);
                }
            }
        }

        private static string ArquivoLogErro()
        {
            return Configuracao.ArquivoLogErro();
        }

        /// <summary>
        /// Builds directory + separator + prefix + separator + today's date, plus an optional
        /// separator and identifier, then the extension. Because the date is part of the name, a
        /// new file starts each day and the header and cleanup run again.
        /// </summary>
        private static string ArquivoLogGeral()
        {
            // Cleanup reads the date right after the prefix and name separator, so the date must
            // stay in that position and its format must produce eight characters in the 4+2+2
            // order that cleanup parses.
            string caminho = Configuracao.DiretorioLog() + Textos.SeparadorDiretorio() + PrefixoLogGeral + Textos.SeparadorNome() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
            if (Configuracao.PossuiIdentificador())
            {
                caminho = caminho + Textos.SeparadorNome() + Configuracao.Identificador();
            }

            caminho += Textos.ExtensaoLog();

            return caminho;
        }

        private static string ArquivoLogComunicacao()
        {
            string caminho = Configuracao.DiretorioLog() + Textos.SeparadorDiretorio() + PrefixoLogComunicacao + Textos.SeparadorNome() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
            if (Configuracao.PossuiIdentificador())
            {
                caminho = caminho + Textos.SeparadorNome() + Configuracao.Identificador();
            }

            caminho += Textos.ExtensaoLog();

            return caminho;
        }

        private static string ArquivoLogDepuracao()
        {
            string caminho = Configuracao.DiretorioLog() + Textos.SeparadorDiretorio() + PrefixoLogDepuracao + Textos.SeparadorNome() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
            if (Configuracao.PossuiIdentificador())
            {
                caminho = caminho + Textos.SeparadorNome() + Configuracao.Identificador();
            }

            caminho += Textos.ExtensaoLog();

            return caminho;
        }

        private static string ArquivoLogSistema()
        {
            string caminho = Configuracao.DiretorioLog() + Textos.SeparadorDiretorio() + PrefixoLogSistema + Textos.SeparadorNome() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
            if (Configuracao.PossuiIdentificador())
            {
                caminho = caminho + Textos.SeparadorNome() + Configuracao.Identificador();
            }

            caminho += Textos.ExtensaoLog();

            return caminho;
        }

        /// <summary>
        /// Written when NivelLog equals either the general or the all level. Each line starts with
        /// the process memory and the current time.
        /// </summary>
        public static void Gravar(string mensagem)
        {
            if (NivelLog != Textos.NivelGeral() && NivelLog != Textos.NivelTodos())
            {
                return;
            }

            try
            {
                using (StreamWriter escritor = new StreamWriter(ArquivoLogGeral(), true))
                {
                    // A new file gets its header and then triggers cleanup of old general files;
                    // any I/O error, including one raised by cleanup, is swallowed by the
                    // surrounding catch.
                    if (new FileInfo(ArquivoLogGeral()).Length == 0)
                    {
                        escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogGeral());
                        LimparLogsGeral();
                    }

                    escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.Separador() + mensagem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as Gravar but for the system file, gated on the system or all level.
        /// </summary>
        public static void GravarSistema(string mensagem)
        {
            if (NivelLog != Textos.NivelSistema() && NivelLog != Textos.NivelTodos())
            {
                return;
            }

            try
            {
                using (StreamWriter escritor = new StreamWriter(ArquivoLogSistema(), true))
                {
                    if (new FileInfo(ArquivoLogSistema()).Length == 0)
                    {
                        escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogSistema());
                        LimparLogsSistema();
                    }

                    escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.Separador() + mensagem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only one value of NivelLogComunicacao enables this log: the one equal to
        /// Textos.NivelGeral().
        /// </summary>
        public static void GravarComunicacao(string mensagem)
        {
            if (NivelLogComunicacao != Textos.NivelGeral())
            {
                return;
            }

            try
            {
                using (StreamWriter escritor = new StreamWriter(ArquivoLogComunicacao(), true))
                {
                    if (new FileInfo(ArquivoLogComunicacao()).Length == 0)
                    {
                        escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogComunicacao());
                        LimparLogsComunicacao();
                    }

                    escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.Separador() + mensagem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Debug logging is on whenever the configured debug parameter is a non-empty string; it
        /// does not depend on NivelLog.
        /// </summary>
        public static bool IsDepuracaoAtiva()
        {
            return !String.IsNullOrEmpty(Configuracao.ParametroDepuracao());
        }

        public static void GravarDepuracao(string mensagem)
        {
            if (!IsDepuracaoAtiva())
            {
                return;
            }

            try
            {
                using (StreamWriter escritor = new StreamWriter(ArquivoLogDepuracao(), true))
                {
                    if (new FileInfo(ArquivoLogDepuracao()).Length == 0)
                    {
                        // The debug header also records the debug parameter in effect when the
                        // file was created.
                        escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogDepuracao() + Configuracao.ParametroDepuracao());
                        LimparLogsDepuracao();
                    }

                    escritor.WriteLine(MemoriaUtilizada() + Convert.ToString(DateTime.Now) + Textos.Separador() + mensagem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the debug setting before building the message, so no exception text is formatted
        /// when debug logging is off.
        /// </summary>
        public static void GravarDepuracao(string mensagem, Exception excecao)
        {
            if (!IsDepuracaoAtiva())
            {
                return;
            }

            string detalhe = Textos.TextoVazio();
            MontarMensagemErro(excecao, ref mensagem, ref detalhe);
            GravarDepuracao(detalhe);
        }

        /// <summary>
        /// Unlike GravarErro, information lines here get no prefix at all, and the type text is
        /// prepended without the date, which GravarDepuracao(string) adds.
        /// </summary>
        public static void GravarDepuracao(int tipo, string mensagem)
        {
            if (!IsDepuracaoAtiva())
            {
                return;
            }

            string descricaoTipo;

            switch (tipo)
            {
                case TIPO_INFORMACAO:
                    descricaoTipo = Textos.TextoVazio();
                    break;
                case TIPO_AVISO:
                    descricaoTipo = Textos.TipoAvisoDepuracao();
                    break;
                case TIPO_ERRO:
                    descricaoTipo = Textos.TipoErroDepuracao();
                    break;
                default:
                    descricaoTipo = Textos.AberturaTipoDepuracao() + Convert.ToString(tipo) + Textos.FechamentoTipoDepuracao();
                    break;
            }

            GravarDepuracao(descricaoTipo + mensagem);
        }

        /// <summary>
        /// Divides by 1024f twice, so the result is computed in float precision before widening;
        /// 52428800 bytes gives 50.
        /// </summary>
        private static double ConverterParaMegabytes(long bytes)
        {
            return bytes / 1024f / 1024f;
        }

        /// <summary>
        /// Disposes the Process object after reading its private memory, so each log line does not
        /// keep a handle open.
        /// </summary>
        private static string MemoriaUtilizada()
        {
            string texto;

            using (Process processo = Process.GetCurrentProcess())
            {
                double megabytes = ConverterParaMegabytes(processo.PrivateMemorySize64);

                texto = Textos.AberturaMemoria() + string.Format(Textos.FormatoMemoria(), megabytes) + Textos.FechamentoMemoria();
            }

            return texto;
        }

        /// <summary>
        /// Failure result holding the given text, with nothing written to any log.
        /// </summary>
        public static Retorno RetornoFalha(string mensagem)
        {
            return new Retorno(false, mensagem);
        }

        public static Retorno RetornoFalha(Exception excecao)
        {
            return RetornoFalha(Textos.TextoVazio(), excecao);
        }

        /// <summary>
        /// The caller gets the short message in isMensagemRetorno, while the long detail, including
        /// stack text, is passed to RegistroErro and written there instead of being returned.
        /// </summary>
        public static Retorno RetornoFalha(string mensagem, Exception excecao)
        {
            Retorno retorno = new Retorno(false);
            string mensagemRetorno = mensagem;
            string detalhe = mensagem;
            MontarMensagemErro(excecao, ref mensagemRetorno, ref detalhe);
            retorno.isMensagemRetorno = mensagemRetorno;
            RegistroErro registro = new RegistroErro(detalhe);
            registro.Gravar(-1);
            return retorno;
        }

        /// <summary>
        /// Fills mensagem with text for the user and detalhe with text for logs. ODBC errors,
        /// thrown directly or wrapped in InvalidOperationException, take priority, then Win32
        /// errors wrapped the same way; both return early. Other exceptions get the full chain of
        /// inner exceptions. With a null exception, mensagem is unchanged and detalhe gets a fixed
        /// suffix.
        /// </summary>
        public static void MontarMensagemErro(Exception excecao, ref string mensagem, ref string detalhe)
        {
            string textoExcecao, mensagemExcecao;
            bool modoDesenvolvimento, modoDepuracao;
            Exception excecaoInterna = null;
            OdbcException excecaoOdbc = null;
            System.ComponentModel.Win32Exception excecaoWin32 = null;

            if (excecao != null)
            {
                if (excecao is OdbcException)
                {
                    excecaoOdbc = (OdbcException)excecao;
                }

                // Only InvalidOperationException is unwrapped, and only one level deep; an ODBC or
                // Win32 error nested any other way falls through to the generic branch.
                if (excecao is InvalidOperationException)
                {
                    excecaoInterna = excecao.InnerException;
                    if (excecaoInterna != null)
                    {
                        if (excecaoInterna is OdbcException)
                        {
                            excecaoOdbc = (OdbcException)excecaoInterna;
                        }

                        if (excecaoInterna is System.ComponentModel.Win32Exception)
                        {
                            excecaoWin32 = (System.ComponentModel.Win32Exception)excecaoInterna;
                        }
                    }
                }

                if (excecaoOdbc != null)
                {
                    // The native code is taken from the first ODBC error only; with an empty
                    // Errors collection it stays 0.
                    int codigoNativo = 0;
                    if (excecaoOdbc.Errors.Count > 0)
                    {
                        codigoNativo = excecaoOdbc.Errors[0].NativeError;
                    }
                    mensagemExcecao = MultiConexaoSybase.getMensagemODBCException(excecaoOdbc);
                    // A given mensagem is kept as context before the database text; an empty one
                    // is replaced by it.
                    if (!string.IsNullOrEmpty(mensagem))
                    {
                        mensagem = mensagem + Textos.SeparadorMensagem() + mensagemExcecao;
                    }
                    else
                    {
                        mensagem = mensagemExcecao;
                    }
                    detalhe = mensagem + Textos.Separador() + codigoNativo.ToString() + Textos.Separador() + excecaoOdbc.ToString();
                    return;
                }

                if (excecaoWin32 != null)
                {
                    mensagemExcecao = excecaoWin32.Message;
                    if (!string.IsNullOrEmpty(mensagem))
                    {
                        mensagem = mensagem + Textos.SeparadorMensagem() + mensagemExcecao;
                    }
                    else
                    {
                        mensagem = mensagemExcecao;
                    }
                    detalhe = mensagem + Textos.Separador() + excecaoWin32.ToString();
                    return;
                }

                // In the generic branch the stack text always goes into detalhe, and into mensagem
                // too only in development or debug mode, so users see stack traces only in those
                // modes.
                modoDesenvolvimento = Configuracao.IsModoDesenvolvimento();
                modoDepuracao = Configuracao.IsModoDepuracao();
                textoExcecao = excecao.ToString();
                excecaoInterna = excecao.InnerException;

                // Walks every level of InnerException, appending each ToString with a separator,
                // until the chain ends.
                while (excecaoInterna != null)
                {
                    textoExcecao = textoExcecao + Textos.SeparadorExcecaoInterna() + excecaoInterna.ToString();
                    excecaoInterna = excecaoInterna.InnerException;
                }

                if (modoDesenvolvimento || modoDepuracao)
                {
                    mensagem = mensagem + Textos.SeparadorDetalhe() + textoExcecao;
                }

                detalhe = mensagem + Textos.Separador() + textoExcecao;
                return;
            }

            // Reached only when excecao is null.
            detalhe = mensagem + Textos.SemExcecao();
        }
    }
}
