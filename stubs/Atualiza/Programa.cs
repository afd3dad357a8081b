// Stand-in do atualizador do fabricante, Atualiza_Cliente.exe e Atualiza_Escritorio.exe (o mesmo programa com os dois
// nomes), que ControleAplicacao.finalizarAplicacaoParaAtualizacao executa da pasta do programa, sem argumentos, quando o
// motor já baixou a versão nova (NOVA_VERSAO_BAIXADA = 1), antes de encerrar o Busca NF-e. Instala essa versão: executa
// o instalador que o motor gravou na pasta, o arquivo nomeado pelo link do servidor de atualização. Para saber o nome,
// faz ao servidor de atualização (url_auto_atualizacao_busca_nfe, no registro do usuário) o pedido do motor: o cliente com
// tipo=3&sistemaVersao=0 e a versão que o motor baixou (VERSAO_NECESSARIA da linha das versões do Contabil.db); o
// escritório com tipo=1&sistemaVersao=1 e a versão do sistema contábil (BETHADBA.GEPROP, pelo DSN da chave Conexao do
// BuscaNFe.ini), como ThreadAUEscritorio. Da resposta "versão|link", o nome é o que vem depois da última barra do link.
// Espera o instalador terminar e sai com o código dele; com 1 quando não o acha.
using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Microsoft.Win32;
using Mono.Data.Sqlite;

namespace Atualiza
{
    public static class Programa
    {
        public const string CHAVE_AMBIENTE = @"HKEY_CURRENT_USER\SOFTWARE\Domínio Sistemas Ltda.\configurar_ambiente";
        public const string PARAMETROS_CLIENTE = "/linkAtualizacao.jsp?tipo=3&sistemaVersao=0&versao=";
        public const string PARAMETROS_ESCRITORIO = "/linkAtualizacao.jsp?tipo=1&sistemaVersao=1&versao=";

        public static int Main(string[] asArgumentos)
        {
            string lsExe = Assembly.GetEntryAssembly().Location;
            string lsPasta = Path.GetDirectoryName(lsExe);
            bool lbEscritorio = Path.GetFileNameWithoutExtension(lsExe).EndsWith("Escritorio", StringComparison.OrdinalIgnoreCase);
            try
            {
                string lsUrl = Registry.GetValue(CHAVE_AMBIENTE, "url_auto_atualizacao_busca_nfe", null) as string
                    ?? throw new Exception("Sem o endereço do servidor de atualização (url_auto_atualizacao_busca_nfe).");
                string lsResposta;
                using (WebClient loWeb = new WebClient())
                {
                    lsResposta = loWeb.DownloadString(lsUrl + (lbEscritorio ? PARAMETROS_ESCRITORIO + getVersaoSistemaEscritorio(lsPasta)
                                                                            : PARAMETROS_CLIENTE + getVersaoBaixadaCliente(lsPasta)));
                }
                if (!lsResposta.Contains("|"))
                    throw new Exception("O servidor de atualização não tem a versão: " + lsResposta);

                string lsLink = lsResposta.Split('|')[1].Trim();
                string lsInstalador = Path.Combine(lsPasta, lsLink.Substring(lsLink.LastIndexOf('/') + 1));
                if (!File.Exists(lsInstalador))
                    throw new Exception("O instalador não está na pasta: " + lsInstalador);

                Console.WriteLine("Executando o instalador " + lsInstalador);
                using (Process loInstalador = Process.Start(new ProcessStartInfo(lsInstalador) { WorkingDirectory = lsPasta, UseShellExecute = false }))
                {
                    loInstalador.WaitForExit();
                    return loInstalador.ExitCode;
                }
            }
            catch (Exception loErro)
            {
                Console.Error.WriteLine(loErro.Message);
                return 1;
            }
        }

        /// <summary> a versão que o motor baixou, gravada na linha das versões do banco do cliente </summary>
        private static string getVersaoBaixadaCliente(string asPasta)
        {
            using (SqliteConnection loConexao = new SqliteConnection("Data Source=" + Path.Combine(asPasta, "Contabil.db") + ";FailIfMissing=True"))
            using (SqliteCommand loComando = new SqliteCommand("SELECT VERSAO_NECESSARIA FROM GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO", loConexao))
            {
                loConexao.Open();
                return Convert.ToString(loComando.ExecuteScalar());
            }
        }

        /// <summary> a versão do sistema contábil do escritório: a maior entre a contábil e a folha, com a atualização, sem pontos e traços </summary>
        private static string getVersaoSistemaEscritorio(string asPasta)
        {
            string lsSecao = "", lsDSN = "";
            foreach (string lsLinha in File.ReadAllLines(Path.Combine(asPasta, "BuscaNFe.ini")).Select(l => l.Trim()))
            {
                if (lsLinha.StartsWith("["))
                    lsSecao = lsLinha;
                else if (lsSecao == "[WebServiceBelmeLio]" && lsLinha.StartsWith("Conexao="))
                    lsDSN = lsLinha.Substring("Conexao=".Length);
            }

            using (OdbcConnection loConexao = new OdbcConnection("DSN=" + lsDSN + ";UID=USUARIO_BELMELIO"))
            using (OdbcCommand loComando = new OdbcCommand("SELECT VSIS_CONTABIL, VSIS_FOLHA, ASIS_CONTABIL, ASIS_FOLHA FROM BETHADBA.GEPROP", loConexao))
            {
                loConexao.Open();
                using (OdbcDataReader loLeitor = loComando.ExecuteReader())
                {
                    loLeitor.Read();
                    string lsContabil = loLeitor["VSIS_CONTABIL"].ToString(), lsFolha = loLeitor["VSIS_FOLHA"].ToString();
                    string lsAtualizacaoContabil = Convert.ToInt32(loLeitor["ASIS_CONTABIL"].ToString()).ToString("00");
                    string lsAtualizacaoFolha = Convert.ToInt32(loLeitor["ASIS_FOLHA"].ToString()).ToString("00");
                    int liComparacao = String.CompareOrdinal(lsContabil, lsFolha);
                    if (liComparacao == 0)
                        liComparacao = String.CompareOrdinal(lsAtualizacaoContabil, lsAtualizacaoFolha);
                    return (liComparacao > 0 ? lsContabil + lsAtualizacaoContabil : lsFolha + lsAtualizacaoFolha).Replace(".", "").Replace("-", "");
                }
            }
        }
    }
}
