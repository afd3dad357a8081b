using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Text.RegularExpressions;

namespace ConexoesDBODBC
{
    /// <summary>
    /// Conexao ODBC com o banco Sybase SQL Anywhere do escritorio (DSN, usuario, senha e nome da conexao).
    /// Num driver que nao e o do SQL Anywhere (dbodbcNN), o SQL do Sybase e ajustado: CURRENT DATE, SELECT TOP n e LEN(.
    /// </summary>
    public class MultiConexaoSybase : ConexaoBanco
    {
        private static readonly Regex ioCurrentDate = new Regex(@"\bCURRENT\s+DATE\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ioLen = new Regex(@"\bLEN\(", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ioTop = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private bool ibSQLAnywhere = true;

        public string isNomeConexao { get; private set; }

        public MultiConexaoSybase(string asDSN, string asUsuario, string asSenha, string asNomeConexao)
            : base(montaStringConexao(asDSN, asUsuario, asSenha))
        {
            isNomeConexao = asNomeConexao;
        }

        private static string montaStringConexao(string asDSN, string asUsuario, string asSenha)
        {
            string lsConexao = asDSN != null && asDSN.Contains("=") ? asDSN : "DSN=" + asDSN;
            if (!string.IsNullOrEmpty(asUsuario) && lsConexao.IndexOf("UID=", StringComparison.OrdinalIgnoreCase) < 0)
                lsConexao += ";UID=" + asUsuario;
            if (!string.IsNullOrEmpty(asSenha) && lsConexao.IndexOf("PWD=", StringComparison.OrdinalIgnoreCase) < 0)
                lsConexao += ";PWD=" + asSenha;
            return lsConexao;
        }

        protected override DbProviderFactory getFabrica()
        {
            return OdbcFactory.Instance;
        }

        protected override void depoisConectar()
        {
            ibSQLAnywhere = ((OdbcConnection)iDbConexao).Driver.IndexOf("dbodbc", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        protected override string preparaSQL(string asSQL)
        {
            if (ibSQLAnywhere)
                return asSQL;
            string lsSQL = ioLen.Replace(ioCurrentDate.Replace(asSQL, "CURRENT_DATE"), "LENGTH(");
            // SELECT TOP n vira LIMIT n no fim do SELECT: antes do parentese que fecha a subconsulta, ou no fim do comando
            for (Match loTop = ioTop.Match(lsSQL); loTop.Success; loTop = ioTop.Match(lsSQL))
            {
                int liFim = loTop.Index + loTop.Length, liNivel = 0;
                for (; liFim < lsSQL.Length && (liNivel > 0 || lsSQL[liFim] != ')'); liFim++)
                    liNivel += lsSQL[liFim] == '(' ? 1 : lsSQL[liFim] == ')' ? -1 : 0;
                lsSQL = lsSQL.Insert(liFim, " LIMIT " + loTop.Groups[1].Value).Remove(loTop.Index, loTop.Length).Insert(loTop.Index, "SELECT ");
            }
            return lsSQL;
        }

        /// <summary>
        /// Verifica se ha uma conexao aberta no banco com o usuario informado (ex.: o usuario de atualizacao do escritorio)
        /// </summary>
        public bool verificaUsuarioConectado(string asUsuario)
        {
            string lsSQL = "SELECT COUNT(1) FROM sa_conn_info() WHERE UPPER(Userid) = UPPER('" + (asUsuario ?? "").Replace("'", "''") + "')";
            using (System.Data.DataTable loTabela = getDadosSelect(lsSQL, "CONEXOES"))
            {
                return Convert.ToInt32(loTabela.Rows[0][0]) > 0;
            }
        }

        /// <summary>
        /// Monta a mensagem de uma excecao ODBC com todos os seus erros
        /// </summary>
        public static string getMensagemODBCException(OdbcException aoExcecao)
        {
            string lsMensagem = "";
            foreach (OdbcError loErro in aoExcecao.Errors)
            {
                lsMensagem += "[" + loErro.SQLState + "] " + loErro.Message + Environment.NewLine;
            }
            return lsMensagem == "" ? aoExcecao.Message : lsMensagem.Trim();
        }
    }
}
