/*
 * Wraps GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO rows, each holding a sequencial, a situation
 * text, and that situation's date and date-time, converted through listaColunas in both
 * directions. isTabela is a settable static, and isSQL freezes whatever value it holds at the
 * first read.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLioComunicacao : Uteis.BancoBase.Dados
    {
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO";
        private static string SQL;

        public static string isSQL
        {
            get
            {
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        /// <summary>
        /// None of the four entries in listaColunas passes the third true argument that other
        /// wrappers give their first column.
        /// </summary>
        public long sequencial { get; set; }
        /// <summary>
        /// dataSituacao and dataHoraSituacao are separate DateTime values, and nothing here keeps
        /// the date of one equal to the other.
        /// </summary>
        public DateTime dataSituacao { get; set; }
        public DateTime dataHoraSituacao { get; set; }
        public string situacao { get; set; }
        public DadosGEConsultaWebServiceBelmeLioComunicacao()
        {

        }

        public DadosGEConsultaWebServiceBelmeLioComunicacao(DataRow aDataRow)
            : base(aDataRow, listaColunas)
        {

        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            // The row is created with the table schema, filled, then added.
            DataRow row = aDataTable.NewRow();
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL","sequencial"),
			new ParColunaPropriedade("DATA_SITUACAO","dataSituacao"),
			new ParColunaPropriedade("DATA_HORA_SITUACAO","dataHoraSituacao"),
			new ParColunaPropriedade("SITUACAO","situacao"),
		};
    }
}
