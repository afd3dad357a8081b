/*
 * Entity derived from Dados with four ints and three strings. The seven-pair list 쎥썥 maps them to
 * columns for the DataRow constructor and for alteraDataRow. 쎦() lazily builds and caches the text
 * that montaSQLSelect returns for a.j.쌮쎍() and 쎥썥. Each field has a parameterless getter and a
 * one-argument setter, but the two names usually differ.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace 쎦
{
    public class 써 : Dados
    {
        public const string 쎥쎄 = "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO";

        private static string 쎥쎐;

        private int 쎥쎁;

        private string 쎥썿;

        private string 쎥썑;

        private string 쎥썵;

        private int 쎥쌾;

        private int 쎥쎌;

        private int 쎥썦;

        /// <summary>
        /// The cache is 쎥쎐. An empty result is recomputed on the next call.
        /// </summary>
        public static string 쎦()
        {
            if (string.IsNullOrEmpty(쎥쎐))
            {
                쎥쎐 = montaSQLSelect(a.j.쌮쎍(), 쎥썥);
            }

            return 쎥쎐;
        }

        /// <summary>
        /// This getter reads 쎥쎁, which is written by 쎦(int). 썛() reads 쎥썿, which is written by
        /// 쎦(string).
        /// </summary>
        public int 썫()
        {
            return 쎥쎁;
        }

        public void 쎦(int value)
        {
            쎥쎁 = value;
        }

        public string 썛()
        {
            return 쎥썿;
        }

        public void 쎦(string value)
        {
            쎥썿 = value;
        }

        /// <summary>
        /// This getter reads 쎥썑, which is written by 썫(string). 쎖() reads 쎥썵, which is written by
        /// 썛(string).
        /// </summary>
        public string 쎍()
        {
            return 쎥썑;
        }

        public void 썫(string value)
        {
            쎥썑 = value;
        }

        public string 쎖()
        {
            return 쎥썵;
        }

        public void 썛(string value)
        {
            쎥썵 = value;
        }

        /// <summary>
        /// This getter reads 쎥쌾, which is written by 썫(int). 쎥() reads 쎥쎌, which is written by
        /// 썛(int). 쌮() reads 쎥썦, which is written by 쎍(int).
        /// </summary>
        public int 쌭()
        {
            return 쎥쌾;
        }

        public void 썫(int value)
        {
            쎥쌾 = value;
        }

        public int 쎥()
        {
            return 쎥쎌;
        }

        public void 썛(int value)
        {
            쎥쎌 = value;
        }

        public int 쌮()
        {
            return 쎥썦;
        }

        public void 쎍(int value)
        {
            쎥썦 = value;
        }

        public 써()
        {
        }

        /// <summary>
        /// The row and the 쎥썥 mapping are handed to the Dados constructor.
        /// </summary>
        public 써(DataRow dr)
        : base(dr, 쎥썥)
        {
        }

        public override void alteraDataRow(DataRow dr)
        {
            montaDataRow(this, 쎥썥, dr);
        }

        /// <summary>
        /// The row is filled through alteraDataRow before it is added to the table.
        /// </summary>
        public override void criaDataRow(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            alteraDataRow(dr);
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// The list holds seven pairs, one per field. Reading and writing both depend on it, so
        /// leaving a field out here drops it in both directions.
        /// </summary>
        public static List<ParColunaPropriedade> 쎥썥 = new List<ParColunaPropriedade> { new ParColunaPropriedade(a.j.쌮썀(), a.j.쌮쎄()), new ParColunaPropriedade(a.j.쌮쎐(), a.j.쌮썥()), new ParColunaPropriedade(a.j.쌮쎁(), a.j.쌮썿()), new ParColunaPropriedade(a.j.쌮썑(), a.j.쌮썵()), new ParColunaPropriedade(a.j.쌮쌾(), a.j.쌮쎌()), new ParColunaPropriedade(a.j.쌮썦(), a.j.쌮쎉()), new ParColunaPropriedade(a.j.쌮썎(), a.j.쌮쎋()) };
    }
}
