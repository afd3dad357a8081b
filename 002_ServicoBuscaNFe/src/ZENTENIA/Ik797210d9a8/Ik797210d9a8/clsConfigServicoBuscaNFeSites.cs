/*
 * Maps a site entry of Codigo, Provedor, Url, Login, Senha, UsuarioBloqueado and Chave to and from
 * DataRows through the Dados base class. The static Colunas list of seven column–property pairs is
 * shared by the DataRow constructor, alteraDataRow and the SqlSelect builder, which also reads
 * NomeTabela. New rows go through criaDataRow, which fills a schema row before adding it to the
 * table.
 */
namespace ServicoBuscaNFe
{
    using Uteis.BancoBase;
    using Uteis.Comum;
    using System.Collections.Generic;
    using System.Data;

    public class clsConfigServicoBuscaNFeSites : Dados
    {
        public long Codigo
        {
            get { return this.codigo; }
            set { this.codigo = value; }
        }
        
        public string Provedor
        {
            get { return this.provedor; }
            set { this.provedor = value; }
        }

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        public string Login
        {
            get { return this.login; }
            set { this.login = value; }
        }

        public string Senha
        {
            get { return this.senha; }
            set { this.senha = value; }
        }

        public string UsuarioBloqueado
        {
            get { return this.usuarioBloqueado; }
            set { this.usuarioBloqueado = value; }
        }

        public string Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        /// <summary>
        /// Every field keeps its default here: Codigo is 0 and each string is null until it is set
        /// or read from a row.
        /// </summary>
        public clsConfigServicoBuscaNFeSites() : base()
        {
            
        }

        public clsConfigServicoBuscaNFeSites(System.Data.DataRow dtatualizacao) : 
            base(dtatualizacao, Colunas)
        {
            
        }

        public override void alteraDataRow(System.Data.DataRow row)
        {
            base.montaDataRow(this, Colunas, row);
        }

        public override void criaDataRow(System.Data.DataTable tabela)
        {
            System.Data.DataRow row1 = tabela.NewRow();
            this.alteraDataRow(row1);
            tabela.Rows.Add(row1);
        }

        /// <summary>
        /// The text is assembled once from NomeTabela and Colunas and cached in a static field. If
        /// NomeTabela is reassigned after the first read, SqlSelect still returns the statement
        /// built with the earlier name.
        /// </summary>
        public static string SqlSelect
        {
            get
            {
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(NomeTabela, Colunas);
                }
                return sqlSelect;
            }
        }
        /// <summary>
        /// Static initializers run in textual order, so NomeTabela is set before Colunas. SqlSelect
        /// is a property, so it only runs once both are ready.
        /// </summary>
        public static string NomeTabela = a.j.쌭썯();
        private static string sqlSelect;
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>() {
             new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썠(), a.j.쌭썻()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎊(), a.j.쌭썌()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎞(), a.j.쌭쎀()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎨(), a.j.쌭썁()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썍(), a.j.쌭썩()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썪(), a.j.쌭쎆()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썡(), a.j.쌭쌯()) };
        public const string MARCADO = "X";
        private long codigo;
        private string provedor;
        private string url;
        private string login;
        private string senha;
        private string usuarioBloqueado;
        private string chave;
    }
}
