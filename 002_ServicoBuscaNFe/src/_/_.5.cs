/*
 * Holds one wide row of twenty-five typed values, including a byte array and a decimal, and copies
 * it between ADO.NET DataRows and the object through the Dados base. The static colunas list is
 * the single map used by three things: the DataRow constructor, montaDataRow in alteraDataRow, and
 * the lazily cached SELECT text. Values are reached through getters and setters. Setters are
 * overloads selected only by argument type, so which field a call writes depends on the exact C#
 * type passed.
 */
using 썰;

namespace Modelo
{
    public class Documento : Uteis.BancoBase.Dados
    {
        #region SQL
        /// <summary>
        /// Produces the SELECT once and reuses it from a static field for every Documento. An empty
        /// result is rebuilt on each call, while a non-empty one ignores any later change to
        /// nomeTabela or colunas.
        /// </summary>
        public static string obtemSQLSelect()
        {
            if (string.IsNullOrEmpty(sqlSelectCache))
            {
                sqlSelectCache = montaSQLSelect(nomeTabela, colunas);
            }
            return sqlSelectCache;
        }
        #endregion
        
        #region Colunas GET/SET
        
        public long 썫()
        {
            return id;
        }
        /// <summary>
        /// 쎦 has six overloads: long, string, DateTime, int, byte[] and decimal. A call is routed
        /// by its argument type, so 쎦(5) sets inteiro1, 쎦(5L) sets id and 쎦(5m) sets valorDecimal.
        /// 쎦(null) does not compile, because string and byte[] tie; cast the null to pick one.
        /// </summary>
        public void 쎦(long valor)
        {
            id = valor;
        }
        public string 썛()
        {
            return texto1;
        }
        public void 쎦(string valor)
        {
            texto1 = valor;
        }
        /// <summary>
        /// Getter and setter names do not line up. 쎍() returns texto2, yet 쎍(string) sets texto4,
        /// 쎍(int) sets inteiro4 and 쎍(DateTime) sets data4.
        /// </summary>
        public string 쎍()
        {
            return texto2;
        }
        public void 썫(string valor)
        {
            texto2 = valor;
        }
        public string 쎖()
        {
            return texto3;
        }
        public void 썛(string valor)
        {
            texto3 = valor;
        }
        public System.DateTime 쌭()
        {
            return data1;
        }
        public void 쎦(System.DateTime valor)
        {
            data1 = valor;
        }
        public System.DateTime 쎥()
        {
            return data2;
        }
        public void 썫(System.DateTime valor)
        {
            data2 = valor;
        }
        public int 쌮()
        {
            return inteiro1;
        }
        public void 쎦(int valor)
        {
            inteiro1 = valor;
        }
        public int 썼()
        {
            return inteiro2;
        }
        public void 썫(int valor)
        {
            inteiro2 = valor;
        }
        public int 썝()
        {
            return inteiro3;
        }
        /// <summary>
        /// The 썛 overloads spread over three fields: int sets inteiro3, string sets texto3 and
        /// DateTime sets data3. Meanwhile 썛() reads texto1.
        /// </summary>
        public void 썛(int valor)
        {
            inteiro3 = valor;
        }
        public string 썤()
        {
            return texto4;
        }
        public void 쎍(string valor)
        {
            texto4 = valor;
        }
        public string 썙()
        {
            return texto5;
        }
        public void 쎖(string valor)
        {
            texto5 = valor;
        }
        public int 쎙()
        {
            return inteiro4;
        }
        public void 쎍(int valor)
        {
            inteiro4 = valor;
        }
        public string 썴()
        {
            return texto6;
        }
        public void 쌭(string valor)
        {
            texto6 = valor;
        }
        public System.DateTime 쌵()
        {
            return data3;
        }
        public void 썛(System.DateTime valor)
        {
            data3 = valor;
        }
        public string 썒()
        {
            return texto7;
        }
        public void 쎥(string valor)
        {
            texto7 = valor;
        }
        public System.DateTime 쎗()
        {
            return data4;
        }
        public void 쎍(System.DateTime valor)
        {
            data4 = valor;
        }
        public string 쎕()
        {
            return texto8;
        }
        /// <summary>
        /// 쌮(string) writes texto8 and 쌮(int) writes inteiro8, while the getter 쌮() returns
        /// inteiro1.
        /// </summary>
        public void 쌮(string valor)
        {
            texto8 = valor;
        }
        public int 썄()
        {
            return inteiro5;
        }
        public void 쎖(int valor)
        {
            inteiro5 = valor;
        }
        public int 썘()
        {
            return inteiro6;
        }
        public void 쌭(int valor)
        {
            inteiro6 = valor;
        }
        /// <summary>
        /// Returns the stored array itself, not a copy. The setter below also keeps the caller's
        /// array, so later edits to that array show up here and in any DataRow written afterwards.
        /// </summary>
        public byte[] 쎟()
        {
            return conteudo;
        }
        public void 쎦(byte[] valor)
        {
            conteudo = valor;
        }
        public decimal 쎏()
        {
            return valorDecimal;
        }
        public void 쎦(decimal valor)
        {
            valorDecimal = valor;
        }
        public int 쌳()
        {
            return inteiro7;
        }
        public void 쎥(int valor)
        {
            inteiro7 = valor;
        }
        public int 썓()
        {
            return inteiro8;
        }
        public void 쌮(int valor)
        {
            inteiro8 = valor;
        }
        public string 쎛()
        {
            return texto9;
        }
        public void 썼(string valor)
        {
            texto9 = valor;
        }
        public string 썐()
        {
            return texto10;
        }
        public void 썝(string valor)
        {
            texto10 = valor;
        }
        #endregion
        #region Construtores
        
