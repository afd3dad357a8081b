/*
 * Sets up the download tests: it fills data folders with generated NF-e and CT-e XML, starts two
 * stub servers under mono on fixed local ports, installs a self-signed A1 certificate, and
 * redirects the program's web service settings, INI file and registry value to those servers. The
 * constructor runs these steps in a fixed order. It finds the repository root, writes the data,
 * prepares the server certificate and the company certificate, starts each stub and waits for its
 * port, then rewrites the settings. Tests then call prepararCliente for a fresh client database
 * and drive the engine with rodarMotorAte, esperar and contarNoLog. Dispose stops both stubs and
 * removes the INI, the registry value and the temporary folder, but it leaves the certificate in
 * the store.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicadorWeb;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Ambiente dos testes de download: o SefazSimulado com os documentos de uma empresa, o ServidorBuscaNFe
    /// (gerenciador, servidor de notas e de atualizacao, em HTTPS) com a empresa liberada pelo escritorio 123, o
    /// certificado A1 da empresa no repositorio do Mono e o BuscaNFe.ini e o registro que apontam o programa para eles
    /// </summary>
    public class AmbienteSefaz : IDisposable
    {
        /// <summary>
        /// Both ports are used to start the stubs and also appear in every URL written to the
        /// settings, the INI and the registry, so changing one here keeps them consistent.
        /// </summary>
        public const int PORTA_SEFAZ = 18480;
        public const int PORTA_SERVIDOR = 18481;
        /// <summary>
        /// CNPJ owns the served documents, CNPJ_REJEITADO appears only in rejeitados.txt, and
        /// CNPJ_FORNECEDOR issues the received documents and receives the emitted one.
        /// </summary>
        public const string CNPJ = "11222333000181";
        public const string CNPJ_REJEITADO = "99888777000166";
        public const string CNPJ_FORNECEDOR = "33000167000101";
        /// <summary>
        /// Used as the subject CN of the generated certificate and as the certificate name stored
        /// for both companies; the store lookup compares the certificate's simple name against it
        /// exactly.
        /// </summary>
        public const string NOME_CERTIFICADO = "EMPRESA TESTE LTDA:" + CNPJ;
        public const string CHAVE_AMBIENTE = @"SOFTWARE\Domínio Sistemas Ltda.\configurar_ambiente";
        public const string URL_ATUALIZACAO = "url_auto_atualizacao_busca_nfe";

        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, so each instance gets its own
        /// folder; everything generated goes under it, and Dispose deletes it recursively.
        /// </summary>
        public readonly string isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_sefaz_" + Guid.NewGuid().ToString("N"));
        public readonly string isRaiz;
        private readonly Process ioSefaz;
        private readonly Process ioServidor;

        public static string chaveNFe(int aiNumero, string asEmitente)
        {
            // Builds the key by concatenation, for example chaveNFe(1, X) gives "352611" + X +
            // "55001" + "000000001" + "1" + "00000001" + "0". With a 14-digit CNPJ the total is
            // 6+14+5+9+1+8+1 = 44 characters.
            return "352611" + asEmitente + "55001" + aiNumero.ToString("D9") + "1" + aiNumero.ToString("D8") + "0";
        }

        public static string chaveCTe(int aiNumero)
        {
            // Uses the same layout as chaveNFe, but the issuer is always CNPJ_FORNECEDOR and the
            // middle segment is "57001".
            return "352611" + CNPJ_FORNECEDOR + "57001" + aiNumero.ToString("D9") + "1" + aiNumero.ToString("D8") + "0";
        }

        public AmbienteSefaz()
        {
            isRaiz = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the first folder holding BuscaNFe.slnx. The
            // trailing separator is trimmed because GetDirectoryName of "/a/b/" returns "/a/b",
            // which would not move up a level.
            while (!File.Exists(Path.Combine(isRaiz, "BuscaNFe.slnx")))
                isRaiz = Path.GetDirectoryName(isRaiz.TrimEnd(Path.DirectorySeparatorChar));

            gravarDocumentos();
            // The server data sits under the folder "123", the same identifier prepararCliente
            // stores for the office.
            string lsServidor = Path.Combine(isPasta, "servidor", "123");
            Directory.CreateDirectory(lsServidor);
            File.WriteAllText(Path.Combine(lsServidor, "empresas.xml"), "<ListaEmpresas>" + empresa(CNPJ) + empresa(CNPJ_REJEITADO) + "</ListaEmpresas>");

            // The script gets the server port as its argument and must exit with code 0 before
            // either stub starts; otherwise executar throws with the script's output.
            executar("bash", Path.Combine(isRaiz, "stubs", "ServidorBuscaNFe", "preparar-certificado.sh") + " " + PORTA_SERVIDOR);
            instalarCertificadoEmpresa();
            // iniciar returns only after a TCP connection to the port succeeds, so once these
            // lines finish both stubs accept connections.
            ioSefaz = iniciar("SefazSimulado", "--dados " + Path.Combine(isPasta, "sefaz") + " --porta " + PORTA_SEFAZ, PORTA_SEFAZ);
            ioServidor = iniciar("ServidorBuscaNFe", "--dados " + Path.Combine(isPasta, "servidor") + " --porta " + PORTA_SERVIDOR, PORTA_SERVIDOR);

            // os enderecos dos web services sao configuracoes do programa (o .config do exe); aqui, o SefazSimulado
            var loConfiguracoes = (System.Configuration.ApplicationSettingsBase)typeof(UtilsCW).Assembly.GetType("ServicoComunicadorWeb.Properties.Settings").GetProperty("Default").GetValue(null, null);
            foreach (string lsServico in new[] { "NFeDistribuicaoDFe_NFeDistribuicaoDFe", "CTeDistribuicaoDFe_CTeDistribuicaoDFe", "RecepcaoEvento_NFeRecepcaoEvento4" })
                loConfiguracoes["ServicoBuscaNFe_WS" + lsServico] = "http://127.0.0.1:" + PORTA_SEFAZ + "/" + lsServico.Split('_')[1] + "/" + lsServico.Split('_')[1] + ".asmx";

            // Overwrites any INI at the program's path with a [Desenvolvimento] section holding
            // the manager URL on the HTTPS port and a 60-second manifest setting; Dispose deletes
            // this file.
            File.WriteAllText(UtilsCW.getCaminhoINI(), "[Desenvolvimento]\nurl_gerenciador_busca_nfe=https://127.0.0.1:" + PORTA_SERVIDOR + "/buscanfe-manager/request\nQuantidade_segundos_manifestar=60\n");
            // CreateSubKey opens the key if it already exists, so repeated runs just overwrite the
            // value.
            Registry.CurrentUser.CreateSubKey(CHAVE_AMBIENTE).SetValue(URL_ATUALIZACAO, "https://127.0.0.1:" + PORTA_SERVIDOR);
        }

        public void Dispose()
        {
            foreach (Process loProcesso in new[] { ioSefaz, ioServidor })
            {
                // Kill followed by WaitForExit makes sure each stub has exited before its data
                // folder is deleted below.
                loProcesso.Kill();
                loProcesso.WaitForExit();
            }
            File.Delete(UtilsCW.getCaminhoINI());
            // Passing false to DeleteValue means a missing value is ignored instead of throwing.
            Registry.CurrentUser.CreateSubKey(CHAVE_AMBIENTE).DeleteValue(URL_ATUALIZACAO, false);
            Directory.Delete(isPasta, true);
        }

        /// <summary>
        /// Banco de cliente novo numa pasta propria (a do programa e dos logs): o escritorio 123, Box-e sempre,
        /// e as duas empresas com o certificado A1. A recusada pela SEFAZ so baixa entradas: a resposta das saidas
        /// do certificado apaga os erros de todas as empresas dele (removeTodosErrosComunicacaoEmp)
        /// </summary>
        public ControleBancoCW prepararCliente()
        {
            // Every call gets a new folder. The Servico.DadosAplicacao and ControleLog fields set
            // below are static, though, so the most recent call decides the paths for the whole
            // test process.
            string lsPasta = Path.Combine(isPasta, "cliente_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lsPasta);
            Servico.DadosAplicacao.isDiretorioAplicacao = lsPasta;
            Servico.DadosAplicacao.isCaminhoLogAplicacao = lsPasta;
            Servico.DadosAplicacao.isConexao = Path.Combine(lsPasta, "Contabil.db");
            // Setting this to false selects client mode; the database is then created by
            // ConexaoSQLite at the path just set.
            Servico.DadosAplicacao.ibEscritorio = false;
            ControleLog.isGeracaoLog = ControleLog.GERAR_LOG_APLICACAO_E_ERROS;

            var loConexao = new ConexaoSQLite(Servico.DadosAplicacao.isConexao);
            loConexao.conectar();
            ControleBancoCW lcControleBanco = new ControleBancoCW(loConexao);
            // The identifier "123" matches the folder the server reads its empresas.xml from.
            lcControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCliente(new DadosGEConsultaWebServiceBelmeLioCliente { codigo = 1, codigoIdentificador = "123", horarioDownloadXML = "I", envioBoxe = "F" });
            foreach (string lsCNPJ in new[] { CNPJ, CNPJ_REJEITADO })
            {
                // Both companies store the same certificate name for entry and exit; only CNPJ
                // gets "S" on the exit flags.
                lcControleBanco.salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(new DadosEFImportadorXMLBelmeLioCliente
                {
                    cnpj = lsCNPJ, nomeEmpresa = "EMPRESA " + lsCNPJ, tinsEmp = 1,
                    certificadoDigital = NOME_CERTIFICADO, certificadoDigitalSaida = NOME_CERTIFICADO,
                    certificadoDigitalA3 = "N", certificadoDigitalA3Saida = "N",
                    importarNotasViaWebServiceEntrada = "S", importarNotasViaWebServiceSaida = lsCNPJ == CNPJ ? "S" : "N",
                    importarCTeViaWebServiceEntrada = "S", importarCTeViaWebServiceSaida = lsCNPJ == CNPJ ? "S" : "N"
                });
            }
            return lcControleBanco;
        }

        /// <summary>Inicia o processo como o servico, espera a condicao e interrompe</summary>
        public static void rodarMotorAte(Func<bool> aCondicao)
        {
            // Fails the test if the engine does not start. interromperProcesso runs even when the
            // condition never held, because esperar does not fail on timeout, so callers must
            // assert the condition afterwards.
            Assert.True(ControleThreadsCW.iniciarProcesso().ibSucesso);
            esperar(aCondicao);
            ControleThreadsCW.interromperProcesso();
        }

        /// <summary>Espera a condicao, no maximo 60 segundos</summary>
        public static void esperar(Func<bool> aCondicao)
        {
            // Checks the condition every 250 ms, which is at most about 240 checks. On timeout it
            // returns silently, leaving the outcome to the caller's asserts.
            DateTime ldtLimite = DateTime.Now.AddSeconds(60);
            while (!aCondicao() && DateTime.Now < ldtLimite)
                Thread.Sleep(250);
        }

        /// <summary>Quantas vezes o texto aparece no log da aplicacao da pasta</summary>
        public static int contarNoLog(string asPasta, string asTexto)
        {
            // Returns 0 when no log file exists yet. SingleOrDefault throws if more than one file
            // matches the pattern in the folder.
            string lsArquivo = Directory.GetFiles(asPasta, ControleLog.isNomeArquivoLog + "_*.log").SingleOrDefault();
            // Regex.Escape makes the search literal. Matches counts non-overlapping hits, so "aa"
            // in "aaa" counts once.
            return lsArquivo == null ? 0 : Regex.Matches(File.ReadAllText(lsArquivo), Regex.Escape(asTexto)).Count;
        }

        private static string empresa(string asCNPJ)
        {
            return "<empresa><cnpj>" + asCNPJ + "</cnpj><utilizaBoxE>false</utilizaBoxE><permiteBaixarNotas>true</permiteBaixarNotas><permiteManifestarNotas>true</permiteManifestarNotas></empresa>";
        }

        internal static string nfeProc(int aiNumero, string asEmitente, string asDestinatario, string asAutorizado)
        {
            string lsChave = chaveNFe(aiNumero, asEmitente);
            // The key goes both into the Id (after "NFe") and into chNFe. asAutorizado is inserted
            // as-is after dest, and is empty except for note 6. The day in both dates is formed by
            // appending the number, so only numbers 1 to 9 give a two-digit day.
            return "<nfeProc versao=\"4.00\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe><infNFe Id=\"NFe" + lsChave + "\" versao=\"4.00\"><ide><nNF>" + aiNumero +
                   "</nNF><dhEmi>2026-11-2" + aiNumero + "T10:00:00-03:00</dhEmi><tpNF>1</tpNF></ide><emit><CNPJ>" + asEmitente + "</CNPJ></emit><dest><CNPJ>" + asDestinatario +
                   "</CNPJ></dest>" + asAutorizado + "</infNFe></NFe><protNFe versao=\"4.00\"><infProt><chNFe>" + lsChave + "</chNFe><dhRecbto>2026-11-2" + aiNumero +
                   "T10:05:00-03:00</dhRecbto><cStat>100</cStat></infProt></protNFe></nfeProc>";
        }

        private static string cteProc(int aiNumero)
        {
            // chaveCTe is called twice, so the Id and chCTe always carry the same key.
            // CNPJ_FORNECEDOR is both issuer and sender, and CNPJ is the recipient.
            return "<cteProc versao=\"3.00\" xmlns=\"http://www.portalfiscal.inf.br/cte\"><CTe><infCte Id=\"CTe" + chaveCTe(aiNumero) + "\" versao=\"3.00\"><ide><dhEmi>2026-11-2" + aiNumero +
                   "T08:00:00-03:00</dhEmi><tpCTe>0</tpCTe><toma3><toma>3</toma></toma3></ide><emit><CNPJ>" + CNPJ_FORNECEDOR + "</CNPJ></emit><rem><CNPJ>" + CNPJ_FORNECEDOR +
                   "</CNPJ></rem><dest><CNPJ>" + CNPJ + "</CNPJ></dest></infCte></CTe><protCTe versao=\"3.00\"><infProt><chCTe>" + chaveCTe(aiNumero) + "</chCTe><dhRecbto>2026-11-2" + aiNumero +
                   "T08:05:00-03:00</dhRecbto><cStat>100</cStat></infProt></protCTe></cteProc>";
        }

        /// <summary>
        /// Tres NF-e recebidas (a segunda cancelada depois), um resumo (resNFe), uma NF-e emitida pela empresa e dois CT-e
        /// </summary>
        private void gravarDocumentos()
        {
            // Only CNPJ gets a document folder; the rejected CNPJ appears only as a ';'-separated
            // line in rejeitados.txt.
            string lsPasta = Path.Combine(isPasta, "sefaz", CNPJ);
            Directory.CreateDirectory(lsPasta);
            for (int i = 1; i <= 3; i++)
                File.WriteAllText(Path.Combine(lsPasta, i + "_nfe.xml"), nfeProc(i, CNPJ_FORNECEDOR, CNPJ, ""));
            // Note 4 exists only as this summary, with no full nfeProc file.
            File.WriteAllText(Path.Combine(lsPasta, "4_resnfe.xml"), "<resNFe versao=\"1.01\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><chNFe>" + chaveNFe(4, CNPJ_FORNECEDOR) +
                "</chNFe><CNPJ>" + CNPJ_FORNECEDOR + "</CNPJ><dhEmi>2026-11-24T10:00:00-03:00</dhEmi><tpNF>1</tpNF><dhRecbto>2026-11-24T10:05:00-03:00</dhRecbto><cSitNFe>1</cSitNFe></resNFe>");
            // The event refers to the key of note 2, one of the three full notes written above.
            File.WriteAllText(Path.Combine(lsPasta, "5_cancelamento.xml"), "<procEventoNFe versao=\"1.00\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><evento versao=\"1.00\"><infEvento><CNPJ>" +
                CNPJ_FORNECEDOR + "</CNPJ><chNFe>" + chaveNFe(2, CNPJ_FORNECEDOR) + "</chNFe><dhEvento>2026-11-25T09:00:00-03:00</dhEvento><tpEvento>110111</tpEvento></infEvento></evento>" +
                "<retEvento versao=\"1.00\"><infEvento><cStat>135</cStat><xMotivo>Evento registrado e vinculado a NF-e</xMotivo><chNFe>" + chaveNFe(2, CNPJ_FORNECEDOR) +
                "</chNFe><tpEvento>110111</tpEvento><dhRegEvento>2026-11-25T09:00:05-03:00</dhRegEvento></infEvento></retEvento></procEventoNFe>");
            // Reverses the roles: CNPJ issues the note to the supplier and also lists itself in
            // autXML.
            File.WriteAllText(Path.Combine(lsPasta, "6_nfe_emitida.xml"), nfeProc(6, CNPJ, CNPJ_FORNECEDOR, "<autXML><CNPJ>" + CNPJ + "</CNPJ></autXML>"));
            File.WriteAllText(Path.Combine(lsPasta, "7_cte.xml"), cteProc(7));
            File.WriteAllText(Path.Combine(lsPasta, "8_cte.xml"), cteProc(8));
            File.WriteAllText(Path.Combine(isPasta, "sefaz", "rejeitados.txt"), CNPJ_REJEITADO + ";593;Rejeição: CNPJ-Base consultado difere do CNPJ-Base do certificado\n");
        }

        /// <summary>
        /// Certificado A1 da empresa (feito com openssl) no repositorio "My" do usuario, com a chave privada
        /// </summary>
        private void instalarCertificadoEmpresa()
        {
            // Dispose never removes the certificate, so later runs find it here and skip the
            // openssl and certmgr steps.
            X509Store loRepositorio = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            loRepositorio.Open(OpenFlags.ReadOnly);
            bool lbInstalado = loRepositorio.Certificates.Cast<X509Certificate2>().Any(c => c.HasPrivateKey && c.GetNameInfo(X509NameType.SimpleName, false) == NOME_CERTIFICADO);
            loRepositorio.Close();
            if (lbInstalado)
                return;
            string lsPfx = Path.Combine(isPasta, "empresa.pfx");
            // Creates a 2048-bit RSA key without a passphrase and a self-signed certificate valid
            // for 3650 days, with CN set to NOME_CERTIFICADO.
            executar("openssl", "req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout " + isPasta + "/empresa.key -out " + isPasta + "/empresa.crt -subj \"/CN=" + NOME_CERTIFICADO + "\"");
            // Packs the key and certificate into a PFX, explicitly choosing the SHA1/3DES PBE and
            // SHA1 MAC options.
            executar("openssl", "pkcs12 -export -in " + isPasta + "/empresa.crt -inkey " + isPasta + "/empresa.key -out " + lsPfx + " -passout pass:teste -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            // Two separate calls put the certificate and then its private key into the My store,
            // which makes HasPrivateKey true for the check above.
            executar("certmgr", "-add -c -p teste My " + lsPfx);
            executar("certmgr", "-importKey -p teste My " + lsPfx);
        }

        private static void executar(string asPrograma, string asArgumentos)
        {
            using (Process loProcesso = Process.Start(new ProcessStartInfo(asPrograma, asArgumentos) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Reads all of standard output, then all of standard error, before waiting, so the
                // combined text can go into the exception message.
                string lsSaida = loProcesso.StandardOutput.ReadToEnd() + loProcesso.StandardError.ReadToEnd();
                loProcesso.WaitForExit();
                if (loProcesso.ExitCode != 0)
                    throw new InvalidOperationException(asPrograma + " " + asArgumentos + ": " + lsSaida);
            }
        }

        private Process iniciar(string asNome, string asArgumentos, int aiPorta)
        {
            // Expects the stub to be already built in Debug for net48 under stubs/<name>.
            string lsExe = Path.Combine(isRaiz, "stubs", asNome, "bin", "Debug", "net48", asNome + ".exe");
            Process loProcesso = Process.Start(new ProcessStartInfo("mono", lsExe + " " + asArgumentos) { UseShellExecute = false });
            // Tries to connect up to 100 times with 100 ms between attempts, roughly 10 seconds
            // plus connect time. The probe connection is closed as soon as it opens.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", aiPorta))
                        return loProcesso;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException(asNome + " não abriu a porta " + aiPorta);
        }
    }
}
