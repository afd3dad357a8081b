/*
 * Maps a record of three integers, Minutos, EsperaRespostasCas and EsperaRespostasFornecedores, to
 * and from DataRows through the Dados base class. The static Colunas list is used for reading,
 * writing and building the select text. Rows are read through the DataRow constructor and written
 * through alteraDataRow or criaDataRow. Only a select statement is built here; no insert text is
 * offered.
 */
namespace ServicoBuscaNFe
{
    using System.Collections.Generic;
    using System.Data;
    using Uteis.BancoBase;
    using Uteis.Comum;

    public class clsConfigServicoBuscaNFeParadaProcesso : Dados
    {
        public int Minutos
        {
            get { return this.minutos; }
            set { this.minutos = value; }
        }

        public int EsperaRespostasCas
        {
            get { return this.esperaRespostasCas; }
            set { this.esperaRespostasCas = value; }
        }

        public int EsperaRespostasFornecedores
        {
            get { return this.esperaRespostasFornecedores; }
            set { this.esperaRespostasFornecedores = value; }
        }
        
        /// <summary>
        /// A fresh object starts with Minutos at 1, while both waiting values keep the int default
        /// of 0; the Dados constructor is chained implicitly.
        /// </summary>
        public clsConfigServicoBuscaNFeParadaProcesso()
        {
            this.Minutos = 1;
        }
        public clsConfigServicoBuscaNFeParadaProcesso(System.Data.DataRow dtatualizacao) : 
            base(dtatualizacao, Colunas)
        {
            
        }

        public override void alteraDataRow(System.Data.DataRow row)
        {
            base.montaDataRow(this, Colunas, row);
        }

        /// <summary>
        /// The new row takes the table's schema from NewRow, and it is populated before Add so that
        /// constraint checks on Add see the real values.
        /// </summary>
        public override void criaDataRow(System.Data.DataTable tabela)
        {
            System.Data.DataRow row1 = tabela.NewRow();
            this.alteraDataRow(row1);
            tabela.Rows.Add(row1);
        }

        /// <summary>
        /// Built once from Colunas and cached statically for all instances. Because the check is
        /// IsNullOrEmpty, an empty result from montaSQLSelect would be rebuilt on each read.
        /// </summary>
        public static string SqlSelect
        {
            get
            {
                if (string.IsNullOrEmpty(sqlSelect))
                {
                    sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(a.j.쌭썱(), Colunas);
                }
                return sqlSelect;
            }
        }
        private static string sqlSelect;
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>() { new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썼(), a.j.쌭썝()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쌷(), a.j.쌭쎓()), new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썞(), a.j.쌭쎣()) };
        public const string NOME_TABELA = "GECOMUNICADOR_WEB_PARADA_PROCESSO";
        public const int PROCESSO_0 = 0;
        public const int PROCESSO_1 = 1;
        public const int PROCESSO_2 = 2;
        public const int PROCESSO_3 = 3;
        public const int PROCESSO_4 = 4;
        public const int PROCESSO_5 = 5;
        private int minutos;
        private int esperaRespostasCas;
        private int esperaRespostasFornecedores;
    }
}
