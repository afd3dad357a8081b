/*
 * Carries one EFATENDIMENTO_NFE_XML row: an int taken from I_CATALOGO and the XML content as raw
 * bytes from CONTEUDO_XML. Loading, writing and the select text all go through the two-entry
 * listaColunas handed to the base Dados helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{

    public class DadosEFAtendimentoNFEXML : Uteis.BancoBase.Dados
    {
        #region Propriedades para acesso ao Banco de Dados

        public const string isTabela = "EFATENDIMENTO_NFE_XML";

        private static string SQL;
        public static string isSQL { get { if (String.IsNullOrEmpty(SQL)) SQL = montaSQLSelect(isTabela, listaColunas); return SQL; } }
        #endregion
        private int varcatalogo;

        private byte[] varconteudoXML;
        public int catalogo
        {
            get { return varcatalogo; }
            set { varcatalogo = value; }
        }
        /// <summary>
        /// The getter returns the stored array itself and the setter keeps the caller's array, so a
        /// change to that array on either side shows in this object.
        /// </summary>
        public byte[] conteudoXML
        {
            get { return varconteudoXML; }
            set { varconteudoXML = value; }
        }

        public DadosEFAtendimentoNFEXML() : base()
        {
        }

        public DadosEFAtendimentoNFEXML(DataRow aDataRow) : base(aDataRow, listaColunas)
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
        public static List<Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<Uteis.BancoBase.ParColunaPropriedade>()
        {
            new Uteis.BancoBase.ParColunaPropriedade("I_CATALOGO", "catalogo"),
            new Uteis.BancoBase.ParColunaPropriedade("CONTEUDO_XML", "conteudoXML")
        };


    }


}
