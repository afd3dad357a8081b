using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using ConexoesDBODBC;
using Mono.Data.Sqlite;

namespace ServicoComunicadorWeb.BancoCW
{
    /// <summary>
    /// Conexao com o banco SQLite do cliente (arquivo ao lado do executavel).
    /// O SQL compartilhado com o escritorio e escrito para o Sybase: o esquema BETHADBA e
    /// CURRENT DATE / CURRENT TIMESTAMP sao ajustados ao SQLite. Um arquivo novo recebe a estrutura do banco.
    /// </summary>
    public class ConexaoSQLite : ConexaoBanco
    {
        public const string RECURSO_ESTRUTURA = "ServicoComunicadorWeb.BancoCW.EstruturaBancoCliente.sql";
        private static readonly Regex ioEsquema = new Regex(@"\bBETHADBA\.", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ioCurrent = new Regex(@"\bCURRENT\s+(DATE|TIMESTAMP|TIME)\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public string isArquivo { get; private set; }

        public ConexaoSQLite(string asArquivo)
            : base(montaStringConexao(asArquivo))
        {
            isArquivo = asArquivo;
        }

        private static string montaStringConexao(string asArquivo)
        {
            if (asArquivo.IndexOf("Data Source", StringComparison.OrdinalIgnoreCase) >= 0)
                return asArquivo;
            return "Data Source=" + asArquivo + ";Version=3";
        }

        protected override DbProviderFactory getFabrica()
        {
            return SqliteFactory.Instance;
        }

        protected override string preparaSQL(string asSQL)
        {
            return ioCurrent.Replace(ioEsquema.Replace(asSQL, ""), m => "CURRENT_" + m.Groups[1].Value.ToUpperInvariant());
        }

        public override void conectar()
        {
            string lsArquivo = new SqliteConnectionStringBuilder(isStringConexao).DataSource;
            bool lbNovo = !string.IsNullOrEmpty(lsArquivo) && lsArquivo != ":memory:" && !File.Exists(lsArquivo);
            base.conectar();
            if (lbNovo)
                criarEstrutura();
        }

        /// <summary>
        /// Cria as tabelas do banco do cliente, na versao que a aplicacao espera
        /// </summary>
        public void criarEstrutura()
        {
            using (Stream loRecurso = Assembly.GetExecutingAssembly().GetManifestResourceStream(RECURSO_ESTRUTURA))
            using (StreamReader loLeitor = new StreamReader(loRecurso))
            {
                executaSQL(loLeitor.ReadToEnd());
            }
        }
    }
}
