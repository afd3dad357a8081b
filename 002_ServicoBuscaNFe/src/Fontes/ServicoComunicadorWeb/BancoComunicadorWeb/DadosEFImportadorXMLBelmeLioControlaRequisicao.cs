/*
 * Represents one EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO row: a code, a machine name, a user
 * and a date-time. As in the other table classes, the four-pair listaColunas is given to the base
 * constructor, to montaDataRow in alteraDataRow, and to montaSQLSelect for the cached isSQL
 * select.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{

    public class DadosEFImportadorXMLBelmeLioControlaRequisicao : Uteis.BancoBase.Dados
    {
        #region Propriedades para acesso ao Banco de Dados

        public const string isTabela = "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO";

        private static string SQL;
        public static string isSQL { get { if (String.IsNullOrEmpty(SQL)) SQL = montaSQLSelect(isTabela, listaColunas); return SQL; } }
        #endregion
        private int varcodigo;
        private string varnomeMaquina;
        private string varusuario;
        /// <summary>
        /// Non-nullable, so an instance from the parameterless constructor holds DateTime.MinValue
        /// here until a value is set.
        /// </summary>
        private DateTime varDateHora;
        public int codigo
        {
            get { return varcodigo; }
            set { varcodigo = value; }
        }
        public string nomeMaquina
        {
            get { return varnomeMaquina; }
            set { varnomeMaquina = value; }
        }
        public string usuario
        {
            get { return varusuario; }
            set { varusuario = value; }
        }
        /// <summary>
        /// Paired with column DATE_HORA under the property name dateHora; the pair string follows
        /// this spelling, not the field's varDateHora.
        /// </summary>
        public DateTime dateHora
        {
            get { return varDateHora; }
            set { varDateHora = value; }
        }

        public DadosEFImportadorXMLBelmeLioControlaRequisicao() : base()
        {
        }

        public DadosEFImportadorXMLBelmeLioControlaRequisicao(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// Appends this object as a new row: NewRow gives a detached row with the table's columns,
        /// alteraDataRow fills it, and Rows.Add attaches it.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow workrow = aDataTable.NewRow();
            alteraDataRow(workrow);
            aDataTable.Rows.Add(workrow);
        }
        public static List<Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<Uteis.BancoBase.ParColunaPropriedade>()
        {
            new Uteis.BancoBase.ParColunaPropriedade("CODIGO", "codigo"),
            new Uteis.BancoBase.ParColunaPropriedade("NOME_MAQUINA", "nomeMaquina"),
            new Uteis.BancoBase.ParColunaPropriedade("USUARIO", "usuario"),
            new Uteis.BancoBase.ParColunaPropriedade("DATE_HORA", "dateHora")
        };


    }


}
