/*
 * Moves the four GECERTIFICADOSDIGITAIS columns between a DataRow and typed properties.
 * listaColunas pairs each column with a property; the DataRow constructor hands that list to the
 * Dados base to load a row, and alteraDataRow and criaDataRow use it to write the properties back
 * into an existing or new row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis.Comum;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    
    public class DadosGECertificadosDigitais : Dados
    {
        
        public static string isTabela = "GECERTIFICADOSDIGITAIS";

        private static string SQL;
        /// <summary>
        /// The SELECT text is built by montaSQLSelect on first read and kept in SQL. Later edits to
        /// isTabela or listaColunas do not change the kept text, and an empty result is rebuilt on
        /// the next read.
        /// </summary>
        public static string isSQL
        {
            get
            {
                if (String.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>() {
new ParColunaPropriedade("CODI_CON", "codiCon")
,new ParColunaPropriedade("ORIGEM", "origem")
,new ParColunaPropriedade("CONTEUDO", "conteudo")
,new ParColunaPropriedade("SENHA_CERTIFICADO", "senhaCertificado")
 } ;

        public int codiCon { get; set; }
        public int origem { get; set; }
        public byte[] conteudo { get; set; }
        public string senhaCertificado { get; set; }


        public DadosGECertificadosDigitais()
        {
        }

        public DadosGECertificadosDigitais(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            this.montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow newRow=aDataTable.NewRow();
            this.alteraDataRow(newRow);
            aDataTable.Rows.Add(newRow);
        }
    } 
}
