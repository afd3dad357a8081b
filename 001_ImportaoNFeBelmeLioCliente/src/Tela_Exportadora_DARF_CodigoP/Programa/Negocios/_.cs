/*
 * Runs a search screen: it loads one record's result grids for a date range and saves a chosen
 * grid to a file. The global flag global::랫.랫.ah picks the data source. When it is true, a
 * DadosGEEmpre record is used; otherwise a DadosEFImportadorXMLBelmeLioCliente record is used. The
 * constructor fetches that record. carregarDados then sets the enabled document types, fills the
 * filter, reads the dates and CNPJ into fields, and loads every grid. Each grid method passes
 * those fields and a type code from 1 to 4 to a screen grid, runs the query the grid yields, and
 * hands the table back. The search and export buttons reuse this state, and the export folder is
 * kept in a static field.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using ComunicadorWeb.Controles.Busca;
using System.Globalization;
namespace 랫
{
    /// <summary>
    /// Classe que controla a tela de pesquisa
    /// </summary>
    public class 럱 : ControleTelaBusca
    {
        #region Atributos

        /// <summary>
        /// Supplies iControleBancoCW, which every database call in this class goes through. It must
        /// be set before buscarDadosEmpresa runs in the constructor.
        /// </summary>
        private 랾 controlePrincipal;
        /// <summary>
        /// Set only by carregarFiltros, from whichever record the flag selects. Every grid method
        /// reads it, so carregarFiltros must run before any grid load.
        /// </summary>
        private String cnpjEmpresa;

        /// <summary>
        /// dataInicial and dataFinal are copied from the screen's date controls by carregarFiltros.
        /// pesquisar compares them, and every grid query receives them.
        /// </summary>
        private DateTime dataInicial;
        private DateTime dataFinal;
        /// <summary>
        /// Static, so one value is shared by every instance in the process. The next export dialog
        /// in any screen opens in the folder of the last successful export.
        /// </summary>
        private static String ultimoDiretorioExportacao = String.Empty;
        private 럾 tela;
        /// <summary>
        /// Filled only when the flag is true; dadosImportador is filled only when it is false.
        /// Later methods branch on the same flag to pick which one to read.
        /// </summary>
        private ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre dadosEmpresa;
        private ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente dadosImportador;

        #endregion

        #region Construtores

        /// <summary>
        /// The calls run in a fixed order because each step depends on the one before. The
        /// controller must be stored first, because buscarDadosEmpresa queries through it. The
        /// screen is created next, and the record is fetched last so carregarDados can read it.
        /// </summary>
        public 럱(랾 controlePrincipal, int codiEmp)
        {
            this.inicializarControle(controlePrincipal);
            this.inicializarTela();
            // The boolean result is ignored here. On failure the selected record field keeps its
            // earlier value, and the error has already been shown and logged.
            this.inicializarEmpresa(codiEmp);
        }

        #endregion

        #region Métodos Privados

        private void inicializarTela()
        {
            tela = new 럾();
        }

        private void inicializarControle(랾 controlePrincipal)
        {
            this.controlePrincipal = controlePrincipal;
        }

        private void inicializarEmpresa(int codiEmp)
        {
            this.buscarDadosEmpresa(codiEmp);
        }

        #endregion

        #region Métodos Overriden

        protected override System.Windows.Forms.Form getFormControlado()
        {
            return tela;
        }

        /// <summary>
        /// Always returns true, even when a step inside reports false or shows an error. The order
        /// matters: the types and the filter are set up first, then carregarFiltros fills
        /// cnpjEmpresa and the dates that atualizarGrids needs.
        /// </summary>
        protected override bool carregarDados()
        {
            this.carregarTiposXML();
            this.preencherFiltroEmpresa();
            // The result is not checked here, so the grids load even with an empty CNPJ.
            // pesquisar, by contrast, stops when the result is false.
            this.carregarFiltros();
            // The same flag that chose the data source is passed to the screen.
            tela.랫(global::랫.랫.ah);
            this.atualizarGrids();
            return true;
        }

        protected override ComunicadorWeb.Controles.ControleAplicacao getControleAplicacao()
        {
            return this.controlePrincipal;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Uses the non-short-circuit &amp; so all fifteen loaders run even after one returns
        /// false. The combined result is true only if every loader returned true. The loaders
        /// numbered 01 to 06 use type code 1, 07 to 11 use code 2, and 12 to 15 use code 3.
        /// </summary>
        private bool carregarGridsEmpresa()
        {
            return carregarGridEmpresa01() &
                    carregarGridEmpresa02() &
                    carregarGridEmpresa03() &
                    carregarGridEmpresa04() &
                    carregarGridEmpresa05() &
                    carregarGridEmpresa06() &
                    carregarGridEmpresa07() &
                    carregarGridEmpresa08() &
                    carregarGridEmpresa09() &
                    carregarGridEmpresa10() &
                    carregarGridEmpresa11() &
                    carregarGridEmpresa12() &
                    carregarGridEmpresa13() &
                    carregarGridEmpresa14() &
                    carregarGridEmpresa15();
        }

        /// <summary>
        /// Also uses &amp; so all sixteen client loaders always run. The loaders numbered 01 to 04
        /// use type code 1, 05 to 08 use code 2, 09 to 12 use code 3, and 13 to 16 use code 4.
        /// </summary>
        private bool carregarGridsClientes()
        {
            return carregarGridCliente01() &
                     carregarGridCliente02() &
                     carregarGridCliente03() &
                     carregarGridCliente04() &
                     carregarGridCliente05() &
                     carregarGridCliente06() &
                     carregarGridCliente07() &
                     carregarGridCliente08() &
                     carregarGridCliente09() &
                     carregarGridCliente10() &
                     carregarGridCliente11() &
                     carregarGridCliente12() &
                     carregarGridCliente13() &
                     carregarGridCliente14() &
                     carregarGridCliente15() &
                     carregarGridCliente16();
        }

        /// <summary>
        /// Builds the lookup key by appending the numeric code to a prefix from StringsGrid. The
        /// company path uses codiEmp_DadosEmpresa and the importer path uses sequen_DadosEmpresa.
        /// For example, code 15 becomes that prefix followed by "15". Returns true when the lookup
        /// finishes without an exception. A lookup that finds nothing still returns true.
        /// </summary>
        private bool buscarDadosEmpresa(int codiEmp)
        {
            try
            {
                if (global::랫.랫.ah)
                {
                    dadosEmpresa = this.controlePrincipal.iControleBancoCW.getDadosGEEmpre(StringsGrid.codiEmp_DadosEmpresa + System.Convert.ToString(codiEmp));
                    // A null result is replaced by a new empty instance, so the field holds an
                    // object rather than null after a lookup that returns nothing.
                    if (dadosEmpresa == null)
                    {
                        dadosEmpresa = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre();
                    }
                }
                else
                {
                    dadosImportador = this.controlePrincipal.iControleBancoCW.getDadosEFImportadorXMLBelmeLioCliente(StringsGrid.sequen_DadosEmpresa + System.Convert.ToString(codiEmp));
                    if (dadosImportador == null)
                    {
                        dadosImportador = new ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente();
                    }
                }
                return true;
            }
            catch (Exception excecao)
            {
                // The user sees the exception text and it is also logged. The method then falls
                // through to return false.
                this.exibirMensagemErro(StringsGeral.erro_buscarDadosEmpresa + excecao.Message);
                럘.랹(StringsLogs.buscarDadosEmpre + excecao.Message);
            }
            return false;
        }

        /// <summary>
        /// Fills the screen's filter with the code, the name and the masked inscription. Returns
        /// true only when the fields it needs are present. For the company record, codiEmp must be
        /// non-zero and the CNPJ and name must be non-null. For the importer record, the CNPJ and
        /// the certificate must be non-null. Otherwise the filter is left untouched and the method
        /// returns false.
        /// </summary>
        private bool preencherFiltroEmpresa()
        {
            String inscricao = StringsGeral.StringVazia;
            if (global::랫.랫.ah)
            {
                if (dadosEmpresa != null && dadosEmpresa.cgceEmp != null && dadosEmpresa.codiEmp != 0 && dadosEmpresa.razaoEmp != null)
                {
                    // getInscricaoComMascara receives the raw number together with tinsEmp, so the
                    // mask applied depends on that second value.
                    inscricao = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(dadosEmpresa.cgceEmp, dadosEmpresa.tinsEmp);
                    tela.럔().랫(System.Convert.ToString(dadosEmpresa.codiEmp), dadosEmpresa.razaoEmp, inscricao);
                    return true;
                }
            }
            else
            {
                // The certificate field is only checked for null here and is not shown on screen.
                // The displayed code is the importer's sequencial rather than an enterprise code.
                if (dadosImportador != null && dadosImportador.cnpj != null && dadosImportador.certificadoDigital != null)
                {
                    inscricao = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(dadosImportador.cnpj, dadosImportador.tinsEmp);
                    tela.럔().랫(System.Convert.ToString(dadosImportador.sequencial), dadosImportador.nomeEmpresa, inscricao);
                    return true;
                }
            }
            
            
            return false;
        }

        /// <summary>
        /// The boolean results of both groups are ignored. Any errors from individual grids have
        /// already been shown to the user by the loader that failed.
        /// </summary>
        private void atualizarGrids()
        {
            /* Atualiza Capa */
            this.carregarGridsEmpresa();

            /* Atualiza clientes tomadores */
            this.carregarGridsClientes();
        }

        /// <summary>
        /// Copies the current date control values and the CNPJ into fields that the grid loaders
        /// read. It returns false only when the CNPJ is null or empty. The dates are not validated
        /// here; pesquisar checks their order after this returns.
        /// </summary>
        private bool carregarFiltros()
        {
            #region Pega valores usados no filtro

            this.dataInicial = this.tela.랔().럊().Value;
            this.dataFinal = this.tela.랔().랕().Value;
            // This reads the record chosen by the same flag as in buscarDadosEmpresa, so the CNPJ
            // always comes from the record that was fetched.
            if (global::랫.랫.ah)
            {
                cnpjEmpresa = dadosEmpresa.cgceEmp;
            }
            else
            {
                cnpjEmpresa = dadosImportador.cnpj;
            }
            

            #endregion

            if (String.IsNullOrEmpty(cnpjEmpresa))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the pattern that every grid loader follows. First, 랫 receives the CNPJ, the date
        /// range and the type code. Next, the parameterless 랫 is called. Then the grid, cast to 랊,
        /// yields the query text that executeQuery runs. Finally, the resulting DataTable is passed
        /// back to 랫. This loader returns true even when the catch block runs.
        /// </summary>
        private bool carregarGridEmpresa01()
        {
            try
            {
                // The last argument is the type code. Here it is 1, which getNomeTipoXML maps to
                // StringsGeral.NFe when this grid is exported.
                this.tela.럺().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.럺().랫();

                // The cast to 랊 selects the 랫 member of that type, and its return value is the
                // query text. The using block disposes the table after it has been handed to the
                // grid.
                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럺()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럺().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                // The error message includes the exception text, and the same text is also written
                // to the log.
                this.exibirMensagemErro(StringsGeral.erro_carregaNotasClienteImportada + Excecao.Message);
                럘.랹(StringsLogs.carregaGridNfeentrada + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// Follows the pattern of carregarGridEmpresa01 with another grid and type code 1. The
        /// catch shows a message only and writes nothing to the log.
        /// </summary>
        private bool carregarGridEmpresa02()
        {
            try
            {
                this.tela.랊().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.랊().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랊()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랊().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa02 + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridEmpresa03()
        {
            try
            {
                this.tela.랮().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.랮().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랮()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랮().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa03 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfeentrada + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// Type code 1 again, on the 랲 grid. As in loader 02, a failure is shown to the user but is
        /// not logged.
        /// </summary>
        private bool carregarGridEmpresa04()
        {
            try
            {
                this.tela.랲().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.랲().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랲()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랲().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa04 + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridEmpresa05()
        {
            try
            {
                this.tela.럛().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.럛().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럛()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럛().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa05 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfecInutilizadas + Excecao.Message);

            }
            return true;
        }

        private bool carregarGridEmpresa06()
        {
            try
            {
                this.tela.럮().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.럮().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럮()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럮().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa06 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfsEletronicaTomadas + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// The first client grid loader, with type code 1. Its structure matches the company
        /// loaders, so a failure shows a message and a log entry and still returns true.
        /// </summary>
        private bool carregarGridCliente01()
        {
            try
            {
                this.tela.량().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.량().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.량()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.량().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente01 + Excecao.Message);
                럘.랹(StringsLogs.carregaCtesColicitadas + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente02()
        {
            try
            {
                this.tela.럡().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.럡().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럡()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럡().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente02 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfceinus + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente03()
        {
            try
            {
                this.tela.랚().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.랚().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랚()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랚().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente03 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfcecanceladas + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente04()
        {
            try
            {
                this.tela.럤().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 1);
                this.tela.럤().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럤()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럤().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente04 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfseletronicaTomadas + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// Uses type code 4, which getNomeTipoXML maps to StringsGeral.erroNota.
        /// getNomeTipoXMLArquivo maps the same code to StringsGeral.GridErroNotas when this grid's
        /// results are exported.
        /// </summary>
        private bool carregarGridCliente13()
        {
            try
            {
                this.tela.랢().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 4);
                this.tela.랢().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랢()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랢().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente13 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfseClientesPortaFederalResumo + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente14()
        {
            try
            {
                this.tela.랤().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 4);
                this.tela.랤().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랤()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랤().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente14 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfs + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente15()
        {
            try
            {
                this.tela.럗().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 4);
                this.tela.럗().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럗()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럗().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente15 + Excecao.Message);
                럘.랹(StringsLogs.carregaCtesClientesInutilizadas + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente16()
        {
            try
            {
                this.tela.랺().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 4);
                this.tela.랺().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랺()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랺().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente16 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfsClientesInutilizadas + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// The type code 2 loaders differ in how they handle errors. They show the fixed
        /// erroBuscarNFEENTRADA message without the exception text, log the exception, and return
        /// false. That false makes the combined result of carregarGridsEmpresa false, but every
        /// other loader still runs because &amp; does not short-circuit.
        /// </summary>
        private bool carregarGridEmpresa07()
        {
            try
            {
                this.tela.랫().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.랫().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랫()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랫().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaNfeclienteportalpridezaresumo + Excecao.Message);
                // This is the only path that returns false. A successful load falls through to
                // return true.
                return false;
            }
            return true;
        }

        private bool carregarGridEmpresa08()
        {
            try
            {
                this.tela.랹().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.랹().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랹()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랹().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaNfe + Excecao.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same type code 2 pattern as carregarGridEmpresa07, applied to the 럊 grid.
        /// </summary>
        private bool carregarGridEmpresa10()
        {
            try
            {
                this.tela.럊().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.럊().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럊()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럊().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaCteCteosclientesSAprideza + Excecao.Message);
                return false;
            }
            return true;
        }

        private bool carregarGridEmpresa11()
        {
            try
            {
                this.tela.랕().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.랕().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랕()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랕().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaCtecsPortalpridezaResumo + Excecao.Message);
                return false;
            }
            return true;
        }

        private bool carregarGridEmpresa09()
        {
            try
            {
                this.tela.렁().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.렁().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.렁()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.렁().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaCFeCCos + Excecao.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The client loaders 05 to 08 use type code 2 and share the error handling of
        /// carregarGridEmpresa07: a fixed message, a log entry, and a return of false.
        /// </summary>
        private bool carregarGridCliente05()
        {
            try
            {
                this.tela.럜().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.럜().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럜()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럜().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaCfssClientes + Excecao.Message);
                return false;
            }
            return true;
        }

        private bool carregarGridCliente06()
        {
            try
            {
                this.tela.럏().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.럏().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럏()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럏().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaNfecresumoSaida + Excecao.Message);
                return false;
            }
            return true;
        }

        private bool carregarGridCliente07()
        {
            try
            {
                this.tela.렉().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.렉().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.렉()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.렉().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaNfscomespelhoNfeSaida + Excecao.Message);
                return false;
            }
            return true;
        }

        private bool carregarGridCliente08()
        {
            try
            {
                this.tela.러().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 2);
                this.tela.러().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.러()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.러().랫(dados);
                }

            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erroBuscarNFEENTRADA);
                럘.랹(StringsLogs.carregaNfs1 + Excecao.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The type code 3 loaders go back to showing the exception text and always returning true.
        /// getNomeTipoXML maps code 3 to StringsGeral.NFS.
        /// </summary>
        private bool carregarGridEmpresa12()
        {
            try
            {
                this.tela.랍().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.랍().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랍()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랍().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa12 + Excecao.Message);
                럘.랹(StringsLogs.carregaNfeEntrada + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridEmpresa13()
        {
            try
            {
                this.tela.랩().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.랩().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랩()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랩().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa13 + Excecao.Message);
                럘.랹(StringsLogs.carregaCte + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridEmpresa14()
        {
            try
            {
                this.tela.람().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.람().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.람()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.람().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa14 + Excecao.Message);
                럘.랹(StringsLogs.carregaNcseletronicaEntrada + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridEmpresa15()
        {
            try
            {
                this.tela.렂().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.렂().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.렂()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.렂().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridEmpresa15 + Excecao.Message);
                럘.랹(StringsLogs.carregaCtesClientesBelmeLio + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// Client loader with type code 3. It shows and logs any exception and returns true.
        /// </summary>
        private bool carregarGridCliente09()
        {
            try
            {
                this.tela.렅().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.렅().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.렅()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.렅().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente09 + Excecao.Message);
                럘.랹(StringsLogs.carregaClkmnfe + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente10()
        {
            try
            {
                this.tela.럫().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.럫().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럫()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럫().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente10 + Excecao.Message);
                럘.랹(StringsLogs.carregaGridCliente10 + Excecao.Message);
            }
            return true;
        }

        private bool carregarGridCliente11()
        {
            try
            {
                this.tela.럚().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.럚().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.럚()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.럚().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_carregaGridCliente11 + Excecao.Message);
                럘.랹(StringsLogs.carregaCtesNaopertClientes + Excecao.Message);
            }
            return true;
        }

        /// <summary>
        /// The last code-3 client loader. Its error handling is the same as the other code-3
        /// loaders, using its own message and log constants.
        /// </summary>
        private bool carregarGridCliente12()
        {
            try
            {
                this.tela.랴().랫(this.cnpjEmpresa, this.dataInicial, this.dataFinal, 3);
                this.tela.랴().랫();

                using (DataTable dados = this.controlePrincipal.iControleBancoCW.executeQuery(((랊)this.tela.랴()).랫(), StringsGeral.StringTradeamento))
                {
                    this.tela.랴().랫(dados);
                }
            }
            catch (Exception Excecao)
            {
                this.exibirMensagemErro(StringsGeral.erro_buscarNota + Excecao.Message);
                럘.랹(StringsLogs.carregaNfeEntrada1 + Excecao.Message);
            }
            return true;
        }
        #endregion

        #region Métodos Overridden

        /// <summary>
        /// Connects the screen's two button events to search and close and its third to export. It
        /// also connects two key events, one to close the screen and one to move to the next field.
        /// </summary>
        protected override void carregarEventHandlers()
        {
            this.tela.럱 += new EventHandler(this.botaoPesquisar_Click);
            this.tela.럀 += new EventHandler(this.botaoFechar_Click);
            this.tela.럼 += new System.EventHandler(this.botaoExportar_Click);
            this.tela.렄 += new System.Windows.Forms.KeyEventHandler(this.teclaFechar_KeyDown);
            this.tela.랶 += new System.Windows.Forms.KeyEventHandler(this.teclaAvancar_KeyDown);
        }

        /// <summary>
        /// Any key event routed here closes the screen. Which key triggers it is decided by the
        /// screen that raises the event, not by this handler.
        /// </summary>
        private void teclaFechar_KeyDown(object sender, EventArgs e)
        {
            this.fecharTela();
        }

        /// <summary>
        /// The cast succeeds because the screen event is registered as a KeyEventHandler, so its
        /// arguments are always KeyEventArgs.
        /// </summary>
        private void teclaAvancar_KeyDown(object sender, EventArgs e)
        {
            this.avancarCampo((KeyEventArgs)e);
        }

        private void avancarCampo(KeyEventArgs e)
        {
            // Suppressing the key press stops the control from handling the original key. The tab
            // sequence sent next then moves focus to the next control in tab order.
            e.SuppressKeyPress = true;
            SendKeys.Send(StringsGeral.tab);
        }

        private void botaoPesquisar_Click(object sender, EventArgs e)
        {
            this.pesquisar();
        }

        private void botaoFechar_Click(object sender, EventArgs e)
        {
            this.fecharTela();
        }

        /// <summary>
        /// Asks the screen which grid to export and which columns it shows. If that grid has no
        /// table or no rows, a warning is shown and nothing is saved. Otherwise a save dialog opens
        /// with a generated file name and the remembered folder. After OK, the table is written
        /// together with the key/value header from gerarInfoExportar.
        /// </summary>
        private void botaoExportar_Click(object sender, EventArgs e)
        {
            // The original cursor is captured before the try block, so it can be restored in the
            // catch block if writing fails midway.
            var cursorOriginal = this.tela.Cursor;
            try
            {
                List<String> colunas;
                // Returns the grid and, through the out parameter, the list of column names.
                // gerarNomeExportar and gerarInfoExportar both use that list.
                var gridResumo = this.tela.랫(out colunas);

                // All three checks guard the same condition: a missing grid, a missing table, or
                // zero rows all lead to the same warning.
                if (gridResumo == null || gridResumo.랹() == null || gridResumo.랹().Rows.Count == 0)
                {
                    exibirMensagemAviso(StringsGeral.nenhumanotaencontrada);
                    return;
                }

                using (var fileDialog = new SaveFileDialog())
                {
                    fileDialog.Title = StringsGeral.localizarONomedoArquivo;
                    fileDialog.Filter = StringsGeral.xlsxArquivosExcelxlsxXlsx;
                    fileDialog.DefaultExt = StringsGeral.xlsx;
                    fileDialog.AddExtension = true;
                    fileDialog.OverwritePrompt = true;
                    fileDialog.FileName = this.gerarNomeExportar(gridResumo, colunas);
                    fileDialog.InitialDirectory = this.getDiretorioPadrao();

                    // Cancelling the dialog leaves the folder memory, the cursor and the file
                    // system unchanged.
                    if (fileDialog.ShowDialog(this.tela) == DialogResult.OK)
                    {
                        // The folder is remembered before writing, so it is kept even if the write
                        // then throws.
                        ultimoDiretorioExportacao = Path.GetDirectoryName(fileDialog.FileName);

                        this.tela.Cursor = Cursors.WaitCursor;

                        // The file name, the grid's table and the metadata pairs are passed in
                        // that order. Any exception thrown here is caught below.
                        global::랫.러.랫(fileDialog.FileName, gridResumo.랹(), this.gerarInfoExportar(gridResumo, colunas));

                        this.tela.Cursor = cursorOriginal;

                        exibirMensagemInformacao(StringsGeral.ExportacaoparaExcel + Environment.NewLine + fileDialog.FileName, StringsGeral.arquivoExportado);
                    }
                }
            }
            catch (Exception excecao)
            {
                // Restoring the cursor here keeps the wait cursor from staying on after a failed
                // write.
                this.tela.Cursor = cursorOriginal;
                exibirMensagemErro(StringsGeral.ErroAoExportarParaExcel + excecao.Message);
                럘.랹(StringsLogs.AoExportarParaExcel + excecao.Message);
            }
        }

        /// <summary>
        /// Returns the last export folder only if it is non-empty and still exists on disk. A
        /// folder deleted since the last export falls back to the user's Personal special folder.
        /// </summary>
        private string getDiretorioPadrao()
        {
            if (!String.IsNullOrEmpty(ultimoDiretorioExportacao) && Directory.Exists(ultimoDiretorioExportacao))
            {
                return ultimoDiretorioExportacao;
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Builds the file name from a list of parts joined with StringsGeral.cifrao. The first
        /// part is the file label for the grid's type code. Then come the trimmed column names,
        /// except the first. The last part is the start and end dates, each formatted with
        /// fmtAAAAMMdd and also separated by cifrao. For columns ["A", " B ", "C"] and type code 1,
        /// the parts are notasEntrada, "B", "C" and the date pair. Characters not allowed in file
        /// names are then removed.
        /// </summary>
        private String gerarNomeExportar(랊 gridResumo, List<String> colunas)
        {
            List<String> nomes = new List<String>();

            nomes.Add(this.getNomeTipoXMLArquivo(gridResumo.럊()));
            // Skip(1) drops the first column name from the file name. gerarInfoExportar still
            // lists every column.
            nomes.AddRange(colunas.Skip(1).Select(x => x.Trim()));
            nomes.Add(gridResumo.랕().ToString(StringsGeral.fmtAAAAMMdd) + StringsGeral.cifrao + gridResumo.렁().ToString(StringsGeral.fmtAAAAMMdd));

            String retorno = String.Join(StringsGeral.cifrao, nomes);

            // Each invalid character is removed, not replaced. So a column name such as "A/B"
            // contributes "AB" to the file name.
            foreach (char caractere in Path.GetInvalidFileNameChars())
            {
                retorno = retorno.Replace(caractere.ToString(), StringsGeral.StringVazia);
            }

            return retorno;
        }

        /// <summary>
        /// Builds the ordered header pairs that are written with the exported table. They hold a
        /// fixed download-type value, the company code and name joined with a hyphen, and the CNPJ
        /// text from the filter controls. They also hold the type name, all the column names joined
        /// with commas, the date range and the current timestamp. The dates use InvariantCulture so
        /// their output does not depend on the user's regional settings.
        /// </summary>
        private List<KeyValuePair<String, String>> gerarInfoExportar(랊 gridResumo, List<String> colunas)
        {
            럑 filtro = this.tela.럔();

            return new List<KeyValuePair<String, String>>()
            {
                new KeyValuePair<String, String>(StringsGeral.exportar_tipoDownload, StringsGeral.exportar_nenhum),
                new KeyValuePair<String, String>(StringsGeral.empresa, filtro.랹().Text + StringsGeral.hifen + filtro.럊().Text),
                new KeyValuePair<String, String>(StringsGeral.cnpj, filtro.랕().Text),
                new KeyValuePair<String, String>(StringsGeral.exportar_tipoXML, this.getNomeTipoXML(gridResumo.럊())),
                new KeyValuePair<String, String>(StringsGeral.exportar_colunas, String.Join(StringsGeral.virgula, colunas.Select(x => x.Trim()))),
                new KeyValuePair<String, String>(StringsGeral.exportar_intervalo, gridResumo.랕().ToString(StringsGeral.fmtddMMyyyy, System.Globalization.CultureInfo.InvariantCulture) + StringsGeral.exportar_ate + gridResumo.렁().ToString(StringsGeral.fmtddMMyyyy, System.Globalization.CultureInfo.InvariantCulture)),
                new KeyValuePair<String, String>(StringsGeral.exportar_dataArquivo, DateTime.Now.ToString(StringsGeral.fmtAAAAMMddHHmmss, System.Globalization.CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Maps a type code to the label used in the export header. Codes 1 to 4 map to NFe, CTe,
        /// NFS and erroNota. Any other value gives an empty string, so an unknown code leaves that
        /// header value blank.
        /// </summary>
        private String getNomeTipoXML(int codiXmlCapa)
        {
            switch (codiXmlCapa)
            {
                /* Nota Fiscal */
                case 1:
                    return StringsGeral.NFe;

                /* Conhecimeto */
                case 2:
                    return StringsGeral.CTe;

                /* NFSe */
                case 3:
                    return StringsGeral.NFS;

                case 4:
                    return StringsGeral.erroNota;

                default:
                    return StringsGeral.StringVazia;
            }
        }

        /// <summary>
        /// Maps the same codes to the file name prefix used by gerarNomeExportar. Any unlisted code
        /// falls back to StringsGeral.nomeArquivoSemTipo, so the file name always has a first part.
        /// </summary>
        private string getNomeTipoXMLArquivo(Int32 codiTipo)
        {
            switch (codiTipo)
            {
                case 1:
                    return StringsGeral.notasEntrada;

                case 2:
                    return StringsGeral.notasInutilizadas;

                case 3:
                    return StringsGeral.nfsEletronicaTomadas;

                case 4:
                    return StringsGeral.GridErroNotas;

                default:
                    return StringsGeral.nomeArquivoSemTipo;
            }
        }
        #endregion

        #region Métodos Chamados por Eventos

        /// <summary>
        /// Refreshes the grids only when carregarFiltros reports a non-empty CNPJ and the start
        /// date is not after the end date. The comparison uses the full DateTime values, so the
        /// time of day counts. For example, a start on the 10th and an end on the 5th shows the
        /// warning, and the grids keep their previous contents.
        /// </summary>
        private void pesquisar()
        {
            if (this.carregarFiltros())
            {
                // Valida data inicial < data final
                if (dataInicial > dataFinal)
                {
                    this.exibirMensagemAviso(StringsPesquisa.data_menor_que_menor_que_data);
                    // Focus goes to the same control that dataFinal was read from, so the user can
                    // correct that date.
                    this.tela.랔().랕().Focus();
                    return;
                }

                this.atualizarGrids();
            }
        }
        /// <summary>
        /// Works out which document types are enabled and passes them to the screen as seven
        /// booleans. In company mode they come from the row returned by querying with the company
        /// code. In importer mode they come from the importer record's string fields, converted by
        /// converteStringParaBoolean. Every flag starts as false and ativo starts as true.
        /// </summary>
        private void carregarTiposXML()
        {
            long opcao;

            bool xmlTipo_notaFiscalEntrada = false;
            bool xmlTipo_notaFiscalSaida = false;
            bool xmlTipo_conhecimentoEntrada = false;
            bool xmlTipo_conhecimentoSaida = false;
            bool xmlTipo_notaFiscalServicoSaida = false;
            bool xmlTipo_notaFiscalServicoServico = false;

            bool xmlTipo_notaFiscalServicoEntrada = false;
            bool pagamentoGratuito = false;
            // Starts as true so that, when no table comes back, the free-payment branch would not
            // turn the types off. That branch cannot be reached without a table, however.
            bool ativo = true;

            if (global::랫.랫.ah)
            {
                try
                {
                    // The query text is the consultagedocu prefix with codiEmp appended. Only the
                    // first row is read below, so an empty table makes Rows[0] throw, and the
                    // catch leaves every flag false.
                    using (DataTable dados = controlePrincipal.iControleBancoCW.executeQuery(StringsGeral.consultagedocu + dadosEmpresa.codiEmp.ToString(), StringsSelect.querybuscagedocu))
                    {
                        if (dados != null)
                        {
                            // Equals compares the boxed cell value with the constant. The cell
                            // must therefore hold a value of the same type and content for the
                            // free-payment path to be taken.
                            pagamentoGratuito = dados.Rows[0][4].Equals(StringsGeral.EMPRESA_PAGAMENTO_LIBERADO);

                            // Column 5 gives the activity option: only 1 or 2 count as active. For
                            // example, if the payment constant matches and column 5 holds 3, then
                            // ativo is false. In that case only the two nota fiscal flags end up
                            // true.
                            opcao = Convert.ToInt32(dados.Rows[0][5]);
                            ativo = opcao == 1 || opcao == 2;
                        }

                        // On the free-payment path, the entry and exit nota fiscal types are
                        // always enabled. The other five types follow ativo.
                        if (pagamentoGratuito)
                        {
                            xmlTipo_notaFiscalEntrada = true;
                            xmlTipo_notaFiscalSaida = true;
                            xmlTipo_conhecimentoEntrada = ativo;
                            xmlTipo_conhecimentoSaida = ativo;
                            xmlTipo_notaFiscalServicoSaida = ativo;
                            xmlTipo_notaFiscalServicoServico = ativo;
                            xmlTipo_notaFiscalServicoEntrada = ativo;
                        }
                        else
                        {
                            // Otherwise each type is read from its own column: 0 to 3 for the
                            // first four types and 6 to 8 for the three service types. A column
                            // enables its type only when it equals StringsGeral.S.
                            if (dados != null)
                            {
                                xmlTipo_notaFiscalEntrada = dados.Rows[0][0].Equals(StringsGeral.S);
                                xmlTipo_notaFiscalSaida = dados.Rows[0][1].Equals(StringsGeral.S);
                                xmlTipo_conhecimentoEntrada = dados.Rows[0][2].Equals(StringsGeral.S);
                                xmlTipo_conhecimentoSaida = dados.Rows[0][3].Equals(StringsGeral.S);
                                xmlTipo_notaFiscalServicoEntrada = dados.Rows[0][6].Equals(StringsGeral.S);
                                xmlTipo_notaFiscalServicoServico = dados.Rows[0][7].Equals(StringsGeral.S);
                                xmlTipo_notaFiscalServicoSaida = dados.Rows[0][8].Equals(StringsGeral.S);
                            }
                        }
                    }

                }
                catch (Exception erro)
                {
                    // Failures are logged twice, through 랍.랹 and through 럘.랹. No message is shown
                    // to the user, and the flags keep whatever values they had when the exception
                    // was thrown.
                    global::랫.랍.랹(StringsLogs.consultagedocu + erro.Message);
                    럘.랹(StringsLogs.erro + erro.Message);
                }
            }
            else
            {
                xmlTipo_notaFiscalEntrada = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarNotasViaWebServiceEntrada);
                xmlTipo_conhecimentoEntrada = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarCTeViaWebServiceEntrada);
                xmlTipo_notaFiscalSaida = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarNotasViaWebServiceSaida);
                xmlTipo_conhecimentoSaida = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarCTeViaWebServiceSaida);
                xmlTipo_notaFiscalServicoSaida = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarNFCeViaWebServiceSaida);
                xmlTipo_notaFiscalServicoEntrada = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarNFSeViaWebServiceEntrada);
                xmlTipo_notaFiscalServicoServico = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(dadosImportador.importarNFSeViaWebServiceServico);
            }

            // The arguments are positional. The order here is service exit, then service entry,
            // then service-service, which differs from the order the locals are declared in.
            // Reordering these arguments would swap which types the screen enables.
            tela.랹(xmlTipo_notaFiscalEntrada,
                     xmlTipo_notaFiscalSaida,
                     xmlTipo_conhecimentoEntrada,
                     xmlTipo_conhecimentoSaida,
                     xmlTipo_notaFiscalServicoSaida,
                     xmlTipo_notaFiscalServicoEntrada,

                     xmlTipo_notaFiscalServicoServico);
        }

        #endregion       
    }
}
