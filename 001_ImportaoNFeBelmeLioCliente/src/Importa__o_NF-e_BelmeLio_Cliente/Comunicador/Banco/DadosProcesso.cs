/*
 * Represents the GECOMUNICADOR_WEB_PROCESSO record with station name, process situation and last
 * alive timestamp, mapped to columns through the Dados base class. isSQL caches the select text
 * built on first read. situacaoProcesso takes PROCESSO_INICIADO (1) or PROCESSO_PARADO (0). New
 * instances default codigo to 1.
 */
using System;
using Uteis.BancoBase;
using System.Data;
using System.Collections.Generic;

namespace ServicoComunicadorWeb.Banco
{
    public class DadosProcesso : Dados
    {

        public const string isTabela = "GECOMUNICADOR_WEB_PROCESSO";

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>()
        {
              new ParColunaPropriedade("CODIGO","codigo")
            , new ParColunaPropriedade("NOME_ESTACAO","nomeEstacao")
            , new ParColunaPropriedade("SITUACAO_PROCESSO","situacaoProcesso")
            , new ParColunaPropriedade("DATA_HORA_ALIVE","dataHoraAlive")
        };

        private static string SQL;

        //Constantes relativas a Situação do Processo
        public const int PROCESSO_INICIADO  = 1;
        /// <summary>
        /// A freshly constructed object leaves situacaoProcesso at 0, which already equals
        /// PROCESSO_PARADO.
        /// </summary>
        public const int PROCESSO_PARADO = 0;

        public static string isSQL
        {
            get
            {
                if (String.IsNullOrEmpty(SQL ))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        
        public int codigo { get; set; }
        public string nomeEstacao { get; set; }
        public int situacaoProcesso { get; set; }
        /// <summary>
        /// Left at DateTime.MinValue unless set or loaded from a row.
        /// </summary>
        public DateTime dataHoraAlive { get; set; }

        public DadosProcesso()
        {
            // Every object built this way carries codigo 1, while objects loaded from a DataRow
            // take the code stored in the row.
            this.codigo = 1;
        }
        public DadosProcesso(DataRow aDataRow) :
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
            alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

    }
}
