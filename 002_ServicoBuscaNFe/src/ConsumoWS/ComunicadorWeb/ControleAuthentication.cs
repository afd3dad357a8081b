/*
 * Authenticates a database connection when the server's major version is 17. It first reads the
 * server version. It then checks whether the connection is already authenticated. If it is not, it
 * runs a SET TEMPORARY OPTION CONNECTION_AUTHENTICATION command built from the company,
 * application and signature fields. Errors are logged, not thrown.
 */
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System;
using System.Data;

namespace ServicoComunicadorWeb
{
    public class ControleAuthentication
    {
        private string AUTH_COMPANY             = "Exemplo Sistemas SA";
        private string AUTH_CONNECTION_SIGNATURE = "<CONNECTION_SIGNATURE>";
        private string AUTH_APPLICATION          = "Domínio Contábil";
        private string SYBASE_VERSION_17         = "17";

        private ConexaoBanco iConexaoBanco;
        private ControleBancoCW icControleBanco;

        /// <summary>
        /// Returns true if the connection was already authenticated or the authentication command
        /// ran. Returns false for any other server version or on any exception, including a failure
        /// in the version query.
        /// </summary>
        public bool Authentication(ConexaoBanco aConexao)
        {
            // The controller is built from the connection passed in on every call, so the private
            // helpers always work on this call's connection.
            this.iConexaoBanco = aConexao;
            this.icControleBanco = new ControleBancoCW(iConexaoBanco);

            bool lbRetorno = false;
            try
            {
                if (isSybaseBaseVersion17())
                {
                    if (this.isConnectionAuthenticated())
                    {
                        lbRetorno = true;
                    }
                    else
                    {
                        // The SET TEMPORARY OPTION applies only to the current connection, which
                        // is why this runs once per connection.
                        string lsCmdAuthConnection = GetCmdAuthConnection();
                        this.iConexaoBanco.executaSQL(lsCmdAuthConnection);

                        lbRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método Authentication(): " + ex.Message);
            }
            return lbRetorno;
        }

        private string GetCmdAuthConnection()
        {
            // The option value is a single quoted string of Key=Value pairs, each ending in a
            // semicolon.
            return "SET TEMPORARY OPTION CONNECTION_AUTHENTICATION=" + "'Company=" + AUTH_COMPANY + ";" + "Application=" + AUTH_APPLICATION + ";" + "Signature=" + AUTH_CONNECTION_SIGNATURE + ";" + "'" + ";";
        }

        /// <summary>
        /// Any failure, a null table or a value other than exactly "Yes" counts as not
        /// authenticated.
        /// </summary>
        private bool isConnectionAuthenticated()
        {
            string lsSQL;
            string lsAutenticada = "No";
            bool lbRetorno = false;

            lsSQL = "SELECT DSDBA.C_CONNECTION_PROPERTY( 'Authenticated' )";
            try
            {
                using (DataTable ldtContoleVersao = this.icControleBanco.executeQuery(lsSQL, "C_CONNECTION_PROPERTY"))
                {
                    if (ldtContoleVersao != null)
                    {
                        // An empty result table throws here, and the catch below turns that into
                        // false.
                        lsAutenticada = Convert.ToString(ldtContoleVersao.Rows[0][0]);
                    }
                }
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método isConnectionAuthenticated(): " + ex.Message);
            }

            return (lsAutenticada == "Yes");
        }

        private bool isSybaseBaseVersion17()
        {
            bool lbRetorno;
            string lsSQL;
            string lsVersionSQL;
            string lsMajorSybaseVersion;

            lsSQL = "select @@version from dsdba.dummy";

            using (DataTable ldtContoleVersao = this.icControleBanco.executeQuery(lsSQL, "dummy"))
            {
                lsVersionSQL = Convert.ToString(ldtContoleVersao.Rows[0][0]);
                lsMajorSybaseVersion = lsVersionSQL.Substring(0, 2);
            }

            if (lsMajorSybaseVersion.Length == 1)
                lsMajorSybaseVersion = "0" + lsMajorSybaseVersion;

            lbRetorno = (lsMajorSybaseVersion == SYBASE_VERSION_17);

            return lbRetorno;
        }
    }
}
