/*
 * Runs the office-mode start-up in-process against a temporary database started by a shell script,
 * and reads back what the window shows and what Gravar saves. The test finds the repository root,
 * starts the database on port 15433 with its own odbc.ini, sets the office flag and parsed
 * arguments, deletes the INI and reloads globals before building FormAplicacao, then drives the
 * window through its controls. textoGrid and controle walk the control tree to find grids and
 * buttons, and executar runs bash commands and fails the test on a non-zero exit. The finally
 * block resets the static state and stops and removes the database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComunicadorWeb.ComunicadorWeb.Uteis;
using ImportacaoNFeBelmeLio;
using ServicoComunicadorWeb.ComunicadorWeb;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Início do modo escritório (a linha de comando do escritório) contra o banco stand-in do escritório
    /// (stubs/BancoEscritorio, montado e desmontado aqui, sem as tabelas do Busca NF-e): FormAplicacao cria as tabelas
    /// e ControleTelaBuscaEscritorio abre a janela com as empresas ativas nas grids; Gravar com o horário de download marcado
    /// grava o valor que o motor lê (as mensagens respondidas por um timer da própria thread: depois de "Dados gravados" vem a
    /// de erro do Gravar, pois no host dos testes não há assembly de entrada). Precisa de display (Xvfb).
    /// </summary>
    public class EscritorioInicioTestes
    {
        [Fact]
        public void InicioNumBancoNovoCriaAsTabelasEListaAsEmpresasAtivasNasGrids()
        {
            // Walks up from the test binary folder until the directory holding BuscaNFe.slnx is
            // found; if no ancestor has it, GetDirectoryName eventually yields null and
            // Path.Combine throws.
            string lsRaiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(lsRaiz, "BuscaNFe.slnx")))
                lsRaiz = Path.GetDirectoryName(lsRaiz.TrimEnd(Path.DirectorySeparatorChar));
            string lsScript = Path.Combine(lsRaiz, "stubs", "BancoEscritorio", "banco-escritorio.sh");
            // A new GUID-named folder per run keeps its database files and odbc.ini apart from any
            // other run.
            string lsPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_escritorio_" + Guid.NewGuid().ToString("N"));
            string[] laArgumentos = { "/conexao", "/caminho=BuscaNFeEscritorio", "/sql=1=1" };

            // The script gets the folder and the port; the same script with "parar" in the finally
            // block stops it.
            executar(lsScript + " " + lsPasta + " 15433");
            // Points the ODBC layer at the odbc.ini the script wrote into the folder.
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(lsPasta, "odbc.ini"));
            // cwBoxE is a static flag; the finally block sets it back to false so later tests do
            // not inherit office mode.
            FuncoesBasicas.cwBoxE = FuncoesBasicas.isLinhaComandoEscritorio(laArgumentos);
            // tratarArgumentos is a private static method of FormularioPrincipal, so it is reached
            // by reflection and given the arguments joined into one string, as from a command
            // line.
            typeof(FuncoesBasicas).Assembly.GetType("ImportacaoNFeBelmeLio.FormularioPrincipal")
                .GetMethod("tratarArgumentos", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { string.Join(" ", laArgumentos) });
            // Removing the INI before the globals are loaded starts the run without an INI left by
            // an earlier run; the finally block removes the one this run creates.
            File.Delete(UtilsCW.getCaminhoINI());
            FuncoesConfiguracao.preCarregarIndexMDB();
            FuncoesConfiguracao.preCarregarGlobais();
            FormAplicacao loAplicacao = new FormAplicacao(laArgumentos);
            // A Windows Forms timer ticks on this thread, and only while messages are pumped,
            // which the modal dialogs do; every 100 ms it answers each visible modal form with
            // DialogResult.No so the message boxes close instead of blocking the test.
            Timer loTimer = new Timer { Interval = 100 };
            loTimer.Tick += (o, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList().ForEach(f => f.DialogResult = DialogResult.No);
            loTimer.Start();
            try
            {
                // Start-up must report success; the version row read next shows the tables exist
                // with version 7.11.
                Assert.True(loAplicacao.inicializarAplicacaoGeral());
                Assert.Equal("7.11", loAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLioVersao().versaoAtualAplicacao);

                Form loJanela = loAplicacao.ControleTelaEscritorio.getFormPrincipal();
                Assert.Equal("Busca NF-e Escritório - 7.11", loJanela.Text);
                // Single fails unless the window holds exactly one TabControl at its top level.
                TabControl loGuias = loJanela.Controls.OfType<TabControl>().Single();
                string lsHistorico = textoGrid(loGuias, "Histórico"), lsA3 = textoGrid(loGuias, "Download do XML com Certificado A3");
                // The history tab must list all three companies below, the A3 tab only two of
                // them, and the fourth company must appear in neither.
                Assert.All(new[] { "PADARIA PAO QUENTE", "AUTO PECAS RODOVIA", "MERCADO BOM PRECO" }, e => Assert.Contains(e, lsHistorico));
                Assert.All(new[] { "AUTO PECAS RODOVIA", "MERCADO BOM PRECO" }, e => Assert.Contains(e, lsA3));
                Assert.DoesNotContain("PADARIA PAO QUENTE", lsA3);
                Assert.DoesNotContain("CONFECCOES ANTIGA", lsHistorico + lsA3);

                // Ticks the download-time checkbox and clicks Gerar código before Gravar; the
                // saved horarioDownloadXML must then be D.
                controle<UserControlEscritorioDateTime>(loJanela).getCheckBoxHorarioDownloadXML().Checked = true;
                controle<Button>(loJanela, "Gerar código").PerformClick();
                controle<Button>(loJanela, "Gravar").PerformClick();
                Assert.Equal("D", loAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLio().horarioDownloadXML);
            }
            finally
            {
                // Cleanup closes the timer, window and connection before the static flags and
                // globals are reset.
                loTimer.Dispose();
                loAplicacao.ControleTelaEscritorio.getFormPrincipal().Dispose();
                loAplicacao.desconectarAplicacao();
                FuncoesBasicas.cwBoxE = false;
                FuncoesConfiguracao.preCarregarGlobais();
                File.Delete(UtilsCW.getCaminhoINI());
                // The database is stopped before its folder is deleted.
                executar(lsScript + " " + lsPasta + " parar");
                Directory.Delete(lsPasta, true);
            }
        }

        /// <summary>
        /// As linhas da grid da guia, célula a célula
        /// </summary>
        private static string textoGrid(TabControl aoGuias, string asGuia)
        {
            // Single throws unless exactly one tab has the given caption.
            Control loControle = aoGuias.TabPages.Cast<TabPage>().Single(p => p.Text == asGuia);
            // Descends through the first child that is a grid or has children of its own, so a
            // grid is found only along that first branch.
            while (!(loControle is DataGridView))
                loControle = loControle.Controls.Cast<Control>().First(c => c is DataGridView || c.Controls.Count > 0);
            // Each row becomes its cell values joined by "|", and the rows are joined by newlines,
            // so Contains can look for a company name anywhere.
            return string.Join("\n", ((DataGridView)loControle).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
        }

        private static T controle<T>(Control aoPai, string asTexto = null) where T : Control
        {
            // Depth-first search: a child is returned when it is a T with the wanted text (any
            // text when asTexto is null), otherwise its subtree is searched; the result is the
            // first match in control order, or null when none exists.
            return aoPai.Controls.Cast<Control>().SelectMany(c => new[] { c is T && (asTexto == null || c.Text == asTexto) ? (T)c : controle<T>(c, asTexto) }).FirstOrDefault(c => c != null);
        }

        internal static void executar(string asComando)
        {
            // Runs the command line through bash without shell execution, captures standard output
            // and error, waits for exit, and fails with the command and its output when the exit
            // code is not 0.
            using (Process loProcesso = Process.Start(new ProcessStartInfo("bash", asComando) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string lsSaida = loProcesso.StandardOutput.ReadToEnd() + loProcesso.StandardError.ReadToEnd();
                loProcesso.WaitForExit();
                Assert.True(loProcesso.ExitCode == 0, asComando + ": " + lsSaida);
            }
        }
    }
}
