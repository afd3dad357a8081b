/*
 * Mirrors one row of EFATENDIMENTO_NFE_CATALOGO: ids (iCatalogo, codiEmp, sequencial), type codes,
 * the key text, emission and download dates and int status flags. The static listaColunas pairs
 * each of the twelve columns with its property. It is what the base Dados helpers receive in the
 * DataRow constructor, alteraDataRow and the lazily built isSQL. criaDataRow appends a new row by
 * creating it from the table, filling it through alteraDataRow and then adding it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{

    public class DadosEFAtendimentoNFECatalogo : Uteis.BancoBase.Dados
    {
        #region Propriedades para acesso ao Banco de Dados

        public const string isTabela = "EFATENDIMENTO_NFE_CATALOGO";

        private static string SQL;
        /// <summary>
        /// Built once from isTabela and the twelve pairs on first read, then served from the static
        /// cache to all instances.
        /// </summary>
        public static string isSQL { get { if (String.IsNullOrEmpty(SQL)) SQL = montaSQLSelect(isTabela, listaColunas); return SQL; } }
        #endregion
        private int variCatalogo;
        private int varcodiEmp;
        private int varsequencial;
        private int vartipo;
        /// <summary>
        /// Non-nullable, like varDataBaixado: until set, a new instance holds DateTime.MinValue
        /// rather than null, so an unset date looks the same as that value.
        /// </summary>
        private DateTime varemissao;
        /// <summary>
        /// baixado, importada and XMLexcluido are ints, not bools; this class puts no range on them
        /// and keeps whatever the row or caller supplies.
        /// </summary>
        private int varbaixado;
        private int varimportada;
        private string varchave;
        private DateTime varDataBaixado;
        private int varorigemXML;
        private int varXMLexcluido;
        private int vartipoNota;
        public int iCatalogo
        {
            get { return variCatalogo; }
            set { variCatalogo = value; }
        }
        public int codiEmp
        {
            get { return varcodiEmp; }
            set { varcodiEmp = value; }
        }
        public int sequencial
        {
            get { return varsequencial; }
            set { varsequencial = value; }
        }
        public int tipo
        {
            get { return vartipo; }
            set { vartipo = value; }
        }
        public DateTime emissao
        {
            get { return varemissao; }
            set { varemissao = value; }
        }
        public int baixado
        {
            get { return varbaixado; }
            set { varbaixado = value; }
        }
        public int importada
        {
            get { return varimportada; }
            set { varimportada = value; }
        }
        public string chave
        {
            get { return varchave; }
            set { varchave = value; }
        }
        public DateTime dataBaixado
        {
            get { return varDataBaixado; }
            set { varDataBaixado = value; }
        }
        public int origemXML
        {
            get { return varorigemXML; }
            set { varorigemXML = value; }
        }
        public int XMLexcluido
        {
            get { return varXMLexcluido; }
            set { varXMLexcluido = value; }
        }
        public int tipoNota
        {
            get { return vartipoNota; }
            set { vartipoNota = value; }
        }
        



        /// <summary>
        /// New instances keep the defaults: 0 for the ints, null for chave and DateTime.MinValue
        /// for both dates.
        /// </summary>
        public DadosEFAtendimentoNFECatalogo() : base()
        {
        }

        public DadosEFAtendimentoNFECatalogo(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// Creates the row from aDataTable so it has the table's columns, fills it through
        /// alteraDataRow while still detached, then adds it, so the row joins the table only once
        /// it is populated.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow workrow = aDataTable.NewRow();
            alteraDataRow(workrow);
            aDataTable.Rows.Add(workrow);
        }
        /// <summary>
        /// I_CATALOGO maps here to iCatalogo; DadosEFAtendimentoNFEXML in this namespace maps the
        /// same column name to its property catalogo.
        /// </summary>
        public static List<Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<Uteis.BancoBase.ParColunaPropriedade>()
        {
            new Uteis.BancoBase.ParColunaPropriedade("I_CATALOGO", "iCatalogo"),
            new Uteis.BancoBase.ParColunaPropriedade("CODI_EMP", "codiEmp"),
            new Uteis.BancoBase.ParColunaPropriedade("SEQUENCIAL", "sequencial"),
            new Uteis.BancoBase.ParColunaPropriedade("TIPO", "tipo"),
            new Uteis.BancoBase.ParColunaPropriedade("EMISSAO", "emissao"),
            new Uteis.BancoBase.ParColunaPropriedade("BAIXADO", "baixado"),
            new Uteis.BancoBase.ParColunaPropriedade("IMPORTADA", "importada"),
            new Uteis.BancoBase.ParColunaPropriedade("CHAVE", "chave"),
            new Uteis.BancoBase.ParColunaPropriedade("DATA_BAIXADO", "dataBaixado"),            
            new Uteis.BancoBase.ParColunaPropriedade("ORIGEM_XML", "origemXML"),
            new Uteis.BancoBase.ParColunaPropriedade("XML_EXCLUIDO", "XMLexcluido"),
            new Uteis.BancoBase.ParColunaPropriedade("TIPO_NOTA", "tipoNota")
        };


    }


}
