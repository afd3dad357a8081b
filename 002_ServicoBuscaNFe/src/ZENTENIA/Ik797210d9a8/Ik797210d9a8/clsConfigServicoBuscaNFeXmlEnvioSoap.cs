/*
 * Maps a single integer, MensagemId, to and from DataRows through the Dados base class using a
 * one-pair Colunas list. It also builds a cached select statement from NomeTabela and that list.
 * criaDataRow fills a new schema row through alteraDataRow before adding it to the table.
 */
namespace ServicoBuscaNFe
{
    using System.Collections.Generic;
    using System.Data;
    using Uteis.BancoBase;

    public class clsConfigServicoBuscaNFeXmlEnvioSoap : Dados
    {
        public int MensagemId
        {
            get { return this.mensagemId; }
            set { this.mensagemId = value; }
        }


        /// <summary>
        /// MensagemId starts at 0 until it is set or read from a row.
        /// </summary>
        public clsConfigServicoBuscaNFeXmlEnvioSoap() : base()
        {
            
        }
        public clsConfigServicoBuscaNFeXmlEnvioSoap(System.Data.DataRow dtatualizacao) : 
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
        /// Cached on first read, so later changes to NomeTabela or Colunas are not picked up.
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
        public static string NomeTabela = a.j.쌭쎩();
        private static string sqlSelect;
        public static List<ParColunaPropriedade> Colunas = new List<ParColunaPropriedade>() { new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎠(), a.j.쌭쌴()) };
        private int mensagemId;
    }
}
