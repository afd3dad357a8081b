using System;
using System.Windows.Forms;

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
            this.DispararEvento(sender, e, EventoBuscar);
        }

        private void OnClicarFiltrar(object sender, EventArgs e)
        {
            this.DispararEvento(sender, e, EventoFiltrar);
        }
    }
}
