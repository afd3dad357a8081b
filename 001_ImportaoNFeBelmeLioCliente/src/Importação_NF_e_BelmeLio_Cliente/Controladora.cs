/*
 * Drives the NF-e import screen by loading company or branch settings, finding a CNPJ, feeding it
 * to the form's two grid panels and wiring the form's events to actions. The constructor stores
 * the main controller, creates the form and reads the settings record for idFormBase. Later,
 * carregarDados reads the CNPJ from that record, pushes it into both panels and fills the two
 * grids from queries the panels supply. Configuracao.UsaCadastroEmpresa chooses between the
 * company record (dadosEmpresa) and the branch record (dadosFilial), and the restore action
 * follows the same choice.
 */
using ComunicadorWeb.Controles;
using ComunicadorWeb.Controles.Busca;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public class Controladora : ControleTelaBusca
    {
        /// <summary>
        /// Main application controller that gives access to the database service and the SQL
        /// connection used by this screen.
        /// </summary>
        private ControlePrincipal controlePrincipal;
        private frmNFeImportadorXmlBelmeLioCliente formulario;
        /// <summary>
        /// Only filled when Configuracao.UsaCadastroEmpresa is true; dadosFilial is the record used
        /// otherwise.
        /// </summary>
        private ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre dadosEmpresa;
        private DadosEFImportadorXMLBelmeLioCliente dadosFilial;
        /// <summary>
        /// Set by carregarParametrosTela and passed to both panels by ExibirTela.
        /// </summary>
        private string cnpj;

        public Controladora(ControlePrincipal pControlePrincipal, int pidFormBase)
        {
            // The controller must be stored first, because CarregarParametrosTela reaches the
            // database through it.
            this.IniciarAmarracoes(pControlePrincipal);

            this.IniciarTela();

            this.IniciarParametrosTela(pidFormBase);
        }

        private void IniciarTela()
        {
            this.formulario = new frmNFeImportadorXmlBelmeLioCliente();
        }

        protected override Form getFormControlado()
        {
            return this.formulario;
        }

        private void IniciarParametrosTela(int idFormBase)
        {
            this.CarregarParametrosTela(idFormBase);
        }

        private void IniciarAmarracoes(ControlePrincipal controlePrincipal)
        {
            this.controlePrincipal = controlePrincipal;
        }

        protected override ControleAplicacao getControleAplicacao()
        {
            return this.controlePrincipal;
        }

        /// <summary>
        /// Loads the settings record whose id matches idFormBase from either the company table or
        /// the branch table. On an exception it shows and logs the error and returns false.
        /// </summary>
        private bool CarregarParametrosTela(int idFormBase)
        {
            try
            {
                if (Configuracao.UsaCadastroEmpresa)
                {
                    this.dadosEmpresa = this.controlePrincipal.iControleBancoCW.getDadosGEEmpre("idEmpresa = " + idFormBase.ToString());

                    if (this.dadosEmpresa == null)
                    {
                        // A missing record is replaced with an empty instance, so later reads of
                        // its CNPJ field do not dereference null.
                        this.dadosEmpresa                   = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre();
                    }
                }
                else
                {
                    this.dadosFilial = this.controlePrincipal.iControleBancoCW.getDadosEFImportadorXMLBelmeLioCliente("id_Filial = " + idFormBase.ToString());

                    if (this.dadosFilial == null)
                    {
                        this.dadosFilial = new DadosEFImportadorXMLBelmeLioCliente();
                    }
                }                
                return true;
            }
            catch (Exception ex)
            {
                this.exibirMensagemErro("Falha ao carregar os parâmetros da tela " + ex.Message);
                LogAplicacao.Registrar("Erro ao carregar os parâmetros ao exibir a tela de cobrança bancaria. " + ex.Message);
            }
            return false;
        }

        protected override bool carregarDados()
        {
            // Must run before CarregarControleComponente, because ExibirTela hands this.cnpj to
            // the panels.
            this.carregarParametrosTela();

            this.CarregarControleComponente();

            return true;
        }

        private bool CarregarControleComponente()
        {
            this.ExibirTela();

            // The non-short-circuit & runs both grid loads even when the first one returns false.
            if (this.CarregarGradeImportacao() & this.CarregarGradeImportados())
            {
                return true;
            }

            return false;
        }

        private void ExibirTela()
        {
			this.formulario.getPanelImportacao().setCnpj(this.cnpj);
			this.formulario.getPanelImportacao().IniciarPopulacaoDados();
			this.formulario.getPanelImportados().setCnpj(this.cnpj);
			this.formulario.getPanelImportados().IniciarPopulacaoDados();
        }

        /// <summary>
        /// Copies the CNPJ from whichever settings record is in use and returns false when it is
        /// null or empty.
        /// </summary>
        private bool carregarParametrosTela()
        {
            if (Configuracao.UsaCadastroEmpresa)
            {
                this.cnpj = this.dadosEmpresa.cgceEmp;
            }
            else
            {
                this.cnpj = this.dadosFilial.cnpj;
            }
            if (string.IsNullOrEmpty(this.cnpj))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the query the import panel builds and binds the result to its grid. A failure is
        /// shown and logged, and the method still returns true.
        /// </summary>
        private bool CarregarGradeImportacao()
        {
            try
            {
                string lQueryXml = this.formulario.getPanelImportacao().getQuery();

                using (DataTable lDataTable = this.controlePrincipal.iControleBancoCW.executeQuery(lQueryXml, "ServicoComunicadorWeb.BancoCW.ParametroSERVs"))
                {
                    if (lDataTable != null)
                    {
						// A null table leaves the grid as it was.
						this.formulario.getPanelImportacao().popularGrade(lDataTable);
                    }
                }
            }
            catch (Exception ex)
            {
                this.exibirMensagemErro("Falha ao carregar consultar NF-e.XML. " + ex.Message);
                LogAplicacao.Registrar("Erro ao consultar dados NF-e.XML. " + ex.Message);
            }

            return true;
        }

        private bool CarregarGradeImportados()
        {
            try
            {
                string lQueryXml = this.formulario.getPanelImportados().getQuery();

                using (DataTable lDataTable = this.controlePrincipal.iControleBancoCW.executeQuery(lQueryXml, "ServicoComunicadorWeb.BancoCW.ParametroSERVs"))
                {
                    if (lDataTable != null)
                    {
                        this.formulario.getPanelImportados().popularGrade(lDataTable);
                    }
                }
            }
            catch (Exception ex)
            {
                this.exibirMensagemErro("Falha ao carregar consultar MDF-es. " + ex.Message);
                LogAplicacao.Registrar("Erro ao consultar dados do MDF-es. " + ex.Message);
            }

            return true;
        }

        protected override void carregarEventHandlers()
        {
            // Filtering is wired to GerarTabela, which closes the screen.
            this.formulario.EventoFiltrar += new EventHandler(this.GerarTabela);
            this.formulario.EventoRestaurarMDFe += new EventHandler(this.ExibirTelaRestaurarMDFe);
            this.formulario.EventoTeclaEsc += new KeyEventHandler(this.EventoTeclaEsc);
            this.formulario.EventoTeclaEnter += new KeyEventHandler(this.EventoTeclaEnter);
        }

        private void EventoTeclaEsc(object pSender, EventArgs pE)
        {
            this.fecharTela();
        }

        private void EventoTeclaEnter(object pSender, EventArgs pE)
        {
            // The handler is registered as a KeyEventHandler, so the arguments are always
            // KeyEventArgs and this cast holds.
            this.EventoTeclaEnter((KeyEventArgs)pE);
        }

        private void EventoTeclaEnter(KeyEventArgs keys)
        {
            // Suppressing the key stops Enter from reaching the focused control. Sending TAB then
            // moves focus to the next control, so Enter behaves like Tab.
            keys.SuppressKeyPress = true;
            SendKeys.Send("{TAB}");
        }

        private void GerarTabela(object pSender, EventArgs pE)
        {
            this.fecharTela();
        }

        /// <summary>
        /// Marks every cw_produto_mdfe row for the current CNPJ that has no dthr_restore yet:
        /// sit_restauracao becomes 2 and dthr_restore gets the server time. Because rows that
        /// already have a timestamp are skipped, running it again only touches rows added since.
        /// </summary>
        private void ExibirTelaRestaurarMDFe(object pSender, EventArgs pE)
        {
            if (Configuracao.UsaCadastroEmpresa)
            {
                this.controlePrincipal.iConexao.executaSQL("update cw_produto_mdfe set sit_restauracao = 2, dthr_restore = getdate() where dthr_restore is null and cod_cgce = " + SomenteDigitos(this.dadosEmpresa.cgceEmp) + " --tornetor10");
            }
            else
            {
                this.controlePrincipal.iConexao.executaSQL("update cw_produto_mdfe set sit_restauracao = 2, dthr_restore = getdate() where dthr_restore is null and cod_cgce = " + SomenteDigitos(this.dadosFilial.cnpj) + " --tornetor10");
            }
        }

        /// <summary>
        /// Keeps only the characters '0' to '9'. For example, "12.345.678/0001-90" becomes
        /// "12345678000190", and null becomes an empty string.
        /// </summary>
        private static string SomenteDigitos(string valor)
        {
            if (valor == null)
            {
                return string.Empty;
            }
            return new string(valor.Where(caractere => caractere >= '0' && caractere <= '9').ToArray());
        }
    }
}
