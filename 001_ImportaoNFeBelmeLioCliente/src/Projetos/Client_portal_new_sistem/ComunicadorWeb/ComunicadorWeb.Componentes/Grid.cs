/*
 * Subclasses DataGridView without adding members, so it behaves exactly like the base grid.
 */
using System.Windows.Forms;

namespace ComunicadorWeb.ComunicadorWeb.Componentes
{
    public class Grid : System.Windows.Forms.DataGridView
    {
        public Grid()
            : base()
        {
        }
    }
}
