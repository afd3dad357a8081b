/*
 * Represents rows of the GECOMUNICADOR_WEB_LOGS table through the Dados base class. listaColunas
 * pairs each column name with a property name. isSQL and isSQLInsert cache the text that the
 * base's montaSQLSelect and montaSQLInsert build from the table name and that list. The type and
 * origin constants classify each entry as an error or as information, and record which thread
 * wrote it. alteraDataRow and criaDataRow copy the properties into a DataRow with montaDataRow.
 */
using System;
using Uteis.BancoBase;
using Uteis.Comum;
using System.Data;
using System.Collections.Generic;

namespace ServicoComunicadorWeb.Banco
{
    public class DadosLog : Dados
    {

        //Constantes relativas ao Tipo
        public const int TIPO_ERRO = -1;
        public const int TIPO_INFORMACAO = 1;

        //Constantes que retorna a thread que lançou o LOG
        public const int ORIGEM_LINHA_PRINCIPAL = 0;
        public const int ORIGEM_THREAD_PARADA_PROCESSO = 1;
        public const int ORIGEM_THREAD_DOWNLOAD = 2;
        public const int ORIGEM_THREAD_ENVIA = 3;
        public const int ORIGEM_THREAD_EXCLUSAO = 4;
        public const int ORIGEM_THREAD_AUTO_UPDATE = 5;
        public const int ORIGEM_THREAD_ROTEADOR_ESCRITORIO = 6;
        public const int ORIGEM_THREAD_ALIVE_ESCRITORIO = 7;
        public const int ORIGEM_THREAD_MENSAGENS = 8;
        public const int ORIGEM_THREAD_ROTEADOR_CLIENTE = 9;

        public const string isTabela = "GECOMUNICADOR_WEB_LOGS";

        /// <summary>
        /// The second value of each pair is spelled exactly like a property declared below. A
        /// column added here needs a matching property.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>()
        {
              new ParColunaPropriedade("SEQUENCIAL","sequencial",true)
            , new ParColunaPropriedade("DATA_HORA","dataHora")
            , new ParColunaPropriedade("MENSAGEM","mensagem")
            , new ParColunaPropriedade("TIPO","tipo")
            , new ParColunaPropriedade("ORIGEM","origem")
        };

        private static string SQL;
        private static string SQLInsert;

        public static string isSQL
        {
            get
            {
                // Built on first read and cached in a static field. Access is not synchronised, so
                // two threads reading it first may both build it.
                if (String.IsNullOrEmpty(SQL ))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public static string isSQLInsert
        {
            get
            {
                if (String.IsNullOrEmpty(SQLInsert))
                {
                    SQLInsert = montaSQLInsert(isTabela, listaColunas);
                }
                return SQLInsert;
            }
        }
        
        public long sequencial { get; set; }
        public DateTime dataHora { get; set; }
        public string mensagem { get; set; }
        public int tipo { get; set; }
        public int origem { get; set; }

        public DadosLog()
        {
            // The timestamp is set when the object is constructed, not when it is written to the
            // table.
            this.dataHora = Utils.getDateTimeAtualMilisegundosTrucados ();
        }
        public DadosLog(string asMensagem)
        {
            this.mensagem = asMensagem;
            this.dataHora = Utils.getDateTimeAtualMilisegundosTrucados();
        }

        /// <summary>
        /// Values come from the row through the base constructor. Unlike the other constructors, no
        /// timestamp is set here.
        /// </summary>
        public DadosLog (DataRow aDataRow):
            base(aDataRow, listaColunas)
        {
            
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow row = aDataTable.NewRow();
            // NewRow gives a row with the table's schema. It is filled before Rows.Add, so it
            // enters the table already populated.
            alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

    }
}
