/*
 * Holds the search parameters that a subclass sets (identifier, date range, type) and the query
 * text it builds from them, and exposes them through getters. It also supplies the cell formatting
 * and column-header choice that subclasses reuse for their grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace 랫
{
    public class 랊 : UserControl
    {
        protected string 랹럴;
        protected string 랹럕;
        protected DateTime 랹랭;
        protected DateTime 랹랻;
        protected int 랹럢;

        /// <summary>
        /// Skips empty grids and null values. Only cells in the column named af.랕럏() whose text is
        /// exactly 44 characters go through UtilsCW.formatarChaveNFe; any other length is shown
        /// unchanged.
        /// </summary>
        protected void 랫(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            if (dataGridView.Rows.Count <= 0 || e.Value == null)
                return;

            if (dataGridView.Columns[e.ColumnIndex].Name == b.af.랕럏() && e.Value.ToString().Length == 44)
            {
                e.Value = UtilsCW.formatarChaveNFe(e.Value.ToString());
            }
        }

        /// <summary>
        /// The header follows 랹럢: values 1 to 4 each pick their own text (for example, 3 gives
        /// af.랕럾()), and any other value, including 0, keeps af.랿().
        /// </summary>
        protected void 랫(ref DataGridViewTextBoxColumn coluna)
        {
            string text = b.af.랿();
            switch (this.랹럢)
            {
                case 1:
                    text = b.af.랕렉();
                    break;
                case 2:
                    text = b.af.랕러();
                    break;
                case 3:
                    text = b.af.랕럾();
                    break;
                case 4:
                    text = b.af.랕럹();
                    break;
            }
            coluna.HeaderText = text;
        }

        public string 랫()
        {
            return 랹럴;
        }

        /// <summary>
        /// Searches only direct children and returns null when none of them is a DataGridView.
        /// </summary>
        public DataGridView 랹()
        {
            return Enumerable.FirstOrDefault(Enumerable.OfType<DataGridView>(Controls));
        }

        public int 럊()
        {
            return 랹럢;
        }

        public DateTime 랕()
        {
            return 랹랭;
        }

        public DateTime 렁()
        {
            return 랹랻;
        }
    }
}
