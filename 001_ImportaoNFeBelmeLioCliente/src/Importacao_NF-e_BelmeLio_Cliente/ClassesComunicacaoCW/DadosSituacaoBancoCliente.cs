/*
 * Reads and writes one row of SITUACAO_BANCO_CLIENTE: a numeric situation code plus six text
 * columns, each a status field named after one component. As in the other classes, listaColunas is
 * the only map between column and property names. It is shared by the lazily built select text,
 * the DataRow constructor and alteraDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;
using Uteis.Enumeradores;
using static Uteis.Enumeradores.Enumerador;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosSituacaoBancoCliente : Dados
    {
        // Para os servicos apagarem as tabelas agora que já migraram pro cliente
        public static string isTabela = "SITUACAO_BANCO_CLIENTE";
        /// <summary>
        /// A constant status value offered to callers. Nothing in this class writes or compares it.
        /// </summary>
        public const string MIGRACAO_FINALIZADA = "X";
        private static string SQL;
        public static string isSQL
        {
            get
            {
                if (string.IsNullOrEmpty(SQL))
                {
                    // This runs lazily on first read, so listaColunas is already set even though
                    // its static initializer sits lower in the class. A static field initializer
                    // placed above listaColunas that read it would see null instead.
                    SQL = Dados.montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public Int64 codigoSituacao { get; set; }
        public string situacaoEFImportadorXMLBelmeLio { get; set; }
        public string situacaoGEConsultaWebServiceBelmeLio { get; set; }
        public string situacaoGEConsultaWebServiceBelmeLioCatalogo { get; set; }
        public string situacaoGEConsultaWebServiceBelmeLioComunicacao { get; set; }
        public string situacaoGEConsultaWebServiceBelmeLioErrosComunicacao { get; set; }
        public string situacaoGEConsultaWebServiceBelmeLioErrosNotas { get; set; }

        public DadosSituacaoBancoCliente() : base() { }
        public DadosSituacaoBancoCliente(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// The row is filled before Rows.Add, so it enters the table populated. If it breaks a
        /// table constraint, Add throws and the table keeps no new row.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow lDataRow = aDataTable.NewRow();
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> {

            new ParColunaPropriedade("CODIGO_SITUACAO" ,"codigoSituacao" ),
            new ParColunaPropriedade("SITUACAO_EFIMPORTADOR_XML_BELMELIO" ,"situacaoEFImportadorXMLBelmeLio" ),
            new ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO" ,"situacaoGEConsultaWebServiceBelmeLio" ),
            new ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO" ,"situacaoGEConsultaWebServiceBelmeLioCatalogo" ),
            new ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO" ,"situacaoGEConsultaWebServiceBelmeLioComunicacao" ),
            new ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO" ,"situacaoGEConsultaWebServiceBelmeLioErrosComunicacao" ),
            new ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS" ,"situacaoGEConsultaWebServiceBelmeLioErrosNotas" ),

        };
    }
}
