/*
 * Maps a record of Codigo, DataHora, IpMaquina, Uf and Empresa to and from DataRows through the
 * Dados base class. The static Colunas list of five column–property pairs drives each direction.
 * The DataRow constructor passes it to the base to read a row, alteraDataRow passes it to
 * montaDataRow to write one, and SqlSelect and SqlInsert build their statements from it.
 * criaDataRow is the path for adding a new row to a table.
 */
namespace ServicoBuscaNFe
{
    using Uteis.BancoBase;
    using Uteis.Comum;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class clsConfigServicoBuscaNFe : Dados
    {
        public long Codigo
        {
            get { return this.codigo; }
            set { this.codigo = value; }
        }

        public DateTime DataHora
        {
            get { return this.dataHora; }
            set { this.dataHora = value; }
        }

        public string IpMaquina
        {
            get { return this.ipMaquina; }
            set { this.ipMaquina = value; }
        }

        public int Uf
        {
            get { return this.uf; }
            set { this.uf = value; }
        }

        public int Empresa
        {
            get { return this.empresa; }
            set { this.empresa = value; }
        }

        /// <summary>
        /// DataHora is stamped from Utils.getDateTimeAtualMilisegundosTrucados when the object is
        /// built, not when its row is written.
        /// </summary>
        public clsConfigServicoBuscaNFe() : base()
        {
            this.DataHora = Utils.getDateTimeAtualMilisegundosTrucados();
        }
        /// <summary>
        /// No base call is written, but C# still chains to the parameterless Dados constructor;
        /// Codigo, Uf and Empresa stay at 0 until set.
        /// </summary>
        public clsConfigServicoBuscaNFe(string ipMaquina)
        {
            this.IpMaquina = ipMaquina;
            this.DataHora = Utils.getDateTimeAtualMilisegundosTrucados();
        }

        /// <summary>
        /// DataHora is not stamped here, so every field value comes from whatever the base
        /// constructor takes from the row through Colunas.
        /// </summary>
        public clsConfigServicoBuscaNFe(System.Data.DataRow dtatualizacao) : 
            base(dtatualizacao, Colunas)
        {
            
        }

        public override void alteraDataRow(System.Data.DataRow row)
        {
            base.montaDataRow(this, Colunas, row);
        }

        /// <summary>
        /// The row is filled before Rows.Add because DataTable checks its constraints, such as
        /// non-null and unique columns, when a row is added.
        /// </summary>
        public override void criaDataRow(System.Data.DataTable tabela)
        {
            System.Data.DataRow row1 = tabela.NewRow();
            this.alteraDataRow(row1);
            tabela.Rows.Add(row1);
        }

        /// <summary>
        /// Built on first read and cached in a static field shared by all instances, as SqlInsert
        /// is. Later edits to the public Colunas list are not reflected in the cached text. Because
        /// of the IsNullOrEmpty check, an empty result would be rebuilt on every read.
        /// </summary>
        public static string SqlSelect
        {
            get
            {
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(a.j.쌭쎗(), Colunas);
                }
                return sqlSelect;
            }
        }
        public static string SqlInsert
        {
            get
            {
                if (string.IsNullOrEmpty(sqlInsert))
                {
                    sqlInsert = Uteis.BancoBase.Dados.montaSQLInsert(a.j.쌭쎗(), Colunas);
                }
                return sqlInsert;
            }
        }
        private static string sqlSelect;
        private static string sqlInsert;
        /// <summary>
        /// Only the first pair passes a third argument of true.
        /// </summary>
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>() { 
            new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎕(), a.j.쌭썄(), true), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썘(), a.j.쌭쎟()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎏(), a.j.쎖썛()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쌳(), a.j.쌭썓()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎛(), a.j.쌭썐()) };
        private long codigo;
        private DateTime dataHora;
        private string ipMaquina;
        private int uf;
        private int empresa;
        public const int VALOR_INDEFINIDO = -1;
        public const int VALOR_PADRAO = 1;
        public const int TIPO_0 = 0;
        public const int TIPO_1 = 1;
        public const int TIPO_2 = 2;
        public const int TIPO_3 = 3;
        public const int TIPO_4 = 4;
        public const int TIPO_5 = 5;
        public const int TIPO_6 = 6;
        public const int TIPO_7 = 7;
        public const int TIPO_8 = 8;
        public const int TIPO_9 = 9;
        public const string NOME_TABELA = "GECOMUNICADOR_WEB_LOGS";
    }
}
