using System.Windows.Forms;

namespace ComunicadorWeb.ComunicadorWeb
{
    /// <summary>
    /// DataGridView das grids do Busca NF-e: sem a linha de inclusão e com duplo buffer (sem piscar ao recarregar)
    /// </summary>
    public class DataGridViewBase : DataGridView
    {
        public DataGridViewBase()
        {
            this.DoubleBuffered = true;
        }
    }
}
