/*
 * Drives the error-history window. The constructor stores the application controller, creates the
 * form and loads the company record: from the GEEmpre table by codi_emp in office mode, and
 * otherwise from the client importer table by sequencial. When data is loaded, the CNPJ is taken
 * from whichever record was read and handed to both error grids. Each grid is then initialised and
 * filled from its own SQL query. The Close button and Escape close the window, and Enter is turned
 * into a Tab keystroke.
 */
using System.Data;
using System.Windows.Forms;
using ComunicadorWeb.Controles;
using ComunicadorWeb.Controles.Busca;
using Servico;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public class ControleTelaBuscaEscritorioErros : ControleTelaBusca
    {
        /// <summary>
        /// Only one of the two record fields below is filled, chosen by
        /// DadosAplicacao.ibEscritorio. setFiltrosJanela reads the same one, so the flag must not
        /// change between the two calls.
        /// </summary>
        private ControleAplicacao iControleAplicacao;
        private FormHistoricoErros iFormHistoricoErros;
        private DadosGEEmpre iDadosEmpresaCorrente;
        private ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente ioDadosEmpresaCorrenteCliente;
        private string isCNPJEmpresa;

        /// <summary>
        /// The order matters: the controller must be stored before the form is created and before
        /// the company lookup, which queries through it.
        /// </summary>
        public ControleTelaBuscaEscritorioErros(ControleAplicacao aControleAplicacao, int aiEmpresaConsultar)
        {
            this.definirControleAplicacao(aControleAplicacao);
            this.inicializarFormControlado();
            this.carregarDadosControle(aiEmpresaConsultar);
        }

        private void inicializarFormControlado()
        {
            this.iFormHistoricoErros = new FormHistoricoErros();
        }

        protected override System.Windows.Forms.Form getFormControlado()
        {
            return this.iFormHistoricoErros;
        }

        private void carregarDadosControle(int aiEmpresaConsultar)
        {
            this.carregarClasseEmpresaCorrente(aiEmpresaConsultar);
        }

        private void definirControleAplicacao(ControleAplicacao aControleAplicacao)
        {
            this.iControleAplicacao = aControleAplicacao;
        }

        protected override Controles.ControleAplicacao getControleAplicacao()
        {
            return this.iControleAplicacao;
        }

        /// <summary>
        /// A lookup that finds no row is replaced by an empty record, so later reads of the CNPJ
        /// get an empty value instead of a null object. On an exception the error is shown and
        /// logged, and the method returns false.
        /// </summary>
        private bool carregarClasseEmpresaCorrente(int aiCodigoEmpresa)
        {
            try
            {
                if (DadosAplicacao.ibEscritorio == true)
                {
                    this.iDadosEmpresaCorrente = this.iControleAplicacao.iControleBancoCW.getDadosGEEmpre("where codi_emp = " + System.Convert.ToString(aiCodigoEmpresa));
                    if (this.iDadosEmpresaCorrente == null)
                    {
                        this.iDadosEmpresaCorrente = new DadosGEEmpre();
                    }
                }
                else
                {
                    this.ioDadosEmpresaCorrenteCliente = this.iControleAplicacao.iControleBancoCW.getDadosEFImportadorXMLBelmeLioCliente("where sequencial = " + System.Convert.ToString(aiCodigoEmpresa));
                    if (this.ioDadosEmpresaCorrenteCliente == null)
                    {
                        this.ioDadosEmpresaCorrenteCliente = new ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente();
                    }
                }

                return true;
            }
            catch (System.Exception e)
            {
                this.exibirMensagemErro("Ocorreu um erro ao carregar os dados da empresa atual. Erro: " + e.Message);
                ControleLog.inserirLogException("Erro durante execução do método carregarClasseEmpresaCorrente(): " + e.Message);
            }
            return false;
        }

        protected override bool carregarDados()
        {
            this.setFiltrosJanela();
            this.carregarDadosGuias();
            return true;
        }

        /// <summary>
        /// The grids are initialised with the CNPJ first, because they may use it when building the
        /// SQL that the loaders run next.
        /// </summary>
        private bool carregarDadosGuias()
        {
            inicializarGridsErros();

            // The single & runs both loaders even if the first returns false. Both return true in
            // every path and report their own errors, so this method in practice returns true.
            if (this.carregarDadosGuiaErrosNotas() & this.carregarDadosGuiaErrosComunicacao())
            {
                return true;
            }
            
            return false;

        }

        private void inicializarGridsErros()
        {
            this.iFormHistoricoErros.getDataGridErrosNotas().setInscricaoEmpresa(this.isCNPJEmpresa);
            this.iFormHistoricoErros.getDataGridErrosNotas().inicializarGrid();

            this.iFormHistoricoErros.getDataGridErrosComunicacao().setInscricaoEmpresa(this.isCNPJEmpresa);
            this.iFormHistoricoErros.getDataGridErrosComunicacao().inicializarGrid();

        }

        /// <summary>
        /// Returns false when the chosen record has no CNPJ, as with the empty record put in for a
        /// company that was not found. carregarDados does not check this result.
        /// </summary>
        private bool setFiltrosJanela()
        {
            if (Servico.DadosAplicacao.ibEscritorio == true)
            {
                this.isCNPJEmpresa = this.iDadosEmpresaCorrente.cgceEmp;
            }
            else
            {
                this.isCNPJEmpresa = this.ioDadosEmpresaCorrenteCliente.cnpj;
            }


            if (string.IsNullOrEmpty(this.isCNPJEmpresa))
            {
                return false;
            }

            return true;
        }

        //Busca as notas
        private bool carregarDadosGuiaErrosNotas()
        {
                    
            try
            {
                // Each grid supplies its own query text. A null result leaves the grid as
                // inicializarGrid set it up.
                using (DataTable ldtObjetos = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistoricoErros.getDataGridErrosNotas().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    if (ldtObjetos != null)
                    {
                        this.iFormHistoricoErros.getDataGridErrosNotas().definirDataSource(ldtObjetos);
                    }

                }

            }
            catch (System.Exception e)
            {
                this.exibirMensagemErro("Erro ao carregar os erros de notas. Erro: " + e.Message);
                ControleLog.inserirLogException("Erro durante execução do método carregarDadosGuiaErrosNotas(): " + e.Message);
            }

            return true;
        }


        private bool carregarDadosGuiaErrosComunicacao()
        {
            try
            {
                using (DataTable ldtObjetos = this.iControleAplicacao.iControleBancoCW.executeQuery(iFormHistoricoErros.getDataGridErrosComunicacao().getSQLConsultar(), "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO"))
                {
                    if (ldtObjetos != null)
                    {
                        this.iFormHistoricoErros.getDataGridErrosComunicacao().definirDataSource(ldtObjetos);
                    }

                }

            }
            catch (System.Exception e)
            {
                this.exibirMensagemErro("Erro ao carregar os erros de comunicação. Erro: " + e.Message);
                ControleLog.inserirLogException("Erro durante execução do método carregarDadosGuiaErrosComunicacao(): " + e.Message);
            }


            return true;
        }


        /// <summary>
        /// Wires the close button and both keys. The delete-errors delegate of the form is not
        /// subscribed here.
        /// </summary>
        protected override void carregarEventHandlers()
        {
            this.iFormHistoricoErros.clicouBotaoFechar += this.onClicouBotaoFechar;
            this.iFormHistoricoErros.teclouEsc += this.onTeclouEscTela;
            this.iFormHistoricoErros.teclouEnter += this.onTeclouEnterTela;
        }

        private void onTeclouEscTela(object sender, System.EventArgs e)
        {
            this.fecharTela();
        }

        private void onTeclouEnterTela(object sender, System.EventArgs e)
        {
            // The cast holds because the form raises teclouEnter with the KeyEventArgs from its
            // KeyDown event.
            this.of_simula_tab((System.Windows.Forms.KeyEventArgs)e);
        }

        private void of_simula_tab(System.Windows.Forms.KeyEventArgs e)
        {
            // SuppressKeyPress keeps the Enter from reaching the focused control. SendKeys then
            // queues a Tab so focus moves to the next control.
            e.SuppressKeyPress = true;
            SendKeys.Send("{TAB}"); //Envia um TAB
        }

        private void onClicouBotaoFechar(object sender, System.EventArgs e)
        {
            this.fecharTela();
        }
    }
}
