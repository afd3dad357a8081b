/*
 * Row class for AUSITUACAO_INICIALIZACAO holding one SITUACAO integer, copied to and from DataRows
 * through listaColunas.
 */
using System.Collections.Generic;
using System.Data;
using Uteis;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosGEAuditoria : Dados
    {
        public static string isTabela = "AUSITUACAO_INICIALIZACAO";
        private static string SQL;

        private int _situacao;

        /// <summary>
        /// Built from isTabela and listaColunas on first access, then returned from the cached SQL
        /// field.
        /// </summary>
        public static string isSQL { get { if (string.IsNullOrEmpty(DadosGEAuditoria.SQL)) { DadosGEAuditoria.SQL = montaSQLSelect(DadosGEAuditoria.isTabela, listaColunas); } return DadosGEAuditoria.SQL; } }

        public int situacao { get => _situacao; set => _situacao = value; }

        public DadosGEAuditoria() : base() { }
        public DadosGEAuditoria(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// Takes a row from aDataTable's schema, fills it through alteraDataRow and appends it.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow ldrDados = aDataTable.NewRow();
            alteraDataRow(ldrDados);
            aDataTable.Rows.Add(ldrDados);
        }

        public static List<global::Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<global::Uteis.BancoBase.ParColunaPropriedade>() {
      // The only mapped column, so the SELECT and row copies cover just situacao.
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO", "situacao"),
    };
    }
}