        public Documento()
        {
        }
        
        /// <summary>
        /// Passes the shared colunas list to the base so the object is read from linha with the
        /// same metadata alteraDataRow later writes back.
        /// </summary>
        public Documento(System.Data.DataRow linha) : 
                base(linha, colunas)
        {
        }
        
        #region Sobregravação de métodos para manipulação genérica dos dados da classe Dados
        
        /// <summary>
        /// Writes every field named in colunas into linha through the base helper. The list is
        /// shared and static, so the written columns are the same for every instance.
        /// </summary>
        public override void alteraDataRow(System.Data.DataRow linha)
        {
            montaDataRow(this, colunas, linha);
        }
        
        /// <summary>
        /// NewRow returns a row shaped by the table but not yet in it. Filling it through the
        /// virtual alteraDataRow before Rows.Add means constraints are checked against the filled
        /// values, and a throw during filling leaves the table unchanged.
        /// </summary>
        public override void criaDataRow(System.Data.DataTable tabela)
        {
            System.Data.DataRow novaLinha = tabela.NewRow();
            alteraDataRow(novaLinha);
            tabela.Rows.Add(novaLinha);
        }
        #endregion
        #endregion
        
        #region Variáveis
        /// <summary>
        /// Until set or filled from a row, strings and conteudo are null, numbers are 0 and dates
        /// are DateTime.MinValue.
        /// </summary>
        private static string sqlSelectCache;
        private long id;
        private string texto1;
        private string texto2;
        private string texto3;
        private System.DateTime data1;
        private System.DateTime data2;
        private int inteiro1;
        private int inteiro2;
        private int inteiro3;
        private string texto4;
        private string texto5;
        private int inteiro4;
        private string texto6;
        private System.DateTime data3;
        private string texto7;
        private System.DateTime data4;
        private string texto8;
        private int inteiro5;
        private int inteiro6;
        /// <summary>
        /// Holds a reference to whatever array the caller passed, shared rather than owned.
        /// </summary>
        private byte[] conteudo;
        private decimal valorDecimal;
        private int inteiro7;
        private int inteiro8;
        private string texto9;
        private string texto10;
        #endregion
        #region Metadados
        public static string nomeTabela = a.j.쌮썍();
        /// <summary>
        /// Twenty-five entries, the same count as the instance fields. Only the first is built with
        /// the extra true argument. Adding or removing a field here changes the constructor,
        /// alteraDataRow and the SELECT all at once.
        /// </summary>
        public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>() { new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌶(), a.j.쎥썽(), true), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썩(), a.j.쌮썪()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎆(), a.j.쌮썡()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌯(), a.j.쌮쎩()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎠(), a.j.쌮쌴()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎃(), a.j.쌮쎘()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎂(), a.j.쌮쎔()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썮(), a.j.쌮쎅()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썰(), a.j.쌮쎒()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌫(), a.j.쌮썊()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썷(), a.j.쌮쌶()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썽(), a.j.쌮쌹()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썇(), a.j.쌮썉()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌸(), a.j.쌮썣()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썋(), a.j.쌮썲()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎧(), a.j.쌮쌬()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎇(), a.j.쌮썕()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썚(), a.j.쌮쌰()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썷(), a.j.쌭쌶()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎎(), a.j.쌮썭()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썋(), a.j.쎥썲()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎧(), a.j.쎥쌬()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎝(), a.j.쌮썺()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎈(), a.j.쌮써()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌪(), a.j.쌮썧()) };
        #endregion
    }
}
