/*
 * Loads one company's document history into a history form as a set of grids, each filled by its
 * own database query. The constructor stores the application controller, creates the form and
 * loads the company record. It reads an office record or a client record, depending on the global
 * office flag. When the base class asks for the data, the controller does four steps in order: it
 * enables the tabs the company is configured for, fills the header, reads the CNPJ and date range
 * from the form into fields, then reloads every grid. The List button, the Enter and Esc keys and
 * the Close button are wired to reload with a new range, move focus or close.
 */
using ComunicadorWeb.ComunicadorWeb;
using ComunicadorWeb.Controles;
using ComunicadorWeb.Controles.Busca;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ComunicadorWeb.WebServiceFederal.Escritorio
{
    /// <summary>
    /// Screen controller built on ControleTelaBusca. It supplies the form, the controller and the
    /// data loading through the overrides, and keeps the company data and current filter in fields
    /// shared by every grid loader.
    /// </summary>
    public class ControleTelaBuscaEscritorioHistorico : ControleTelaBusca
    {
        /// <summary>
        /// Application controller whose iControleBancoCW runs every query in this class. It must be
        /// set before any other step, so the constructor assigns it first.
        /// </summary>
        private ControleAplicacao iControleAplicacao;
        /// <summary>
        /// CNPJ used as the first SQL argument of every grid. It is copied from whichever company
        /// record is active each time setFiltrosJanela runs.
        /// </summary>
        private string isCNPJEmpresa;
        /// <summary>
        /// Start and end of the history period, read from the form's date filter by
        /// setFiltrosJanela and passed to every grid query.
        /// </summary>
        private DateTime idtPeriodoInicial;
        private DateTime idtPeriodoFinal;

        // Formulário controlado
        private FormHistorico iFormHistorico;

        /// <summary>
        /// Company record used in office mode. It stays null in client mode.
        /// </summary>
        private ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre iDadosEmpresaCorrente;
        /// <summary>
        /// Company record used in client mode, looked up by its sequencial. It stays null in office
        /// mode.
        /// </summary>
        private ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente ioDadosEmpresaCorrenteCliente;

        #region Construtores

        /// <summary>
        /// aiEmpresaConsultar is a codi_emp in office mode and a sequencial in client mode. Each
        /// grid and the header read the record it loads.
        /// </summary>
        public ControleTelaBuscaEscritorioHistorico(ControleAplicacao aControleAplicacao, int aiEmpresaConsultar)
        {            
            // This has to run first, because carregarDadosControle queries through
            // iControleAplicacao.
            definirControleAplicacao(aControleAplicacao);
            inicializarFormControlado();
            // The form is created before the company is loaded. A load error here only shows a
            // message and leaves the record field unset.
            carregarDadosControle(aiEmpresaConsultar);
            
            
        }

        /// <summary>
        /// Creates the form once per controller. All grid, filter and header accessors below act on
        /// this single instance.
        /// </summary>
        private void inicializarFormControlado()
        {
            iFormHistorico = new FormHistorico();
        }

        private void definirControleAplicacao(ControleAplicacao aControleAplicacao)
        {
            iControleAplicacao = aControleAplicacao;
        }

        /// <summary>
        /// Only the company record is loaded at construction. The grids wait until carregarDados so
        /// that the form's date filter can be read first.
        /// </summary>
        private void carregarDadosControle(int aiEmpresaConsultar)
        {
            carregarClasseEmpresaCorrente(aiEmpresaConsultar);
        }
        #endregion

        /// <summary>
        /// Hands the managed form to the base class, which owns showing it.
        /// </summary>
        protected override Form getFormControlado()
        {
            return iFormHistorico;
        }

        /// <summary>
        /// The order matters. habilitaGuias and the header need the company record from the
        /// constructor, and setFiltrosJanela must fill the CNPJ and dates before carregarGuias uses
        /// them. The result of setFiltrosJanela is not checked here, so the grids load even when
        /// the CNPJ is empty.
        /// </summary>
        protected override bool carregarDados()
        {            
            // In office mode this queries the importer settings for the company. In client mode it
            // reads flags from the client record.
            habilitaGuias();        
            carregarDadosCabecalhoJanela();

            // Reads the date pickers and picks the CNPJ from the record that matches the current
            // mode.
            setFiltrosJanela();

            //Altera os nomes das abas
            iFormHistorico.ajustaTextoTabsEscritorioCliente(Servico.DadosAplicacao.ibEscritorio);

            carregarGuias();
            return true;
        }

        /// <summary>
        /// Gives the base class the controller passed to the constructor.
        /// </summary>
        protected override ControleAplicacao getControleAplicacao()
        {
            return iControleAplicacao;
        }
        
        /// <summary>
        /// Fills all NF-e and CT-e entry grids. The non-short-circuit &amp; makes every loader run
        /// even after one returns false, so one failed grid does not leave the rest empty. The
        /// result is true only if every loader returned true.
        /// </summary>
        private bool carregarGuiaEntradas()
        {
            // Only the CT-e loaders can return false. The NF-e loaders report true even after an
            // error.
            bool result = (carregarGuiaNFeEntradaBaixada() &
                            carregarGuiaNFeEntradaCancelada() &
                            carregarGuiaNFeEntradaAguardandoDownload() &
                            carregarGuiaNFeEntradaNaoBaixada() &
                            carregarGuiaNFeEntradaEnviada() &
                            carregarGuiaNFeEntradaNaoEnviada() &
                            carregarGuiaCTeEntradaBaixado() &
                            carregarGuiaCTeEntradaCancelado() &
                            carregarGuiaCTeEntradaNaoBaixado() &
                            carregarGuiaCTeEntradaEnviado() &
                            carregarGuiaCTeEntradaNaoEnviado());
            return result;
        }

        /// <summary>
        /// Same pattern as the entries, for the NF-e and CT-e outgoing grids. There is no
        /// waiting-for-download or not-downloaded grid on this side.
        /// </summary>
        private bool carregarGuiaSaidas()
        {
            bool result = (carregarGuiaNFeSaidaBaixada() &
                            carregarGuiaNFeSaidaCancelada() &
                            carregarGuiaNFeSaidaEnviada() &
                            carregarGuiaNFeSaidaNaoEnviada() &
                            carregarGuiaCTeSaidaBaixado() &
                            carregarGuiaCTeSaidaCancelado() &
                            carregarGuiaCTeSaidaEnviado() &
                            carregarGuiaCTeSaidaNaoEnviado());

            return result;
        }


        /// <summary>
        /// Looks up the company for the active mode and fills only the matching field. On an
        /// exception it shows and logs the error and returns false, leaving the field as it was.
        /// </summary>
        private bool carregarClasseEmpresaCorrente(int aiCodigoEmpresa)
        {
            
            try
            {
                // Office mode reads the company table by codi_emp. Client mode reads the importer
                // client table by sequencial.
                if (Servico.DadosAplicacao.ibEscritorio)
                {
                    // The code is turned into text and appended to a where clause. For example, 15
                    // gives "where codi_emp = 15".
                    iDadosEmpresaCorrente = iControleAplicacao.iControleBancoCW.getDadosGEEmpre("where codi_emp = " + Convert.ToString(aiCodigoEmpresa));
                    // When no row is found, an empty record replaces null, so the field access in
                    // setFiltrosJanela and the header checks does not fail on a null reference.
                    if (iDadosEmpresaCorrente == null)
                    {
                        iDadosEmpresaCorrente = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre();
                    }
                }
                else
                {
                    // Client lookup. The same integer is treated as the sequencial key, for
                    // example 7 gives "where sequencial = 7".
                    ioDadosEmpresaCorrenteCliente = iControleAplicacao.iControleBancoCW.getDadosEFImportadorXMLBelmeLioCliente
                        ("where sequencial = " + Convert.ToString(aiCodigoEmpresa));
                    if (ioDadosEmpresaCorrenteCliente == null)
                    {
                        ioDadosEmpresaCorrenteCliente = new ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // The error is both shown to the user and written to the exception log with the
                // method name.
                exibirMensagemErro("Ocorreu um erro ao carregar os dados da empresa atual. Erro: " + e.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarClasseEmpresaCorrente(): " + e.Message);
            }



            // Reached only after the catch. The success path returns true inside the try.
            return false;
        }

        // Método responsável por obter os parâmetros desejados e exibi-los no
        // cabeçalho da janela
        private bool carregarDadosCabecalhoJanela()
        {
            // Holds the masked CNPJ or CPF for display. It stays empty when the record fails the
            // checks below, and in that case the header is not touched.
            string lsCnpjemp = "";
            // The header is filled from whichever record the constructor loaded for the current
            // mode.
            if (Servico.DadosAplicacao.ibEscritorio)
            {
                if (iDadosEmpresaCorrente != null)
                {
                    // Office record: the document number and name must be present and the code
                    // non-zero. An empty placeholder record from a failed lookup normally fails
                    // this check, which leaves the header as the form built it.
                    if (iDadosEmpresaCorrente.cgceEmp != null && iDadosEmpresaCorrente.codiEmp != 0 && iDadosEmpresaCorrente.razaoEmp != null)
                    {

                        // The mask is chosen from the document number together with its
                        // inscription type, tinsEmp.
                        lsCnpjemp = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(iDadosEmpresaCorrente.cgceEmp, iDadosEmpresaCorrente.tinsEmp);

                        iFormHistorico.getHistoricoDadosEmpresa().definirValores(Convert.ToString(iDadosEmpresaCorrente.codiEmp), iDadosEmpresaCorrente.razaoEmp, lsCnpjemp);
                        return true;
                    }
                }
            }
            else
            {
                if (ioDadosEmpresaCorrenteCliente != null)
                {
                    // Client record: the header is filled only when both the CNPJ and the
                    // certificate field are non-null, although the certificate itself is not
                    // shown.
                    if (ioDadosEmpresaCorrenteCliente.cnpj != null && ioDadosEmpresaCorrenteCliente.certificadoDigital != null)
                    {

                        lsCnpjemp = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(ioDadosEmpresaCorrenteCliente.cnpj, ioDadosEmpresaCorrenteCliente.tinsEmp);

                        // In client mode the code shown in the header is the record's sequencial.
                        iFormHistorico.getHistoricoDadosEmpresa().definirValores(Convert.ToString(ioDadosEmpresaCorrenteCliente.sequencial), 
                                                                ioDadosEmpresaCorrenteCliente.nomeEmpresa, lsCnpjemp);
                        return true;
                    }
                }
            }
            // Returned when either mode's checks fail. The caller ignores this result.
            return false;
        }

        /// <summary>
        /// Runs the entry grids, then the outgoing grids. The boolean results from both are
        /// discarded.
        /// </summary>
        private void carregarGuias()
        {
            carregarGuiaEntradas();
            carregarGuiaSaidas();
        }

        // Método responsável por definir os filtros da janela
        private bool setFiltrosJanela()
        {

            // The dates are read into fields before the CNPJ check, so they update even when the
            // method then returns false.
            idtPeriodoInicial = iFormHistorico.getHistoricoFiltroData().getDataInicial().Value;
            idtPeriodoFinal = iFormHistorico.getHistoricoFiltroData().getDataFinal().Value;
            
            // Reading the field here assumes the constructor loaded the record for the current
            // mode. In office mode that is iDadosEmpresaCorrente, in client mode
            // ioDadosEmpresaCorrenteCliente.
            if (Servico.DadosAplicacao.ibEscritorio)
            {
                isCNPJEmpresa = iDadosEmpresaCorrente.cgceEmp;
            }
            else
            {
                isCNPJEmpresa = ioDadosEmpresaCorrenteCliente.cnpj;
            }
            
            // A null or empty CNPJ returns false. listar then skips reloading, but carregarDados
            // does not check this result.
            if (String.IsNullOrEmpty(isCNPJEmpresa))
            {
                return false;
            }

            return true;
        }

        #region Guia Entradas

        /// <summary>
        /// Each grid loader follows the same three steps in this order: set the arguments (CNPJ,
        /// period and a type code), build the SQL, run it and bind the result. The NF-e grids pass
        /// 1 as the last argument and the CT-e grids pass 2.
        /// </summary>
        private bool carregarGuiaNFeEntradaBaixada()
        {
            try
            {
                // The arguments must be set before prepararSQL, since the SQL is built from them.
                iFormHistorico.getDataGridEntradasNFesBaixadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesBaixadas().prepararSQL();
                // The second argument names the table or query context for executeQuery. All the
                // history grids use the same value.
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesBaixadas().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    // Binds the query result to the grid. The DataTable is disposed when the using
                    // block ends.
                    iFormHistorico.getDataGridEntradasNFesBaixadas().definirDataSource(data);                   
                }

            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es baixadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeEntradaBaixada(): " + lException.Message);
            }

            // Returns true even after an exception. The error has already been shown to the user
            // and logged.
            return true;
        }

        /// <summary>
        /// Canceled NF-e entries. On failure the message is shown but not logged, and the method
        /// still returns true.
        /// </summary>
        private bool carregarGuiaNFeEntradaCancelada()
        {
            try
            {
                iFormHistorico.getDataGridEntradasNFesCanceladas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesCanceladas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesCanceladas().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridEntradasNFesCanceladas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                // This catch shows the error without writing to the exception log.
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es canceladas. Erro: " + lException.Message);

            }

            return true;
        }

        /// <summary>
        /// Entries still waiting for download. The grid is set up, built, run and bound the same
        /// way as the other entry loaders.
        /// </summary>
        private bool carregarGuiaNFeEntradaAguardandoDownload()
        {
            try
            {
                iFormHistorico.getDataGridEntradasNFesAguardandoDownload().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesAguardandoDownload().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesAguardandoDownload().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridEntradasNFesAguardandoDownload().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es aguardando download. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeEntradaAguardandoDownload(): " + lException.Message);
            }

            return true;
        }

        /// <summary>
        /// NF-e entries that will not be downloaded. Errors are shown but not logged, and the
        /// method returns true either way.
        /// </summary>
        private bool carregarGuiaNFeEntradaNaoBaixada()
        {
            try
            {
                iFormHistorico.getDataGridEntradasNFesNaoSeraoBaixadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesNaoSeraoBaixadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesNaoSeraoBaixadas().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridEntradasNFesNaoSeraoBaixadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es que não serão baixadas. Erro: " + lException.Message);
            }

            return true;
        }

        /// <summary>
        /// NF-e entries already sent. Errors are shown and logged, and the method still returns
        /// true.
        /// </summary>
        private bool carregarGuiaNFeEntradaEnviada()
        {
            try
            {
                iFormHistorico.getDataGridEntradasNFesEnviadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesEnviadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesEnviadas().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridEntradasNFesEnviadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es enviadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeEntradaEnviada(): " + lException.Message);
            }

            return true;
        }

        /// <summary>
        /// NF-e entries not yet sent. Same steps and error handling as the sent grid.
        /// </summary>
        private bool carregarGuiaNFeEntradaNaoEnviada()
        {          
            try
            {
                iFormHistorico.getDataGridEntradasNFesNaoEnviadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridEntradasNFesNaoEnviadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridEntradasNFesNaoEnviadas().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridEntradasNFesNaoEnviadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das entradas de NF-es não enviadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeEntradaNaoEnviada(): " + lException.Message);
            }

            return true;
        }
        #endregion
        
        #region Guia Saídas

        /// <summary>
        /// Outgoing NF-e grids. They use the same CNPJ, period and type code 1 as the entry grids,
        /// but are read through the Saidas accessors.
        /// </summary>
        private bool carregarGuiaNFeSaidaBaixada()
        {
            try
            {
                iFormHistorico.getDataGridSaidasNFesBaixadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridSaidasNFesBaixadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridSaidasNFesBaixadas().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridSaidasNFesBaixadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das saídas de NF-es baixadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeSaidaBaixada(): " + lException.Message);
            }
            
            return true;
        }

        /// <summary>
        /// Canceled outgoing NF-e. Errors are shown and logged, and the method returns true.
        /// </summary>
        private bool carregarGuiaNFeSaidaCancelada()
        {
            try
            {
                iFormHistorico.getDataGridSaidasNFesCanceladas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridSaidasNFesCanceladas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridSaidasNFesCanceladas().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridSaidasNFesCanceladas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das saídas de NF-es canceladas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeSaidaCancelada(): " + lException.Message);
            }
            
            return true;
        }

        /// <summary>
        /// Outgoing NF-e already sent. Loaded the same way as the other NF-e grids.
        /// </summary>
        private bool carregarGuiaNFeSaidaEnviada()
        {
            try
            {
                iFormHistorico.getDataGridSaidasNFesEnviadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridSaidasNFesEnviadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridSaidasNFesEnviadas().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridSaidasNFesEnviadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das saídas de NF-es enviadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeSaidaEnviada(): " + lException.Message);
            }

            return true;
        }

        /// <summary>
        /// Outgoing NF-e not yet sent. The last of the four NF-e outgoing grids.
        /// </summary>
        private bool carregarGuiaNFeSaidaNaoEnviada()
        {          
            try
            {
                iFormHistorico.getDataGridSaidasNFesNaoEnviadas().definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 1);
                iFormHistorico.getDataGridSaidasNFesNaoEnviadas().prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.getDataGridSaidasNFesNaoEnviadas().
                    getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.getDataGridSaidasNFesNaoEnviadas().definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico das saídas de NF-es não enviadas. Erro: " + lException.Message);
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaNFeSaidaNaoEnviada(): " + lException.Message);
            }
            
            return true;
        }
        #endregion

        #region Guia CTE Entrada
        /// <summary>
        /// CT-e grids are public members of the form rather than accessor methods. They receive
        /// type code 2, and unlike the NF-e loaders they return false when the query fails.
        /// </summary>
        private bool carregarGuiaCTeEntradaBaixado()
        {

            try
            {
                // Uses the same shared CNPJ and period fields as the NF-e grids, so a change made
                // by setFiltrosJanela applies to all of them.
                iFormHistorico.cteEntradaBaixado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteEntradaBaixado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteEntradaBaixado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteEntradaBaixado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                // The user sees a fixed message without the exception text. The text goes only to
                // the log.
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeEntradaBaixado(): " + lException.Message);
                // A false result here makes carregarGuiaEntradas return false, but the remaining
                // loaders still run because the combination uses &.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Canceled CT-e entries. Same steps as carregarGuiaCTeEntradaBaixado.
        /// </summary>
        private bool carregarGuiaCTeEntradaCancelado()
        {
            try
            {
                iFormHistorico.cteEntradaCancelado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteEntradaCancelado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteEntradaCancelado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteEntradaCancelado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeEntradaCancelado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CT-e entries already sent. Returns false on error.
        /// </summary>
        private bool carregarGuiaCTeEntradaEnviado()
        {
            try
            {
                iFormHistorico.cteEntradaEnviado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteEntradaEnviado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteEntradaEnviado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteEntradaEnviado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeEntradaEnviado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CT-e entries not yet sent. Returns false on error.
        /// </summary>
        private bool carregarGuiaCTeEntradaNaoEnviado()
        {
            try
            {
                iFormHistorico.cteEntradaNaoEnviado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteEntradaNaoEnviado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteEntradaNaoEnviado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteEntradaNaoEnviado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeEntradaNaoEnviado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CT-e entries not downloaded. carregarGuiaEntradas calls it before the sent and not-sent
        /// CT-e loaders, even though it is declared last here.
        /// </summary>
        private bool carregarGuiaCTeEntradaNaoBaixado()
        {
            try
            {
                iFormHistorico.cteEntradaNaoBaixado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteEntradaNaoBaixado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteEntradaNaoBaixado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteEntradaNaoBaixado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeEntradaNaoBaixado(): " + lException.Message);
                return false;
            }

            return true;
        }
        #endregion

        #region Guia CTE Saídas

        /// <summary>
        /// Outgoing CT-e grids. They use the same type code 2, return false on error and log the
        /// exception text.
        /// </summary>
        private bool carregarGuiaCTeSaidaBaixado()
        {

            try
            {
                iFormHistorico.cteSaidaBaixado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteSaidaBaixado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteSaidaBaixado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteSaidaBaixado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                // The message shown to the user is the same fixed text the CT-e entry loaders use.
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeSaidaBaixado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Canceled outgoing CT-e. Same steps as the other CT-e loaders.
        /// </summary>
        private bool carregarGuiaCTeSaidaCancelado()
        {
            try
            {
                iFormHistorico.cteSaidaCancelado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteSaidaCancelado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteSaidaCancelado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteSaidaCancelado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeSaidaCancelado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Outgoing CT-e already sent. Returns false on error.
        /// </summary>
        private bool carregarGuiaCTeSaidaEnviado()
        {
            try
            {
                iFormHistorico.cteSaidaEnviado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteSaidaEnviado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteSaidaEnviado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteSaidaEnviado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeSaidaEnviado(): " + lException.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Outgoing CT-e not yet sent. The last grid that carregarGuiaSaidas loads.
        /// </summary>
        private bool carregarGuiaCTeSaidaNaoEnviado()
        {
            try
            {
                iFormHistorico.cteSaidaNaoEnviado.definirArgumentosSQL(isCNPJEmpresa, idtPeriodoInicial, idtPeriodoFinal, 2);
                iFormHistorico.cteSaidaNaoEnviado.prepararSQL();
                using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistorico.cteSaidaNaoEnviado.getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    iFormHistorico.cteSaidaNaoEnviado.definirDataSource(data);
                }
            }
            catch (Exception lException)
            {
                exibirMensagemErro("Erro ao carregar o histórico da guia de CT-e de Entradas.");
                ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método carregarGuiaCTeSaidaNaoEnviado(): " + lException.Message);
                return false;
            }

            return true;
        }
        #endregion
        /// <summary>
        /// Subscribes to the form's four events. Each call adds another handler, so handlers would
        /// be added twice if this ran more than once on the same form.
        /// </summary>
        protected override void carregarEventHandlers()
        {
            // List reloads every grid with the current filter. Close shuts the screen.
            iFormHistorico.clicouBotaoListar += new EventHandler(onClicouBotaoListar);
            iFormHistorico.clicouBotaoFechar += new EventHandler(onClicouBotaoFechar);
            // The key events use KeyEventHandler, which is why onTeclouEnterTela can safely cast
            // its EventArgs to KeyEventArgs.
            iFormHistorico.teclouEsc += new KeyEventHandler(onTeclouEscTela);
            iFormHistorico.teclouEnter += new KeyEventHandler(onTeclouEnterTela);
        }

        /// <summary>
        /// Esc closes the screen the same way the Close button does.
        /// </summary>
        private void onTeclouEscTela(object sender, EventArgs e)
        {
            fecharTela();
        }

        /// <summary>
        /// Enter is turned into a Tab so focus moves to the next field.
        /// </summary>
        private void onTeclouEnterTela(object sender, EventArgs e)
        {
            of_simula_tab((KeyEventArgs)e);
        }

        /// <summary>
        /// Marking the key press as suppressed stops the Enter from reaching the focused control.
        /// The queued Tab then moves focus as if the user had pressed Tab.
        /// </summary>
        private void of_simula_tab(KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Reloads the history with whatever range and company are currently in the form.
        /// </summary>
        private void onClicouBotaoListar(object sender, EventArgs e)
        {
            listar();
        }

        /// <summary>
        /// Closes the screen through the base class.
        /// </summary>
        private void onClicouBotaoFechar(object sender, EventArgs e)
        {
            fecharTela();
        }

        /// <summary>
        /// Re-reads the filter, checks the range and reloads all grids only when both checks pass.
        /// </summary>
        private void listar()
        {
            // An empty CNPJ makes setFiltrosJanela return false, so nothing is reloaded and no
            // message is shown.
            if (setFiltrosJanela())
            {
                // Equal dates are allowed. For example, a start of the 10th with an end of the 5th
                // stops here, while the 10th to the 10th goes through.
                if (idtPeriodoInicial > idtPeriodoFinal)
                {
                    exibirMensagemAviso("O período final não pode ser anterior ao período inicial.");
                    // Puts focus on the end date so the user can correct it straight away.
                    iFormHistorico.getHistoricoFiltroData().getDataFinal().Focus();
                    return;
                }               
                // Both checks passed, so every grid is queried again with the new CNPJ and period.
                carregarGuias();
            }
        }

        /// <summary>
        /// Works out which of the four tab groups (NF-e and CT-e, entry and outgoing) the form
        /// shows, and passes the four flags to the form at the end. Every flag starts false, so a
        /// missing row or an error leaves those tabs off.
        /// </summary>
        private void habilitaGuias()
        {
         
            bool lsNFeEntrada = false;
            bool lsNFeSaida = false;
            bool lsCTeEntrada = false;
            bool lsCTeSaida = false;
            // lVelho is true when the download location column equals "C". In that case the tab
            // flags come from the inscription type, not from the four import columns.
            bool lVelho = false;
            // lbNovo is replaced whenever a row is read. The initial true is used only if the row
            // check is skipped.
            bool lbNovo = true;
            long lsVelho;

            // Office mode reads the importer settings from the database. Client mode uses flags
            // already on the loaded client record.
            if (Servico.DadosAplicacao.ibEscritorio)
            {
                try
                {
                    // The query returns six columns in this order: four import flags (0 to 3), the
                    // download location (4) and the inscription type (5). The row is matched by
                    // the company code of the record loaded in the constructor.
                    using (DataTable data = this.iControleAplicacao.iControleBancoCW.executeQuery(@"select e.importar_notas_via_web_service_entrada, e.importar_notas_via_web_service_saida, 
                     e.importar_cte_via_web_service_entrada, e.importar_cte_via_web_service_saida, 
                     e.local_download_xml, g.tins_emp
					from bethadba.efimportador_xml_belmelio as e
               inner join bethadba.geempre as g on(g.codi_emp = e.codi_emp)
				   where e.codi_emp = " + iDadosEmpresaCorrente.codiEmp, "EFIMPORTADOR_XML_BELMELIO"))
                    {
                        // With no table both branches below skip their reads, so all four flags
                        // stay false.
                        if (data != null)
                        {
                            // If the table has no rows, Rows[0] throws, the catch shows the error,
                            // and every flag stays false.
                            lVelho = data.Rows[0][4].Equals("C");
                            // A DBNull or non-numeric tins_emp throws here and is handled by the
                            // same catch.
                            lsVelho = Convert.ToInt32(data.Rows[0][5]);
                            // Only inscription types 1 and 2 allow the NF-e tabs in this branch.
                            // For example, tins_emp = 2 gives lbNovo = true, and 3 gives false.
                            lbNovo = lsVelho == 1 || lsVelho == 2;
                        }

                        // When the location is "C", both CT-e tabs are on and both NF-e tabs
                        // follow lbNovo. For example, "C" with tins_emp 1 enables all four tabs.
                        if (lVelho == true)
                        {
                            lsCTeEntrada = true;
                            lsCTeSaida = true;
                            lsNFeEntrada = lbNovo; ;
                            lsNFeSaida = lbNovo; ;
                        }
                        else
                        {
                            // Otherwise each tab is on only when its column equals the string "S".
                            // Any other value, including DBNull, leaves the tab off.
                            if (data != null)
                            {
                                // Column 0 sets lsCTeEntrada, column 1 lsCTeSaida, column 2
                                // lsNFeEntrada and column 3 lsNFeSaida.
                                lsCTeEntrada = data.Rows[0][0].Equals("S");
                                lsCTeSaida = data.Rows[0][1].Equals("S");
                                lsNFeEntrada = data.Rows[0][2].Equals("S");
                                lsNFeSaida = data.Rows[0][3].Equals("S");
                            }
                        }
                    }
                }
                catch (Exception lException)
                {
                    // Shown through MensagensUtils rather than exibirMensagemErro. The flags keep
                    // whatever values they had when the exception was raised.
                    MensagensUtils.exibeMensagemErro("Ocorreu um erro ao habilitar as guias do histórico. Erro: " + lException.Message);
                    ServicoComunicadorWeb.ControleLog.inserirLogException("Erro durante execução do método habilitaGuias(): " + lException.Message);
                }
            }
            else
            {
                // Client mode converts the record's import fields with converteStringParaBoolean.
                lsCTeEntrada = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(ioDadosEmpresaCorrenteCliente.importarNotasViaWebServiceEntrada);
                lsNFeEntrada = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(ioDadosEmpresaCorrenteCliente.importarCTeViaWebServiceEntrada);
                lsCTeSaida = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(ioDadosEmpresaCorrenteCliente.importarNotasViaWebServiceSaida);
                lsNFeSaida = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.converteStringParaBoolean(ioDadosEmpresaCorrenteCliente.importarCTeViaWebServiceSaida);
            }
            // The order passed is CT-e entry, CT-e outgoing, NF-e entry, NF-e outgoing, which has
            // to match the parameter order of the form's habilitaGuias.
            iFormHistorico.habilitaGuias(lsCTeEntrada, lsCTeSaida, lsNFeEntrada, lsNFeSaida);
        }
    }
}
