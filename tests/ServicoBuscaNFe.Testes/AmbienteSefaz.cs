using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Ambiente dos testes de download: o SefazSimulado com os documentos de uma empresa, o ServidorBuscaNFe
    /// (gerenciador e servidor de notas, em HTTPS) com a empresa liberada pelo escritorio 123, o certificado A1
    /// da empresa no repositorio do Mono e o BuscaNFe.ini que aponta o programa para eles
    /// </summary>
    public class AmbienteSefaz : IDisposable
    {
        public const int PORTA_SEFAZ = 18480;
        public const int PORTA_SERVIDOR = 18481;
        public const string CNPJ = "11222333000181";
        public const string CNPJ_REJEITADO = "99888777000166";
        public const string CNPJ_FORNECEDOR = "33000167000101";
        public const string NOME_CERTIFICADO = "EMPRESA TESTE LTDA:" + CNPJ;

        public readonly string isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_sefaz_" + Guid.NewGuid().ToString("N"));
        public readonly string isRaiz;
        private readonly Process ioSefaz;
        private readonly Process ioServidor;

        public static string chaveNFe(int aiNumero, string asEmitente)
        {
            return "352611" + asEmitente + "55001" + aiNumero.ToString("D9") + "1" + aiNumero.ToString("D8") + "0";
        }

        public static string chaveCTe(int aiNumero)
        {
            return "352611" + CNPJ_FORNECEDOR + "57001" + aiNumero.ToString("D9") + "1" + aiNumero.ToString("D8") + "0";
        }

        public AmbienteSefaz()
        {
            isRaiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(isRaiz, "BuscaNFe.slnx")))
                isRaiz = Path.GetDirectoryName(isRaiz.TrimEnd(Path.DirectorySeparatorChar));

            gravarDocumentos();
            string lsServidor = Path.Combine(isPasta, "servidor", "123");
            Directory.CreateDirectory(lsServidor);
            File.WriteAllText(Path.Combine(lsServidor, "empresas.xml"), "<ListaEmpresas>" + empresa(CNPJ) + empresa(CNPJ_REJEITADO) + "</ListaEmpresas>");

            executar("bash", Path.Combine(isRaiz, "stubs", "ServidorBuscaNFe", "preparar-certificado.sh") + " " + PORTA_SERVIDOR);
            instalarCertificadoEmpresa();
            ioSefaz = iniciar("SefazSimulado", "--dados " + Path.Combine(isPasta, "sefaz") + " --porta " + PORTA_SEFAZ, PORTA_SEFAZ);
            ioServidor = iniciar("ServidorBuscaNFe", "--dados " + Path.Combine(isPasta, "servidor") + " --porta " + PORTA_SERVIDOR, PORTA_SERVIDOR);

            // os enderecos dos web services sao configuracoes do programa (o .config do exe); aqui, o SefazSimulado
            var loConfiguracoes = (System.Configuration.ApplicationSettingsBase)typeof(UtilsCW).Assembly.GetType("ServicoComunicadorWeb.Properties.Settings").GetProperty("Default").GetValue(null, null);
            foreach (string lsServico in new[] { "NFeDistribuicaoDFe_NFeDistribuicaoDFe", "CTeDistribuicaoDFe_CTeDistribuicaoDFe", "RecepcaoEvento_NFeRecepcaoEvento4" })
                loConfiguracoes["ServicoBuscaNFe_WS" + lsServico] = "http://127.0.0.1:" + PORTA_SEFAZ + "/" + lsServico.Split('_')[1] + "/" + lsServico.Split('_')[1] + ".asmx";

            File.WriteAllText(UtilsCW.getCaminhoINI(), "[Desenvolvimento]\nurl_gerenciador_busca_nfe=https://127.0.0.1:" + PORTA_SERVIDOR + "/buscanfe-manager/request\nQuantidade_segundos_manifestar=60\n");
        }

        public void Dispose()
        {
            foreach (Process loProcesso in new[] { ioSefaz, ioServidor })
            {
                loProcesso.Kill();
                loProcesso.WaitForExit();
            }
            File.Delete(UtilsCW.getCaminhoINI());
            Directory.Delete(isPasta, true);
        }

        private static string empresa(string asCNPJ)
        {
            return "<empresa><cnpj>" + asCNPJ + "</cnpj><utilizaBoxE>false</utilizaBoxE><permiteBaixarNotas>true</permiteBaixarNotas><permiteManifestarNotas>true</permiteManifestarNotas></empresa>";
        }

        internal static string nfeProc(int aiNumero, string asEmitente, string asDestinatario, string asAutorizado)
        {
            string lsChave = chaveNFe(aiNumero, asEmitente);
            return "<nfeProc versao=\"4.00\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe><infNFe Id=\"NFe" + lsChave + "\" versao=\"4.00\"><ide><nNF>" + aiNumero +
                   "</nNF><dhEmi>2026-11-2" + aiNumero + "T10:00:00-03:00</dhEmi><tpNF>1</tpNF></ide><emit><CNPJ>" + asEmitente + "</CNPJ></emit><dest><CNPJ>" + asDestinatario +
                   "</CNPJ></dest>" + asAutorizado + "</infNFe></NFe><protNFe versao=\"4.00\"><infProt><chNFe>" + lsChave + "</chNFe><dhRecbto>2026-11-2" + aiNumero +
                   "T10:05:00-03:00</dhRecbto><cStat>100</cStat></infProt></protNFe></nfeProc>";
        }

        private static string cteProc(int aiNumero)
        {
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
            string lsPasta = Path.Combine(isPasta, "sefaz", CNPJ);
            Directory.CreateDirectory(lsPasta);
            for (int i = 1; i <= 3; i++)
                File.WriteAllText(Path.Combine(lsPasta, i + "_nfe.xml"), nfeProc(i, CNPJ_FORNECEDOR, CNPJ, ""));
            File.WriteAllText(Path.Combine(lsPasta, "4_resnfe.xml"), "<resNFe versao=\"1.01\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><chNFe>" + chaveNFe(4, CNPJ_FORNECEDOR) +
                "</chNFe><CNPJ>" + CNPJ_FORNECEDOR + "</CNPJ><dhEmi>2026-11-24T10:00:00-03:00</dhEmi><tpNF>1</tpNF><dhRecbto>2026-11-24T10:05:00-03:00</dhRecbto><cSitNFe>1</cSitNFe></resNFe>");
            File.WriteAllText(Path.Combine(lsPasta, "5_cancelamento.xml"), "<procEventoNFe versao=\"1.00\" xmlns=\"http://www.portalfiscal.inf.br/nfe\"><evento versao=\"1.00\"><infEvento><CNPJ>" +
                CNPJ_FORNECEDOR + "</CNPJ><chNFe>" + chaveNFe(2, CNPJ_FORNECEDOR) + "</chNFe><dhEvento>2026-11-25T09:00:00-03:00</dhEvento><tpEvento>110111</tpEvento></infEvento></evento>" +
                "<retEvento versao=\"1.00\"><infEvento><cStat>135</cStat><xMotivo>Evento registrado e vinculado a NF-e</xMotivo><chNFe>" + chaveNFe(2, CNPJ_FORNECEDOR) +
                "</chNFe><tpEvento>110111</tpEvento><dhRegEvento>2026-11-25T09:00:05-03:00</dhRegEvento></infEvento></retEvento></procEventoNFe>");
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
            X509Store loRepositorio = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            loRepositorio.Open(OpenFlags.ReadOnly);
            bool lbInstalado = loRepositorio.Certificates.Cast<X509Certificate2>().Any(c => c.HasPrivateKey && c.GetNameInfo(X509NameType.SimpleName, false) == NOME_CERTIFICADO);
            loRepositorio.Close();
            if (lbInstalado)
                return;
            string lsPfx = Path.Combine(isPasta, "empresa.pfx");
            executar("openssl", "req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout " + isPasta + "/empresa.key -out " + isPasta + "/empresa.crt -subj \"/CN=" + NOME_CERTIFICADO + "\"");
            executar("openssl", "pkcs12 -export -in " + isPasta + "/empresa.crt -inkey " + isPasta + "/empresa.key -out " + lsPfx + " -passout pass:teste -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            executar("certmgr", "-add -c -p teste My " + lsPfx);
            executar("certmgr", "-importKey -p teste My " + lsPfx);
        }

        private static void executar(string asPrograma, string asArgumentos)
        {
            using (Process loProcesso = Process.Start(new ProcessStartInfo(asPrograma, asArgumentos) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string lsSaida = loProcesso.StandardOutput.ReadToEnd() + loProcesso.StandardError.ReadToEnd();
                loProcesso.WaitForExit();
                if (loProcesso.ExitCode != 0)
                    throw new InvalidOperationException(asPrograma + " " + asArgumentos + ": " + lsSaida);
            }
        }

        private Process iniciar(string asNome, string asArgumentos, int aiPorta)
        {
            string lsExe = Path.Combine(isRaiz, "stubs", asNome, "bin", "Debug", "net48", asNome + ".exe");
            Process loProcesso = Process.Start(new ProcessStartInfo("mono", lsExe + " " + asArgumentos) { UseShellExecute = false });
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
