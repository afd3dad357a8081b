/*
 * Holds one row of six typed values and copies them between ADO.NET DataRows and the object
 * through the Dados base. The static colunas list is handed to the DataRow constructor, to
 * montaDataRow when writing back, and to montaSQLSelect for the SELECT text. That text is built on
 * first request and then reused for every instance. Getters and setters are separate methods, and
 * setters are overloads chosen only by argument type.
 */
using 썰;

namespace Modelo
{
    public class Evento : Uteis.BancoBase.Dados
    {
        #region SQL
        /// <summary>
        /// Lazily caches the SELECT in a static field. An empty or null result is rebuilt on the
        /// next call, and once a string is cached, changes to colunas no longer reach it.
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
        /// With both 쎦(long) and 쎦(int) present, 쎦(7) sets inteiro and 쎦(7L) sets id. Pass the
        /// exact type wanted. Note also that 썫() returns id, while 썫(string) sets texto2 and
        /// 썫(DateTime) sets data2.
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
        public System.DateTime 쎍()
        {
            return data1;
        }
        public void 쎦(System.DateTime valor)
        {
            data1 = valor;
        }
        public int 쎖()
        {
            return inteiro;
        }
        public void 쎦(int valor)
        {
            inteiro = valor;
        }
        public string 쌭()
        {
            return texto2;
        }
        public void 썫(string valor)
        {
            texto2 = valor;
        }
        public System.DateTime 쎥()
        {
            return data2;
        }
        public void 썫(System.DateTime valor)
        {
            data2 = valor;
        }
        #endregion
        #region Construtores
        
        public Evento()
        {
        }
        
        /// <summary>
        /// Passes the shared colunas list to the base so it reads the row with the same metadata
        /// that alteraDataRow writes with.
        /// </summary>
        public Evento(System.Data.DataRow linha) : 
                base(linha, colunas)
        {
        }
        
        #region Sobregravação de métodos para manipulação genérica dos dados da classe Dados
        
        public override void alteraDataRow(System.Data.DataRow linha)
        {
            montaDataRow(this, colunas, linha);
        }
        
        /// <summary>
        /// The row is filled through the virtual alteraDataRow before Rows.Add, so constraint
        /// checks see real values. If filling throws, no row is added.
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
        private string texto1;
        private System.DateTime data1;
        private int inteiro;
        private string texto2;
        private System.DateTime data2;
        #endregion
        #region Metadados
        public static string nomeTabela = a.j.쌮썖();
        /// <summary>
        /// Six entries, one per instance field. Only the first is built with a third argument of
        /// true.
        /// </summary>
        public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>() { new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎕(), a.j.쌭썄(), true), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌯(), a.j.쌮쎩()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎇(), a.j.쎥썕()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썠(), a.j.쌭썻()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎠(), a.j.쌭쌴()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썘(), a.j.쌭쎟()) };
        #endregion
    }
}
