/*
 * User control with two buttons whose clicks are passed to the public EventoBuscar and
 * EventoFiltrar delegates through the base class's relacionarEventoComHandler.
 */
using System;
using System.Windows.Forms;
using PanelBuscaBase = ComunicadorWeb.UserControles.UserControlBase;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public partial class PanelBusca : PanelBuscaBase
    {
        public EventHandler EventoBuscar;
        public EventHandler EventoFiltrar;

        public PanelBusca()
        {
            InitializeComponent();
        }

        private void OnClicarBuscar(object sender, EventArgs e)
        {
            this.relacionarEventoComHandler(sender, e, EventoBuscar);
        }

        private void OnClicarFiltrar(object sender, EventArgs e)
        {
            this.relacionarEventoComHandler(sender, e, EventoFiltrar);
        }
    }
}
