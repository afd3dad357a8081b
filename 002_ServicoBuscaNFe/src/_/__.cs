/*
 * Entity derived from Dados with two strings mapped to columns through 쎥쌱. 쎦() builds its text
 * from 쎥썾 and 쎥쌱 with montaSQLSelect and caches it.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace 쎦
{
    public class 썧 : Dados
    {
        private static string 쎥썏;

        private string 쎥썜;

        private string 쎥썃;

        /// <summary>
        /// 쎥썾 and 쎥쌱 are declared further down, but static initializers finish before any static
        /// method runs, so both are set when this method reads them.
        /// </summary>
        public static string 쎦()
        {
            if (string.IsNullOrEmpty(쎥썏))
            {
                쎥썏 = montaSQLSelect(쎥썾, 쎥쌱);
            }

            return 쎥썏;
        }

        /// <summary>
        /// This getter reads 쎥썜, which 쎦(string) writes. 썛() reads 쎥썃, which 썫(string) writes.
        /// </summary>
        public string 썫()
        {
            return 쎥썜;
        }

        public void 쎦(string value)
        {
            쎥썜 = value;
        }

        public string 썛()
        {
            return 쎥썃;
        }

        public void 썫(string value)
        {
            쎥썃 = value;
        }

        public 썧()
        {
        }

        public 썧(DataRow dr)
        : base(dr, 쎥쌱)
        {
        }

        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, 쎥쌱, dr);
        }

        public override void criaDataRow(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }

        public static string 쎥썾 = a.j.쎥쎀();

        /// <summary>
        /// The list has two pairs, one per field.
        /// </summary>
        public static List<ParColunaPropriedade> 쎥쌱 = new List<ParColunaPropriedade> { new ParColunaPropriedade(a.j.썫썆(), a.j.쌭썊()), new ParColunaPropriedade(a.j.쌮썜(), a.j.쌮썃()) };
    }
}
