/*
 * Represents the GECOMUNICADOR_WEB_PARADA_PROCESSO record, which holds a code, an action on the
 * process and a minutes value, mapped to columns through the Dados base class like the other Banco
 * classes. acaoProcesso takes the ACAO_ constants, from no action through pause, paused, resume
 * and interrupt to waiting for reconnection. New instances default codigo to 1.
 */
using System;
using Uteis.BancoBase;
using System.Data;
using System.Collections.Generic;

namespace ServicoComunicadorWeb.Banco
{
    public class DadosParadaProcesso : Dados
    {

        public const string isTabela = "GECOMUNICADOR_WEB_PARADA_PROCESSO";

        //Constantes relativas a Ação ao Processo
        public const int ACAO_PROCESSO_SEM_ACAO = 0;
        public const int ACAO_PROCESSO_PAUSAR = 1;
        public const int ACAO_PROCESSO_PAUSADO = 2;
        public const int ACAO_PROCESSO_RETOMAR = 3;
        public const int ACAO_PROCESSO_INTERROMPER = 4;
        public const int ACAO_AGUARDAR_RECONEXAO = 5;

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>()
        {
              new ParColunaPropriedade("CODIGO","codigo")
            , new ParColunaPropriedade("ACAO_PROCESSO","acaoProcesso")
            , new ParColunaPropriedade("MINUTOS_MIGRACAO","minutosMigracao")
        };

        private static string SQL;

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
        public int acaoProcesso { get; set; }
        public int minutosMigracao { get; set; }

        public DadosParadaProcesso()
        {
            // Every object built this way carries codigo 1, unlike objects loaded from a DataRow,
            // whose code comes from the row.
            this.codigo = 1;
        }
        public DadosParadaProcesso(DataRow aDataRow) :
            base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            // The row is populated before Rows.Add, so it joins the table with its values already
            // set.
            DataRow row = aDataTable.NewRow();
            alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

    }
}
