/*
 * Declares an internal class with only an empty constructor, so it holds no state or behavior.
 */
using System.Windows.Forms;
using ConexoesDBODBC;

namespace ComunicadorWeb.ComunicadorWeb
{
    internal class iControleTelaBuscaCliente
    {
        public iControleTelaBuscaCliente()
        {
        }
    }
}
