using System;
using System.Data;
using System.IO;
using ConexoesDBODBC;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Dados do driver ODBC do banco do escritório.
    /// </summary>
    public static class MainCW
    {
        public static string getDriverSybase()
        {
            return "Busca NF-e Escritório";
        }
    }

    /// <summary>
    /// Estrutura das tabelas do Busca NF-e no banco do escritório.
    /// </summary>
    public class trataBase
    {
        /// <summary>
        /// Cria as tabelas do Busca NF-e (com as linhas das versões): sem a tabela de versão de atualização o banco ainda não tem a estrutura.
        /// </summary>
        public void doEstrutura(ConexaoBanco aConexao)
        {
            try
            {
                // Any failure of this probe, not only a missing table, takes the create path.
                aConexao.getDadosSelect("SELECT VERSAO FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO", "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO");
            }
            catch (Exception)
            {
                // The resource name is the namespace plus the file name. If it does not match, the
                // stream is null and StreamReader throws ArgumentNullException.
                using (Stream loRecurso = typeof(trataBase).Assembly.GetManifestResourceStream("ImportacaoNFeBelmeLio.EstruturaBancoEscritorio.sql"))
                using (StreamReader loLeitor = new StreamReader(loRecurso))
                {
                    // string.Format fills {0} with Versao, so literal braces in the script must be
                    // doubled. The result is split on every ';', so no statement may contain a
                    // semicolon inside its text.
                    foreach (string lsComando in string.Format(loLeitor.ReadToEnd(), FuncoesBasicas.Versao).Split(';'))
                    {
                        aConexao.executaSQL(lsComando);
                    }
                }
            }
        }
    }

    /// <summary>
    /// O processo de busca de NF-e iniciado pela linha de comando (sem a tela).
    /// </summary>
    public class ServicoBuscaNotas
    {
        public void iniciarThread()
        {
            ControleThreadsCW.iniciarProcesso(false);
        }

        public void pararThreadAguardarFinalizacao()
        {
            ControleThreadsCW.interromperProcesso();
        }
    }
}

namespace Uteis
{
    /// <summary>
    /// Acesso da aplicação aos bancos: o arquivo do cliente e o usuário interno do escritório.
    /// </summary>
    public static class ApplicationCW
    {
        /// <summary>
        /// Joined to getDiretorioBanco to form the client database path.
        /// </summary>
        public static string getNomeMDB()
        {
            return "Contabil.db";
        }

        public static string getUsuario_Interno()
        {
            return global::Servico.DadosAplicacao.USUARIO_BANCO;
        }

        public static string getSenha_Interna()
        {
            return global::Servico.DadosAplicacao.SENHA_BANCO;
        }

        /// <summary>
        /// Returns the same value as getSenha_Interna.
        /// </summary>
        public static string getSenha_Interna_Acesso()
        {
            return global::Servico.DadosAplicacao.SENHA_BANCO;
        }
    }
}
