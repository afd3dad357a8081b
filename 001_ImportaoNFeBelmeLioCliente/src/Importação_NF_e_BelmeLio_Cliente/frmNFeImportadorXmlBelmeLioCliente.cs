/*
 * Main form with two PanelFiltro tabs and Filtrar and Restaurar MDF-e buttons. Button clicks and
 * the Enter and Escape keys are forwarded to public delegate fields that the controller subscribes
 * to. The restore button is shown only when Permissao.PermiteRestaurarMDFe() returns true.
 */
using System;
using System.Windows.Forms;
using Permissao = ImportacaoNFeBelmeLio.FuncoesBasicas;
using PanelImportacao = Importação_NF_e_BelmeLio_Cliente.PanelFiltro;
using PanelImportados = Importação_NF_e_BelmeLio_Cliente.PanelFiltro;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public partial class frmNFeImportadorXmlBelmeLioCliente : Form
    {
        public EventHandler EventoFiltrar;

        public EventHandler EventoRestaurarMDFe;

        public KeyEventHandler EventoTeclaEnter;

        public KeyEventHandler EventoTeclaEsc;

        public frmNFeImportadorXmlBelmeLioCliente()
        {
            InitializeComponent();

            if(Permissao.PermiteRestaurarMDFe())
            {
                btnRestaurarMDFe.Visible = true;
            }
            else
            {
                btnRestaurarMDFe.Visible = false;
            }
        }

        private void Filtrar(object sender, EventArgs e)
        {
            this.EventoFiltrar(sender, e);
        }

        private void TeclaPressionada(object sender, KeyEventArgs e)
        {
            // Enter and Escape are forwarded only when a handler is attached; the form itself is
            // passed as the sender.
            if (e.KeyCode == Keys.Return && EventoTeclaEnter != null)
            {
                this.EventoTeclaEnter(this, e);
            }
            if (e.KeyCode == Keys.Escape && EventoTeclaEsc != null)
            {
                this.EventoTeclaEsc(this, e);
            }
        }

        /// <summary>
        /// Both accessors return PanelFiltro instances, which the two aliases name by their tab's
        /// role.
        /// </summary>
        public PanelImportacao getPanelImportacao()
        {
            return tornetorPnlImportar;
        }

        public PanelImportados getPanelImportados()
        {
            return tornetorPnlFiltro;
        }

        private void ExibirTelaRestaurarMDFe(object sender, EventArgs e)
        {
            this.EventoRestaurarMDFe(sender, e);
        }
    }    
}
