/*
 * Holds one GECONSULTA_WEB_SERVICE_MENSAGEM row, a long code and a message text, mapped through
 * the two-pair listaColunas used by the base Dados helpers and the cached isSQL select.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceMensagem : Uteis.BancoBase.Dados
    {
        #region Propriedades para acesso ao Banco de Dados

        public const string isTabela = "GECONSULTA_WEB_SERVICE_MENSAGEM";

        private static string SQL;
        public static string isSQL { get { if (String.IsNullOrEmpty(SQL)) SQL = montaSQLSelect(isTabela, listaColunas); return SQL; } }
        #endregion
        private long varcodigo;

        private string varmensagem;
        public long codigo
        {
            get { return varcodigo; }
            set { varcodigo = value; }
        }
        public string mensagem
        {
            get { return varmensagem; }
            set { varmensagem = value; }
        }
        

        public DadosGEConsultaWebServiceMensagem() : base()
        {
            // Runs after base() and gives each new instance codigo 1 instead of 0; the DataRow
            // constructor does not do this, so there codigo keeps whatever the base constructor
            // leaves in it.
            codigo = 1;


        }

        public DadosGEConsultaWebServiceMensagem(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow workrow = aDataTable.NewRow();
            alteraDataRow(workrow);
            aDataTable.Rows.Add(workrow);
        }
        /// <summary>
        /// CODIGO is the only pair built with a third argument, true; what that flag does is up to
        /// ParColunaPropriedade and the helpers that read it.
        /// </summary>
        public static List<Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<Uteis.BancoBase.ParColunaPropriedade>()
        {
            new Uteis.BancoBase.ParColunaPropriedade("CODIGO", "codigo", true),
            new Uteis.BancoBase.ParColunaPropriedade("MENSAGEM", "mensagem")
        };


    }
} 
