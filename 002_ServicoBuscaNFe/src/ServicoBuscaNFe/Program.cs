using System.Security;
using System.Windows.Forms;

namespace ServicoComunicadorWeb
{
		class Program
		{
			  static void Main(string[] args)
			  {
			  }
		}
}
