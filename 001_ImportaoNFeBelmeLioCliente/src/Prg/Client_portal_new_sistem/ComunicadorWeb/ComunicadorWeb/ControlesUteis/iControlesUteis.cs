using System.Windows.Forms;
using ServicoBuscaNFe;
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
