/*
 * Starts with AutoGenerateColumns off, so binding a data source adds no columns on its own.
 */
using System.Windows.Forms;

namespace 랫
{
    public class DataGridViewPersonalizavel : DataGridView
    {
        public DataGridViewPersonalizavel()
        {
            AutoGenerateColumns = false;
        }
    }
}
