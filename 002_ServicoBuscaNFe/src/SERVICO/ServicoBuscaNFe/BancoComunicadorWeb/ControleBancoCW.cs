/*
 * Reads and writes the service's tables through one shared ConexaoBanco connection held in
 * iConexao. Each method builds SQL text from an entity type's static isSQL select and runs it with
 * getDadosSelect. Loaders wrap the first row, or every row, in an entity object. Save methods
 * select the record by its key, let the entity edit the existing row (alteraDataRow) or add one
 * (criaDataRow), and then send only the changed rows back through updateDataTable. Delete methods
 * either mark the loaded rows Deleted and persist that, or run a DELETE or UPDATE statement
 * directly with executaSQL.
 */
using ConexoesDBODBC;
using ServicoComunicadorWeb.Banco;
using ServicoComunicadorWeb.BancoCW;
using System;
using System.Collections.Generic;
using System.Data;
namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class ControleBancoCW
    {
        /// <summary>
        /// Backing field for iConexao; every query and update in this class goes through it, and
        /// nothing here checks it for null.
        /// </summary>
        private ConexaoBanco be;
        /// <summary>
        /// Public so the connection can be swapped after construction; later calls use whichever
        /// connection was set last.
        /// </summary>
        public ConexaoBanco iConexao
        {
            get { return be; }
            set { be = value; }
        }
        /// <summary>
        /// Stores the given connection without opening or testing it; the first query reveals
        /// whether it works.
        /// </summary>
        public ControleBancoCW(ConexaoBanco aConexao)
        {
            iConexao = aConexao;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
        /// D'AVILA becomes D''AVILA. Null comes back as null, and C# string concatenation turns
        /// that into an empty literal ''.
        /// </summary>
        private static string escapaTexto(string asValor)
        {
            return asValor == null ? null : asValor.Replace("'", "''");
        }

        /// <summary>
        /// Expects a query whose first row and first column hold a number, such as a COUNT; returns
        /// true when that number is above zero, e.g. 3 gives true and 0 gives false.
        /// </summary>
        public Boolean isExist(string as_sql, string as_tabela)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                // Rows[0] assumes the select returned at least one row, which an aggregate query
                // does even on an empty table.
                if (Convert.ToInt32(ldt_dados.Rows[0][0]) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike isExist, this tests only whether any row came back and ignores the row contents;
        /// a null table is treated as no record.
        /// </summary>
        public Boolean isExisteRegistro(string as_sql, string as_tabela)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                if (ldt_dados != null)
                    if (ldt_dados.Rows.Count > 0)
                        return true;
            }

            return false;
        }
        /// <summary>
        /// Returns the loaded table only when it has rows; an empty result becomes null, which the
        /// getMax and getCount overloads test for.
        /// </summary>
        public DataTable executeQuery(string as_sql, string as_tabela)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                // Callers can tell "no rows" apart from a table only by the null return, never by
                // an empty table.
                if (ldt_dados.Rows.Count > 0)
                {
                    return ldt_dados;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the table even when it is empty, unlike executeQuery, which turns an empty
        /// result into null.
        /// </summary>
        public DataTable executeQueryGrid(string as_sql, string as_tabela)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                return ldt_dados;
            }
        }
        /// <summary>
        /// COALESCE makes an empty table yield 0 instead of NULL, so the next free SEQUENCIAL is
        /// the result plus one, e.g. 0 + 1 = 1 on an empty table.
        /// </summary>
        public int getMax(string asTabela)
        {
            using (DataTable ldt_retorno = executeQuery("SELECT COALESCE(MAX(SEQUENCIAL),0) FROM " + asTabela, asTabela))
            {
                // Both the null check and the row-count check lead to 0, so a failed or empty
                // lookup reads the same as an empty table.
                if (ldt_retorno == null)
                    return 0;
                else if (ldt_retorno.Rows.Count == 0)
                    return 0;
                else
                    return Convert.ToInt32(ldt_retorno.Rows[0][0]);
            }
        }
        /// <summary>
        /// Same as the one-argument overload but with the column chosen by the caller;
        /// salvarDadosEFImportadorXMLBelmeLioClienteCNPJ uses it to number new rows. The column and
        /// table names go into the SQL unquoted.
        /// </summary>
        public int getMax(string asColuna, string asTabela)
        {
            // With column SEQUENCIAL and a highest stored value of 41, the query returns 41; with
            // no rows it returns 0.
            using (DataTable ldt_retorno = executeQuery("SELECT COALESCE(MAX(" + asColuna + "),0) FROM " + asTabela, asTabela))
            {
                if (ldt_retorno == null)
                    return 0;
                else if (ldt_retorno.Rows.Count == 0)
                    return 0;
                else
                    return Convert.ToInt32(ldt_retorno.Rows[0][0]);
            }
        }
        /// <summary>
        /// Counts every row of the table; COUNT already returns 0 on an empty table, and the null
        /// and zero-row checks below cover the case where executeQuery returns null.
        /// </summary>
        public int getCount(string asTabela)
        {
            using (DataTable ldt_retorno = executeQuery("SELECT COALESCE(COUNT(1),0) FROM " + asTabela, asTabela))
            {
                if (ldt_retorno == null)
                    return 0;
                else if (ldt_retorno.Rows.Count == 0)
                    return 0;
                else
                    return Convert.ToInt32(ldt_retorno.Rows[0][0]);
            }
        }
        
        /// <summary>
        /// Loads the unfiltered catalogue select and wraps only its first row; returns null when
        /// the table is empty, and any further rows are ignored.
        /// </summary>
        public DadosEFAtendimentoNFECatalogo getDadosEFAtendimentoNFECatalogo()
        {
            DadosEFAtendimentoNFECatalogo ldEFAtendimentoNFECatalogo = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogo.isSQL, "EFATENDIMENTO_NFE_CATALOGO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    ldEFAtendimentoNFECatalogo = new DadosEFAtendimentoNFECatalogo(ldt_dados.Rows[0]);
                }
            }

            return ldEFAtendimentoNFECatalogo;
        }

        /// <summary>
        /// Has no alteraDataRow branch, unlike most save methods here: the table filtered by CHAVE
        /// and TIPO, holding any row already stored under that pair, goes straight to criaDataRow.
        /// </summary>
        public void salvarDadosEFAtendimentoNFECatalogo(DadosEFAtendimentoNFECatalogo aDadosEFAtendimentoNFECatalogo)
        {
            // CHAVE is quoted and escaped while TIPO is appended unquoted as a number, e.g. chave
            // ABC and tipo 55 give WHERE CHAVE = 'ABC' AND TIPO = 55.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogo.isSQL + " WHERE CHAVE = '" + escapaTexto(Convert.ToString(aDadosEFAtendimentoNFECatalogo.chave)) + "' AND TIPO = " + Convert.ToString(aDadosEFAtendimentoNFECatalogo.tipo), "EFATENDIMENTO_NFE_CATALOGO"))
            { 
                // criaDataRow receives the whole table, so whatever rows it adds or edits are
                // tracked by the DataTable as pending changes.
                aDadosEFAtendimentoNFECatalogo.criaDataRow(ldt_dados);

                // GetChanges returns null when no row was added, modified or deleted; this test
                // skips the database round trip in that case.
                if (ldt_dados.GetChanges() != null)
                {
                    // Only the changed rows are sent, together with the entity's base select text
                    // rather than the filtered one used to load them.
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFAtendimentoNFECatalogo.isSQL);
                }
            }
        }
        /// <summary>
        /// Returns the first row of the unfiltered XML select as an entity, or null when nothing is
        /// stored.
        /// </summary>
        public DadosEFAtendimentoNFEXML getDadosEFAtendimentoNFEXML()
        {
            DadosEFAtendimentoNFEXML ldEFAtendimentoNFEXML = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFAtendimentoNFEXML.isSQL, "EFATENDIMENTO_NFE_XML"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    ldEFAtendimentoNFEXML = new DadosEFAtendimentoNFEXML(ldt_dados.Rows[0]);
                }
            }

            return ldEFAtendimentoNFEXML;
        }

        /// <summary>
        /// Like the catalogue save, this hands the filtered table straight to criaDataRow without
        /// checking for an existing row.
        /// </summary>
        public void salvarDadosEFAtendimentoNFEXML(DadosEFAtendimentoNFEXML aDadosEFAtendimentoNFEXML)
        {
            // I_CATALOGO is compared as a number, so the catalogo value is appended without
            // quotes.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFAtendimentoNFEXML.isSQL + " WHERE I_CATALOGO = " + Convert.ToString(aDadosEFAtendimentoNFEXML.catalogo), "EFATENDIMENTO_NFE_XML"))
            {
                aDadosEFAtendimentoNFEXML.criaDataRow(ldt_dados);

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFAtendimentoNFEXML.isSQL);
                }
            }
        }

        /// <summary>
        /// Reads the request-control table with no filter and wraps the first row, or returns null
        /// when the table is empty.
        /// </summary>
        public DadosEFImportadorXMLBelmeLioControlaRequisicao getDadosEFAtendimentoXMLBelmeLioControlaRequisicao()
        {
            DadosEFImportadorXMLBelmeLioControlaRequisicao ldEFAtendimentoXMLBelmeLioControlaRequisicao = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    ldEFAtendimentoXMLBelmeLioControlaRequisicao = new DadosEFImportadorXMLBelmeLioControlaRequisicao(ldt_dados.Rows[0]);
                }
            }

            return ldEFAtendimentoXMLBelmeLioControlaRequisicao;
        }

        /// <summary>
        /// Treats the request-control table as a single-record table: the unfiltered select is
        /// loaded and its first row is edited or, when none exists, one is created.
        /// </summary>
        public void salvarDadosEFAtendimentoXMLBelmeLioControlaRequisicao(DadosEFImportadorXMLBelmeLioControlaRequisicao aDadosEFAtendimentoXMLBelmeLioControlaRequisicao)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                // alteraDataRow edits the loaded row in place, so the later update writes it back
                // as a modification rather than an insert.
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosEFAtendimentoXMLBelmeLioControlaRequisicao.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosEFAtendimentoXMLBelmeLioControlaRequisicao.criaDataRow(ldt_dados);
                }

                // When the edit leaves every value as it was, no changes are recorded and no
                // update is issued.
                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL);
                }
            }
        }

        /// <summary>
        /// Removes every row of the request-control table by marking each loaded row and persisting
        /// the deletions in one updateDataTable call.
        /// </summary>
        public void excluirDadosEFAtendimentoXMLBelmeLioControlaRequisicao()
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    // Delete on a row loaded from the database only marks it as Deleted and leaves
                    // it in Rows, so the index loop still reaches every row.
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    // After at least one Delete, GetChanges holds the deleted rows and
                    // updateDataTable turns them into deletions in the database.
                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the unfiltered GECONSULTA_WEB_SERVICE_BELMELIO select and wraps its first row, or
        /// returns null on an empty table.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLio getDadosGEConsultaWebServiceBelmeLio()
        {
            DadosGEConsultaWebServiceBelmeLio geConsultaWebServiceBelmeLio = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLio.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    geConsultaWebServiceBelmeLio = new DadosGEConsultaWebServiceBelmeLio(ldt_dados.Rows[0]);
                }
            }

            return geConsultaWebServiceBelmeLio;
        }

        /// <summary>
        /// Single-record upsert: with no key filter, the first row of the whole table is the one
        /// edited; a new row is created only when the table is empty.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLio(DadosGEConsultaWebServiceBelmeLio aDadosGEConsultaWebServiceBelmeLio)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLio.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLio.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLio.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLio.isSQL);
                }
            }
        }

        /// <summary>
        /// Uses the Cliente entity's own select text but passes the same table name as
        /// getDadosGEConsultaWebServiceBelmeLio; returns the first row or null.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioCliente getDadosGEConsultaWebServiceBelmeLioCliente()
        {
            DadosGEConsultaWebServiceBelmeLioCliente geConsultaWebServiceBelmeLioCliente = null;

            // The table name given here is the one passed to getDadosSelect; the columns come from
            // the Cliente select text.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCliente.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    geConsultaWebServiceBelmeLioCliente = new DadosGEConsultaWebServiceBelmeLioCliente(ldt_dados.Rows[0]);
                }
            }

            return geConsultaWebServiceBelmeLioCliente;
        }

        /// <summary>
        /// Same single-record upsert as salvarDadosGEConsultaWebServiceBelmeLio, driven by the
        /// Cliente entity's select text and its alteraDataRow and criaDataRow.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioCliente(DadosGEConsultaWebServiceBelmeLioCliente aDadosGEConsultaWebServiceBelmeLioCliente)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCliente.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLioCliente.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioCliente.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// The filter is appended after a space without change, so the caller supplies a complete
        /// SQL continuation such as WHERE CHAVE_NOTA = '...'; only the first matching row is
        /// returned.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioCatalogo getDadosGEConsultaWebServiceBelmeLioCatalogo(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioCatalogo geConsultaWebServiceBelmeLioCatalogo = null;

            // Both the select text and the table name come from the entity's static isSQL and
            // isTabela members.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    geConsultaWebServiceBelmeLioCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo(ldt_dados.Rows[0]);
                }
            }
            return geConsultaWebServiceBelmeLioCatalogo;
        }

        /// <summary>
        /// Upsert keyed on four columns: an existing row with the same note key, recipient CNPJ,
        /// note type and note situation is edited; otherwise a new row is created.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioCatalogo(DadosGEConsultaWebServiceBelmeLioCatalogo aDadosGEConsultaWebServiceBelmeLioCatalogo)
        {
            // The two text keys are quoted and escaped, while tipoNota and situacaoNota are
            // appended unquoted through their default string form, e.g. ... AND TIPO_NOTA = 1 AND
            // SITUACAO_NOTA = 2.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " WHERE CHAVE_NOTA = '" + escapaTexto(Convert.ToString(aDadosGEConsultaWebServiceBelmeLioCatalogo.chaveNota)) + "' AND CNPJ_DESTINATARIO = '" + escapaTexto(Convert.ToString(aDadosGEConsultaWebServiceBelmeLioCatalogo.cnpjDestinatario)) + "' AND TIPO_NOTA = " + aDadosGEConsultaWebServiceBelmeLioCatalogo.tipoNota + " AND SITUACAO_NOTA = " + aDadosGEConsultaWebServiceBelmeLioCatalogo.situacaoNota, DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                // Only the first matching row is edited; further rows with the same four-column
                // key are left unchanged.
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLioCatalogo.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioCatalogo.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL);
                }
            }
        }

        /// <summary>
        /// Wraps every row returned for the caller's filter in an entity; returns an empty list,
        /// not null, when nothing matches.
        /// </summary>
        public List<DadosGEConsultaWebServiceBelmeLioCatalogo> getListaDadosGEConsultaWebServiceBelmeLioCatalogo(string asFiltro)
        {
            List<DadosGEConsultaWebServiceBelmeLioCatalogo> lista = new List<DadosGEConsultaWebServiceBelmeLioCatalogo>();

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                // Rows are added in the order the select returns them, so any ordering must come
                // from the filter text.
                for (int i = 0; i < ldt_dados.Rows.Count; i++)
                {
                    lista.Add(new DadosGEConsultaWebServiceBelmeLioCatalogo(ldt_dados.Rows[i]));
                }
            }
            return lista;
        }
        
        /// <summary>
        /// The default empty filter leaves only a trailing space after the base select, so with no
        /// argument the first row of the whole table is returned.
        /// </summary>
        public DadosEFImportadorXMLBelmeLio getDadosEFimportadorXMLBelmeLio(string asFiltro = "")
        {
            DadosEFImportadorXMLBelmeLio ldEFimportadorXMLBelmeLio = null;

            // The table name is written out here instead of being read from the entity, unlike the
            // Catalogo methods.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    ldEFimportadorXMLBelmeLio = new DadosEFImportadorXMLBelmeLio(ldt_dados.Rows[0]);
                }
            }
            return ldEFimportadorXMLBelmeLio;
        }
        /// <summary>
        /// Upsert keyed on CODI_EMP: the stored row for that company code is edited when found,
        /// otherwise a new row is created.
        /// </summary>
        public void salvarDadosEFImportadorXMLBelmeLio(DadosEFImportadorXMLBelmeLio aDadosEFImportadorXMLBelmeLio)
        {
            // codiEmp is appended as an unquoted number, e.g. WHERE CODI_EMP = 7.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " WHERE CODI_EMP = " + Convert.ToString(aDadosEFImportadorXMLBelmeLio.codiEmp), "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosEFImportadorXMLBelmeLio.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosEFImportadorXMLBelmeLio.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFImportadorXMLBelmeLio.isSQL);
                }
            }
        }

        /// <summary>
        /// Returns one entity per row that the filter selects, or an empty list when none match.
        /// </summary>
        public List<DadosEFImportadorXMLBelmeLio> getListaDadosEFimportadorXMLBelmeLio(string asFiltro)
        {
            List<DadosEFImportadorXMLBelmeLio> lista = new List<DadosEFImportadorXMLBelmeLio>();

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                for (int i = 0; i < ldt_dados.Rows.Count; i++)
                {
                    lista.Add(new DadosEFImportadorXMLBelmeLio(ldt_dados.Rows[i]));
                }
            }
            return lista;
        }
        /// <summary>
        /// Reads through the Cliente select text while passing the same table name as the other
        /// importer methods; returns the first row or null.
        /// </summary>
        public DadosEFImportadorXMLBelmeLioCliente getDadosEFImportadorXMLBelmeLioCliente(string asFiltro)
        {
            DadosEFImportadorXMLBelmeLioCliente ldDadosEFImportadorXMLBelmeLioCliente = null;

            // The filter is appended after a space, so an empty string selects the whole table and
            // the first row wins.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    ldDadosEFImportadorXMLBelmeLioCliente = new DadosEFImportadorXMLBelmeLioCliente(ldt_dados.Rows[0]);
                }
            }
            return ldDadosEFImportadorXMLBelmeLioCliente;
        }
        /// <summary>
        /// Upsert keyed on SEQUENCIAL: the row with this sequence number is edited, or a new row is
        /// created when it is absent.
        /// </summary>
        public void salvarDadosEFImportadorXMLBelmeLioCliente(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            // The sequencial value is compared as a number, so it is appended without quotes.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " WHERE SEQUENCIAL = " + Convert.ToString(aDadosEFImportadorXMLBelmeLioCliente.sequencial), "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosEFImportadorXMLBelmeLioCliente.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosEFImportadorXMLBelmeLioCliente.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFImportadorXMLBelmeLioCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// Upsert keyed on CNPJ instead of SEQUENCIAL; when the CNPJ is new, the created row also
        /// receives the next free SEQUENCIAL.
        /// </summary>
        public void salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            // The CNPJ is escaped and wrapped in quotes, so it is matched as text, leading zeros
            // included.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " WHERE CNPJ = '" + escapaTexto(Convert.ToString(aDadosEFImportadorXMLBelmeLioCliente.cnpj)) + "'", "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosEFImportadorXMLBelmeLioCliente.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    // The select found no row for this CNPJ, so the table was empty before
                    // criaDataRow and the created row is the one at index 0.
                    aDadosEFImportadorXMLBelmeLioCliente.criaDataRow(ldt_dados);
                    // Reads the current highest SEQUENCIAL in a separate query and adds one, e.g.
                    // a highest value of 41 gives 42 and an empty table gives 1.
                    int iRetorno = getMax("SEQUENCIAL", "EFIMPORTADOR_XML_BELMELIO") + 1;

                    // Setting the value after criaDataRow overwrites whatever SEQUENCIAL
                    // criaDataRow placed in the row.
                    ldt_dados.Rows[0]["SEQUENCIAL"] = iRetorno;
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFImportadorXMLBelmeLioCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// Wraps every row the filter selects in a Cliente entity; an empty result gives an empty
        /// list.
        /// </summary>
        public List<DadosEFImportadorXMLBelmeLioCliente> getListaDadosEFImportadorXMLBelmeLioCliente(string asFiltro)
        {
            List<DadosEFImportadorXMLBelmeLioCliente> lista = new List<DadosEFImportadorXMLBelmeLioCliente>();

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                for (int i = 0; i < ldt_dados.Rows.Count; i++)
                {
                    lista.Add(new DadosEFImportadorXMLBelmeLioCliente(ldt_dados.Rows[i]));
                }
            }
            return lista;
        }
        /// <summary>
        /// Clears the whole communication table, since the base select carries no filter; nothing
        /// is sent when the table is already empty.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceBelmeLioComunicacao()
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first GEEMPRE row matching the caller's filter, or null when none matches.
        /// </summary>
        public DadosGEEmpre getDadosGEEmpre(string asFiltro)
        {
            DadosGEEmpre geEmpre = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEEmpre.isSQL + " " + asFiltro, "GEEMPRE"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    geEmpre = new DadosGEEmpre(ldt_dados.Rows[0]);
                }
            }

            return geEmpre;
        }
        
        /// <summary>
        /// Insert-only save: the unfiltered table is loaded and criaDataRow adds the entity's data,
        /// with no check for an existing matching row.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(DadosGEConsultaWebServiceBelmeLioErrosNotas aDadosGEConsultaWebServiceBelmeLioErrosNotas)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL, DadosGEConsultaWebServiceBelmeLioErrosNotas.isTabela))
            {
                // Loading the full table first gives criaDataRow a DataTable with the right
                // columns to add its row to.
                aDadosGEConsultaWebServiceBelmeLioErrosNotas.criaDataRow(ldt_dados);

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL);
                }
            }
        }

        /// <summary>
        /// Marks every row selected by the caller's filter as deleted and persists that; an empty
        /// filter clears the table.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceBelmeLioErrosNotas(string asFiltro)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosNotas.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first communication-error row that the filter selects, or null.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioErrosComunicacao getDadosGEConsultaWebServiceBelmeLioErrosComunicacao(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosComunicacao dadosGEConsultaWebServiceBelmeLioErrosComunicacao = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosGEConsultaWebServiceBelmeLioErrosComunicacao = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao(ldt_dados.Rows[0]);
                }
            }

            return dadosGEConsultaWebServiceBelmeLioErrosComunicacao;
        }

        /// <summary>
        /// Records a communication error once per situation code and recipient CNPJ: a repeat only
        /// refreshes DATA_ERRO, while a new pair inserts a full row.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(DadosGEConsultaWebServiceBelmeLioErrosComunicacao aDadosGEConsultaWebServiceBelmeLioErrosComunicacao)
        {
            // The situation code is appended as a number and the CNPJ as an escaped, quoted
            // literal; the same pair identifies the row in the UPDATE below.
            using (DataTable ldt_dados = iConexao.getDadosSelect(
                DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + 
                " WHERE CODIGO_SITUACAO = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.codigoSituacao) +
                " AND CNPJ_DESTINATARIO = '" + escapaTexto(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.cnpjDestinatario) + "'",
                DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {
                // Any existing row for this pair is left untouched in the DataTable; the change is
                // made with a direct statement instead.
                if (ldt_dados.Rows.Count > 0)
                {
                    // Only DATA_ERRO is set, to the database server's current date, so the
                    // entity's other fields are not written for an existing row. The statement
                    // names the table with its schema prefix.
                    this.iConexao.executaSQL(
                        "UPDATE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO" +
                        " SET DATA_ERRO = CURRENT DATE" +
                        " WHERE CODIGO_SITUACAO = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.codigoSituacao) +
                        " AND CNPJ_DESTINATARIO = '" + escapaTexto(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.cnpjDestinatario) + "'");
                }
                else
                {
                    // No row exists for this pair, so criaDataRow adds one and the update below
                    // inserts it.
                    aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.criaDataRow(ldt_dados);

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every communication-error row that the caller's filter selects; nothing is sent
        /// when the filter matches no rows.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceBelmeLioErrosComunicacao(string asFiltro)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first GEContador row that the filter selects, or null when none matches.
        /// </summary>
        public DadosGEContador getDadosGEContador(string asFiltro)
        {
            DadosGEContador geContador = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEContador.isSQL + " " + asFiltro, DadosGEContador.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    geContador = new DadosGEContador(ldt_dados.Rows[0]);
                }
            }

            return geContador;
        }

        /// <summary>
        /// Insert-only save into the communication table: criaDataRow adds the entity's data to the
        /// unfiltered table, which is then sent back as changes.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioComunicacao(DadosGEConsultaWebServiceBelmeLioComunicacao aDadosGEConsultaWebServiceBelmeLioComunicacao)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                aDadosGEConsultaWebServiceBelmeLioComunicacao.criaDataRow(ldt_dados);

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                }
            }
        }

        /// <summary>
        /// Filtered counterpart of the parameterless delete above: only rows selected by asFiltro
        /// are marked and removed.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceBelmeLioComunicacao(string asFiltro)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first row of the version table, or null when it is empty; getDadosVersao
        /// runs the same select.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioVersao getDadosGEConsultaWebServiceBelmeLioVersao()
        {
            DadosGEConsultaWebServiceBelmeLioVersao dadosGEConsultaWebServiceBelmeLioVersao = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosGEConsultaWebServiceBelmeLioVersao = new DadosGEConsultaWebServiceBelmeLioVersao(ldt_dados.Rows[0]);
                }
            }

            return dadosGEConsultaWebServiceBelmeLioVersao;
        }

        /// <summary>
        /// Single-record upsert on the version table, the same steps as salvarDadosVersao.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioVersao(DadosGEConsultaWebServiceBelmeLioVersao aDadosGEConsultaWebServiceBelmeLioVersao)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLioVersao.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioVersao.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioVersao.isSQL);
                }
            }
        }

        /// <summary>
        /// Returns the first stored message, or null when the message table is empty.
        /// </summary>
        public DadosGEConsultaWebServiceMensagem getDadosGEConsultaWebServiceMensagem()
        {
            DadosGEConsultaWebServiceMensagem dadosGEConsultaWebServiceMensagem = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosGEConsultaWebServiceMensagem = new DadosGEConsultaWebServiceMensagem(ldt_dados.Rows[0]);
                }
            }

            return dadosGEConsultaWebServiceMensagem;
        }

        /// <summary>
        /// Insert-only save whose failures during row creation or update are logged instead of
        /// thrown; a failure while loading the table is outside the try and still reaches the
        /// caller.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceMensagem(DadosGEConsultaWebServiceMensagem aDadosGEConsultaWebServiceMensagem)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                // Wraps criaDataRow and updateDataTable, so either failing ends up in the catch.
                try
                {
                    aDadosGEConsultaWebServiceMensagem.criaDataRow(ldt_dados);

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceMensagem.isSQL);
                    }
                }
                catch (Exception ex)
                {
                    // The log entry carries the method name and the exception message only; the
                    // caller gets no sign that the save failed.
                    ControleLog.inserirLogException("Erro durante execução do método salvarDadosGEConsultaWebServiceMensagem(): " + ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Clears every stored message by marking each loaded row Deleted and sending the
        /// deletions; an empty table issues no update.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceMensagem()
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    for (int i = 0; i < ldt_dados.Rows.Count; i++)
                    {
                        ldt_dados.Rows[i].Delete();
                    }

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceMensagem.isSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Same select and table as getDadosProcesso; returns the first process row or null.
        /// </summary>
        public DadosProcesso getDadosGEComunicadorWebProcesso()
        {
            DadosProcesso dadosProcesso = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosProcesso = new DadosProcesso(ldt_dados.Rows[0]);
                }
            }

            return dadosProcesso;
        }

        /// <summary>
        /// Upsert keyed on CODIGO, unlike salvarDadosProcesso, which edits the first row of the
        /// whole table.
        /// </summary>
        public void salvarDadosGEComunicadorWebProcesso(DadosProcesso aDadosGEComunicadorWebProcesso)
        {

            // codigo is appended as an unquoted number, e.g. WHERE CODIGO = 3.
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosProcesso.isSQL + " WHERE CODIGO = " + Convert.ToString(aDadosGEComunicadorWebProcesso.codigo), "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosGEComunicadorWebProcesso.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosGEComunicadorWebProcesso.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosProcesso.isSQL);
                }
            }
        }

        /// <summary>
        /// Removes every process row with one DELETE statement, without loading rows first.
        /// </summary>
        public void excluirDadosGEComunicadorWebProcesso()
        {
            // No WHERE clause, so all rows of the schema-qualified table are deleted.
            iConexao.executaSQL("DELETE FROM BETHADBA.GECOMUNICADOR_WEB_PROCESSO");
        }
        
        /// <summary>
        /// Returns the first row of the process-stop table, or null when it is empty.
        /// </summary>
        public DadosParadaProcesso getDadosParadaProcesso()
        {
            DadosParadaProcesso dadosParadaProcesso = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosParadaProcesso.isSQL, "GECOMUNICADOR_WEB_PARADA_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosParadaProcesso = new DadosParadaProcesso(ldt_dados.Rows[0]);
                }
            }

            return dadosParadaProcesso;
        }

        /// <summary>
        /// Single-record upsert: the first row of the unfiltered process-stop table is edited, or
        /// one is created when the table is empty.
        /// </summary>
        public void salvarDadosParadaProcesso(DadosParadaProcesso aDadosParadaProcesso)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosParadaProcesso.isSQL, "GECOMUNICADOR_WEB_PARADA_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosParadaProcesso.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosParadaProcesso.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosParadaProcesso.isSQL);
                }
            }
        }

        /// <summary>
        /// Same select and table as getDadosGEConsultaWebServiceBelmeLioVersao; returns the first
        /// row or null.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioVersao getDadosVersao()
        {
            DadosGEConsultaWebServiceBelmeLioVersao dadosVersao = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosVersao = new DadosGEConsultaWebServiceBelmeLioVersao(ldt_dados.Rows[0]);
                }
            }

            return dadosVersao;
        }

        /// <summary>
        /// Same single-record upsert on the version table as
        /// salvarDadosGEConsultaWebServiceBelmeLioVersao.
        /// </summary>
        public void salvarDadosVersao(DadosGEConsultaWebServiceBelmeLioVersao aDadosVersao)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosVersao.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosVersao.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioVersao.isSQL);
                }
            }
        }
        /// <summary>
        /// Returns the first process row, or null; getDadosGEComunicadorWebProcesso runs the same
        /// select.
        /// </summary>
        public DadosProcesso getDadosProcesso()
        {
            DadosProcesso dadosProcesso = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosProcesso = new DadosProcesso(ldt_dados.Rows[0]);
                }
            }

            return dadosProcesso;
        }

        /// <summary>
        /// Edits the first row of the whole process table with no key filter, so with several rows
        /// only the first one returned is changed.
        /// </summary>
        public void salvarDadosProcesso(DadosProcesso aDadosProcesso)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosProcesso.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosProcesso.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosProcesso.isSQL);
                }
            }
        }
        /// <summary>
        /// Reads the client database-situation table through the entity's isSQL and isTabela and
        /// returns its first row, or null.
        /// </summary>
        public DadosSituacaoBancoCliente getDadosSituacaoBancoCliente()
        {
            DadosSituacaoBancoCliente dadosSituacaoBancoCliente = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosSituacaoBancoCliente.isSQL, DadosSituacaoBancoCliente.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosSituacaoBancoCliente = new DadosSituacaoBancoCliente(ldt_dados.Rows[0]);
                }
            }

            return dadosSituacaoBancoCliente;
        }

        /// <summary>
        /// Single-record upsert on the client situation table: the first loaded row is edited, or a
        /// row is created when none exists.
        /// </summary>
        public void salvarDadosSituacaoBancoCliente(DadosSituacaoBancoCliente aDadosSituacaoBancoCliente)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosSituacaoBancoCliente.isSQL, DadosSituacaoBancoCliente.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    aDadosSituacaoBancoCliente.alteraDataRow(ldt_dados.Rows[0]);
                }
                else
                {
                    aDadosSituacaoBancoCliente.criaDataRow(ldt_dados);
                }

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosSituacaoBancoCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// Returns the first NSU-error row that the filter selects, or null.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioErrosNSU getDadosGEConsultaWebServiceBelmeLioErrosNSU(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosNSU dadosGEConsultaWebServiceBelmeLioErrosNSU = null;

            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela))
            {
                if (ldt_dados.Rows.Count > 0)
                {
                    dadosGEConsultaWebServiceBelmeLioErrosNSU = new DadosGEConsultaWebServiceBelmeLioErrosNSU(ldt_dados.Rows[0]);
                }
            }

            return dadosGEConsultaWebServiceBelmeLioErrosNSU;
        }

        /// <summary>
        /// Records an NSU error once per NSU number and certificate: a repeat only refreshes
        /// DATA_ERRO, while a new pair inserts a full row.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(DadosGEConsultaWebServiceBelmeLioErrosNSU aDadosGEConsultaWebServiceBelmeLioErrosNSU)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(
                DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL + 
                " WHERE NSU_NOTA = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosNSU.nsuNota) +
                " AND CERTIFICADO_DIGITAL = '" + escapaTexto(aDadosGEConsultaWebServiceBelmeLioErrosNSU.certificadoDigital) + "'",
                DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela))
            {
                // An existing row for this NSU and certificate is not edited in the DataTable; the
                // direct UPDATE below handles it.
                if (ldt_dados.Rows.Count > 0)
                {
                    // Only DATA_ERRO changes, set to the server's current date, so the rest of the
                    // entity is ignored for a known pair.
                    this.iConexao.executaSQL(
                        "UPDATE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU" +
                        " SET DATA_ERRO = CURRENT DATE" +
                        " WHERE NSU_NOTA = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosNSU.nsuNota) +
                        " AND CERTIFICADO_DIGITAL = '" + escapaTexto(aDadosGEConsultaWebServiceBelmeLioErrosNSU.certificadoDigital) + "'");
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioErrosNSU.criaDataRow(ldt_dados);

                    if (ldt_dados.GetChanges() != null)
                    {
                        iConexao.updateDataTable(ldt_dados.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL);
                    }
                }
            }
        }
        /// <summary>
        /// Insert-only log write: criaDataRow adds the entity's data to the unfiltered log table,
        /// and only that change is sent to the database.
        /// </summary>
        public void salvarDadosEFAtendimentoNFECatalogoLog(DadosEFAtendimentoNFECatalogoLog aDadosEFAtendimentoNFECatalogoLog)
        {
            using (DataTable ldt_dados = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogoLog.isSQL, "EFATENDIMENTO_NFE_CATALOGO_LOG"))
            {
                aDadosEFAtendimentoNFECatalogoLog.criaDataRow(ldt_dados);

                if (ldt_dados.GetChanges() != null)
                {
                    iConexao.updateDataTable(ldt_dados.GetChanges(), DadosEFAtendimentoNFECatalogoLog.isSQL);
                }
            }
        }
    }
}
