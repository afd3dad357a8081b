/*
 * Declares an empty Form subclass whose constructor adds nothing to base initialization.
 */
using System.Windows.Forms;

namespace 랫
{
    public class MaterialForm : Form
    {
        public MaterialForm()
        {
        }
    }
}
