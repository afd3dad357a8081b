namespace ComunicadorWeb.Controles
{
    using System;
    using Microsoft.Win32;
    using System.Collections.Generic;

    /// <summary> dados da sessão da aplicação visual </summary>
    public static class ControleSessao
    {
        public static string isDiretorioCertificados { get; private set; }

        /// <summary> conexão escolhida para a importação (nome da conexão ou arquivo do banco) </summary>
        public static string sNomeArquivoImportacao { get; set; }

        public static bool iSessaoBanco { get; set; }

        /// <summary> a aplicação usa o banco do sistema contábil do escritório (Sybase), não o banco SQLite do cliente </summary>
        public static bool iTipoAplicacaoCliente
        {
            get { return global::Servico.DadosAplicacao.ibEscritorio; }
        }

        public static void setDiretorioCertificados(string asDiretorio)
        {
            isDiretorioCertificados = asDiretorio;
        }

        /// <summary> o escritório chamou a aplicação com a conexão do seu banco: cada banco tem a sua instância </summary>
        public static bool ibUsarBancoProprioComunicador()
        {
            return ImportacaoNFeBelmeLio.FuncoesBasicas.isConexaoImportarArquivoXMLCarregar();
        }
    }

    /// <summary> dados da aplicação no registro do sistema </summary>
    public static class ControleRegistro
    {
        private const string CHAVE_FONTES_ODBC = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";

        /// <summary> execução como escritório (helper das empresas clientes) </summary>
        public static bool helper
        {
            get { return global::Servico.DadosAplicacao.ibEscritorio; }
        }

        /// <summary> execução sem a janela (console): as guias não são recarregadas </summary>
        public static bool ibConsole { get; set; }

        /// <summary> conexões ODBC do usuário, a última usada primeiro </summary>
        public static string[] getConexoesODBC()
        {
            List<string> llConexoes = new List<string>(getTodasConexoesODBC());
            string lsUltima = ServicoComunicadorWeb.ControleINI.getNomeUltimaConexaoINI();
            if (llConexoes.Remove(lsUltima))
                llConexoes.Insert(0, lsUltima);
            return llConexoes.ToArray();
        }

        /// <summary> todas as conexões ODBC do usuário e da máquina </summary>
        public static string[] getTodasConexoesODBC()
        {
            List<string> llConexoes = new List<string>();
            foreach (RegistryKey lChaveBase in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey lChave = lChaveBase.OpenSubKey(CHAVE_FONTES_ODBC))
                {
                    if (lChave != null)
                        foreach (string lsNome in lChave.GetValueNames())
                            if (!llConexoes.Contains(lsNome))
                                llConexoes.Add(lsNome);
                }
            }
            return llConexoes.ToArray();
        }
    }
}
