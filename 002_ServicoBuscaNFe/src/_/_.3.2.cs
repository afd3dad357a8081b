/*
 * Entity derived from Dados with four ints and five strings, each behind a getter and a setter
 * overload. The nine-pair list 쎥썗 links columns to properties and is used by the DataRow
 * constructor, by alteraDataRow and by 쎦(). 쎦() builds its text once from a.j.쎥썈() and 쎥썗 and
 * caches it.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace 쎦
{
    public class 쌺 : Dados
    {
        public const string 쎥썟 = "GEEMPRE";

        private static string 쎥쎢;

        private int 쎥쌲;

        private string 쎥썈;

        private string 쎥썅;

        private int 쎥쎑;

        private string 쎥쎜;

        private int 쎥썶;

        private int 쎥썂;

        private string 쎥쎡;

        private string 쌮쎦;

        /// <summary>
        /// The result is cached in 쎥쎢. It is rebuilt only while the cache is null or empty.
        /// </summary>
        public static string 쎦()
        {
            if (string.IsNullOrEmpty(쎥쎢))
            {
                쎥쎢 = montaSQLSelect(a.j.쎥썈(), 쎥썗);
            }

            return 쎥쎢;
        }

        /// <summary>
        /// Getter and setter names do not pair. 썫() reads 쎥쌲, which 쎦(int) writes, and 썫(string)
        /// and 썫(int) write other fields.
        /// </summary>
        public int 썫()
        {
            return 쎥쌲;
        }

        public void 쎦(int value)
        {
            쎥쌲 = value;
        }

        public string 썛()
        {
            return 쎥썈;
        }

        public void 쎦(string value)
        {
            쎥썈 = value;
        }

        public string 쎍()
        {
            return 쎥썅;
        }

        public void 썫(string value)
        {
            쎥썅 = value;
        }

        public int 쎖()
        {
            return 쎥쎑;
        }

        /// <summary>
        /// This setter writes 쎥쎑, which 쎖() reads.
        /// </summary>
        public void 썫(int value)
        {
            쎥쎑 = value;
        }

        public string 쌭()
        {
            return 쎥쎜;
        }

        public void 썛(string value)
        {
            쎥쎜 = value;
        }

        public int 쎥()
        {
            return 쎥썶;
        }

        /// <summary>
        /// This setter writes 쎥썶, which 쎥() reads. 쎍(int) writes 쎥썂, which 쌮() reads.
        /// </summary>
        public void 썛(int value)
        {
            쎥썶 = value;
        }

        public int 쌮()
        {
            return 쎥썂;
        }

        public void 쎍(int value)
        {
            쎥썂 = value;
        }

        public string 썼()
        {
            return 쎥쎡;
        }

        public void 쎍(string value)
        {
            쎥쎡 = value;
        }

        public string 썝()
        {
            return 쌮쎦;
        }

        /// <summary>
        /// This setter writes 쌮쎦, which 썝() reads.
        /// </summary>
        public void 쎖(string value)
        {
            쌮쎦 = value;
        }

        public 쌺()
        {
        }

        /// <summary>
        /// The row and the 쎥썗 mapping are passed to the Dados constructor.
        /// </summary>
        public 쌺(DataRow dr)
        : base(dr, 쎥썗)
        {
        }

        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, 쎥썗, dr);
        }

        /// <summary>
        /// alteraDataRow fills the new row before it is added, so the table never holds an empty
        /// row from this call.
        /// </summary>
        public override void criaDataRow(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// The list has nine pairs, one for each field of the class. A new field needs a pair here
        /// to be read or written through DataRow.
        /// </summary>
        public static List<ParColunaPropriedade> 쎥썗 = new List<ParColunaPropriedade> { new ParColunaPropriedade(a.j.쎥쎕(), a.j.쎥썄()), new ParColunaPropriedade(a.j.쌮썟(), a.j.쌮쎢()), new ParColunaPropriedade(a.j.쌮썗(), a.j.쌮쌲()), new ParColunaPropriedade(a.j.쌮썢(), a.j.쌮썆()), new ParColunaPropriedade(a.j.쌮썈(), a.j.쌮썅()), new ParColunaPropriedade(a.j.쌭쌻(), a.j.쌭썾()), new ParColunaPropriedade(a.j.쌮쎑(), a.j.쌮쎜()), new ParColunaPropriedade(a.j.쌮썶(), a.j.쌮썂()), new ParColunaPropriedade(a.j.쌮쎡(), a.j.썼쎦()) };
    }
}
