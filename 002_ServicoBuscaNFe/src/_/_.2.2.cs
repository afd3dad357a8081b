/*
 * Holds one row of four typed values and moves it between ADO.NET DataRows and the object through
 * the Dados base. The static colunas list drives all of this: it feeds the DataRow constructor,
 * montaDataRow and the cached SELECT text. That text is frozen once it is first built.
 */
using 썰;

namespace Modelo
{
    public class Controle : Uteis.BancoBase.Dados
    {
        #region SQL
        /// <summary>
        /// Builds the text once and keeps it in a static field shared by every Controle. Later
        /// edits to nomeTabela or colunas are not seen after a non-empty string is cached.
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
        /// Setters are overloads picked by argument type, and they do not pair with the getters by
        /// name. 쎦(5) goes to this long overload, 쎦(null) binds to the string overload, and 썫()
        /// returns id while 썫(DateTime) sets data2.
        /// </summary>
        public void 쎦(long valor)
        {
            id = valor;
        }
        public System.DateTime 썛()
        {
            return data1;
        }
        public void 쎦(System.DateTime valor)
        {
            data1 = valor;
        }
        public System.DateTime 쎍()
        {
            return data2;
        }
        public void 썫(System.DateTime valor)
        {
            data2 = valor;
        }
        public string 쎖()
        {
            return texto;
        }
        public void 쎦(string valor)
        {
            texto = valor;
        }
        #endregion
        #region Construtores
        
        public Controle()
        {
        }
        
        public Controle(System.Data.DataRow linha) : 
                base(linha, colunas)
        {
        }
        
        #region Sobregravação de métodos para manipulação genérica dos dados da classe Dados
        
        public override void alteraDataRow(System.Data.DataRow linha)
        {
            montaDataRow(this, colunas, linha);
        }
        
        /// <summary>
        /// NewRow gives a detached row. Filling it before Rows.Add means the table's constraints
        /// are checked against filled values, and a throw while filling leaves the table untouched.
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
        private static string sqlSelectCache;
        private long id;
        private System.DateTime data1;
        private System.DateTime data2;
        private string texto;
        #endregion
        #region Metadados
        public static string nomeTabela = a.j.쌮쌺();
        /// <summary>
        /// Four entries, matching the four instance fields.
        /// </summary>
        public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>() { new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎕(), a.j.쌭썄()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎤(), a.j.쌮썔()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌼(), a.j.쌮썹()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎠(), a.j.쌭쌴()) };
        #endregion
    }
}
