using System;
using System.Data.Common;
using System.Data.Odbc;

namespace ConexoesDBODBC
{
    /// <summary>
    /// Conexao ODBC com o banco Sybase SQL Anywhere do escritorio (DSN, usuario, senha e nome da conexao)
    /// </summary>
    public class MultiConexaoSybase : ConexaoBanco
    {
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
