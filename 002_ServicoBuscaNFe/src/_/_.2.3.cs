/*
 * Entity derived from Dados that holds two ints, a byte array and a string. The static list 쎥쎋
 * pairs column and property names, and the same list drives the row constructor, alteraDataRow and
 * the cached text that 쎦() builds with montaSQLSelect.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace 쎦
{
    public class 쌪 : Dados
    {
        public static string 쎥쎉 = a.j.쌮썸();

        private static string 쎥썎;

        private int 쎥썸;

        private int 쎥썢;

        private byte[] 쎥썆;

        private string 쎥쌻;

        /// <summary>
        /// The text is built once from 쎥쎉 and 쎥쎋 and kept in 쎥썎. If montaSQLSelect returns null or
        /// empty, the text is rebuilt on the next call.
        /// </summary>
        public static string 쎦()
        {
            if (string.IsNullOrEmpty(쎥썎))
            {
                쎥썎 = montaSQLSelect(쎥쎉, 쎥쎋);
            }

            return 쎥썎;
        }

        /// <summary>
        /// Getter and setter names do not line up. 썫() reads the field written by 쎦(int), while
        /// 썫(int) writes the field that 썛() reads.
        /// </summary>
        public int 썫()
        {
            return 쎥썸;
        }

        public void 쎦(int value)
        {
            쎥썸 = value;
        }

        public int 썛()
        {
            return 쎥썢;
        }

        public void 썫(int value)
        {
            쎥썢 = value;
        }

        public byte[] 쎍()
        {
            return 쎥썆;
        }

        public void 쎦(byte[] value)
        {
            쎥썆 = value;
        }

        public string 쎖()
        {
            return 쎥쌻;
        }

        public void 쎦(string value)
        {
            쎥쌻 = value;
        }

        public 쌪()
        {
        }

        public 쌪(DataRow dr)
        : base(dr, 쎥쎋)
        {
        }

        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, 쎥쎋, dr);
        }

        /// <summary>
        /// The row is filled before Add, so it enters the table with its values already set.
        /// </summary>
        public override void criaDataRow(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// The same pairs serve both reading from a DataRow and writing to one, so a property added
        /// here is mapped in both directions.
        /// </summary>
        public static List<ParColunaPropriedade> 쎥쎋 = new List<ParColunaPropriedade> { new ParColunaPropriedade(a.j.쌮썢(), a.j.쌮썆()), new ParColunaPropriedade(a.j.쌭쎛(), a.j.쌭썐()), new ParColunaPropriedade(a.j.쌮쌻(), a.j.쌮썾()), new ParColunaPropriedade(a.j.쌮썏(), a.j.쌮쌱()) };
    }
}
