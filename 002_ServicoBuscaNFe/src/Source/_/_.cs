/*
 * Stores documents and events received as XML in the database and decides a numeric state for each
 * record, set through its 쎦(int) overload. Each public entry point looks up the key, updates the
 * stored record or builds and inserts a new one, and passes it to ProcessarDocumento.
 * ProcessarDocumento routes by tipoDocumentoFiscal to ProcessarNota or ProcessarEvento, which
 * classify a status code, save the record and, when the static flag global::쎦.쎦.l is set, store
 * the XML through GravarLote and GravarConteudoXml. The configuration method taking
 * PathPastaSchemas must run first, because every query and decision reads the fields it sets.
 */
using ConexoesDBODBC;
using System;
using System.Data;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;

namespace 쎦
{
    /// <summary>
    /// One instance serves one empresaMaster, document type and environment until the configuration
    /// method is called again; ProcessarNota changes tipoDocumentoFiscal for a while and then
    /// restores it.
    /// </summary>
    public class 썁
    {
        /// <summary>
        /// pathPastaSchemas through tpEvento are set together by the seven-argument 쎦 method;
        /// before that call, the strings are null and the numbers are 0.
        /// </summary>
        private string pathPastaSchemas;
        private string empresaMaster;
        private string senha;
        private int tipoDocumentoFiscal;
        private int tpAmb;
        private int tpOrgao;
        private int tpEvento;
        /// <summary>
        /// Chooses the retry threshold used in ProcessarNota and TratarRetornoManifestacao: 29
        /// earlier attempts when true, 2 when false.
        /// </summary>
        private bool limiteTentativasEstendido;
        private 쌬 acessoDados;
        private 썪 ocorrencias;
        private 썍 log;
        private 썡 ferramentas;

        /// <summary>
        /// The three database helpers share the connection given here; ferramentas is built without
        /// one.
        /// </summary>
        public 썁(ConexaoBanco conexaoPadrao)
        {
            acessoDados = new 쌬(conexaoPadrao);
            ocorrencias = new 썪(conexaoPadrao);
            log = new 썍(conexaoPadrao);
            ferramentas = new 썡();
        }

        /// <summary>
        /// Inserts and processes a record only when SqlExistenciaNota finds none for ChaveNfe; if
        /// one is found, the method returns true and changes nothing. The new record starts with
        /// state 4, the date from the a.j.썫썏() tag, ValorDocumento, tipoDocumentoFiscal and
        /// tpEvento. ProcessarDocumento then settles its final state.
        /// </summary>
        public bool 쎦(XmlDocument Xml, decimal ValorDocumento, string ChaveNfe, string ModNfe = null)
        {
            bool _ProcessadoOk = false;

            try
            {
                썭 notaFiscal = new 썭();
                if (!acessoDados.쎦(SqlExistenciaNota(ChaveNfe), 썭.쎥썪))
                {
                    notaFiscal.쎦(0L);

                    notaFiscal.쎦(ChaveNfe);
                    notaFiscal.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(a.j.썫썏())[0].InnerText));
                    // The cut-off is Now minus 60 days, time of day included: a document dated 61
                    // days ago is older and returns false, while one dated 59 days ago goes on.
                    if (notaFiscal.쌭() < DateTime.Now.AddDays(-60))
                    {
                        // The thread pauses 250 ms and the key goes to 썝.썫; nothing is written.
                        Thread.Sleep(250);
                        썝.썫(a.j.썛쌮() + ChaveNfe + a.j.썛썼());
                        return false;
                    }
                    notaFiscal.썫(ferramentas.쎦(Xml, tpEvento, 0));
                    notaFiscal.썛(empresaMaster);
                    notaFiscal.썫(DateTime.Now);
                    notaFiscal.썫(1);
                    notaFiscal.쎦(4);
                    notaFiscal.쎖(a.j.썁());
                    notaFiscal.쎥(a.j.썁());
                    notaFiscal.썝(a.j.썛썝());
                    notaFiscal.쌭(tipoDocumentoFiscal);
                    notaFiscal.쎦(ValorDocumento);
                    notaFiscal.쎥(tpEvento);
                    notaFiscal.쌮(ModNfe);
                    // The insert must succeed before ProcessarDocumento runs; if it fails, false
                    // is returned at once.
                    if (!acessoDados.쎦(notaFiscal))
                    {
                        return false;
                    }
                    return ProcessarDocumento(Xml, notaFiscal, false);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A missing tag makes [0] return null, so .InnerText throws, and a bad date throws
                // in Convert.ToDateTime; both cases end here with false.
                썝.썫(a.j.썛썤() + ex.Message);

                return _ProcessadoOk;
            }
        }

        /// <summary>
        /// Inserts a record for the key read from the XML, without calling ProcessarDocumento, only
        /// when SqlExistenciaNota finds none. Nothing is returned, so failures show only through
        /// the 썝.썫 call in the catch.
        /// </summary>
        public void 쎦(XmlDocument Xml, decimal ValorDocumento)
        {
            try
            {
                썭 nota = new 썭();
                string cChaveNfe = Xml.GetElementsByTagName(썌.썫썵)[0].InnerText;
                if (!acessoDados.쎦(SqlExistenciaNota(cChaveNfe), 썭.쎥썪))
                {
                    nota.쎦(0L);

                    nota.쎦(cChaveNfe);
                    nota.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫쎋)[0].InnerText));
                    nota.썫(ferramentas.쎦(Xml, tpEvento, 0));
                    nota.썛(empresaMaster);
                    nota.썫(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썸)[0].InnerText));
                    nota.쎥();
                    // A tag value of 3 is stored as 1 and any other integer as read, so 2 stays 2;
                    // a value that is not an integer throws into the catch.
                    if (Convert.ToInt32(Xml.GetElementsByTagName(썌.썫썢)[0].InnerText) == 3)
                    {
                        nota.썫(1);
                    }
                    else
                    {
                        nota.썫(Convert.ToInt32(Xml.GetElementsByTagName(썌.썫썢)[0].InnerText));
                    }
                    // This path sets state 5, while the processing paths start at 4.
                    nota.쎦(5);
                    nota.쎖(a.j.썁());
                    nota.쎥(a.j.썁());
                    nota.썝(a.j.썛썝());
                    nota.쌭(tipoDocumentoFiscal);
                    nota.쎦(ValorDocumento);
                    nota.쎥(tpEvento);
                    acessoDados.쎦(nota);
                }
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썙() + ex.Message);
            }
        }

        /// <summary>
        /// Updates or creates the record for the key in the XML. For an existing record under
        /// tipoDocumentoFiscal 2, only a higher value leads to reprocessing: with 5 stored, an
        /// incoming 7 is stored and processed, and an incoming 5 returns true without saving. Under
        /// any other type the value is always overwritten and the record is reprocessed.
        /// ForcarBuscaEvento reaches ProcessarEvento as its ForaTeste argument; ProcessarNota does
        /// not receive it.
        /// </summary>
        public bool 쎦(XmlDocument Xml, decimal ValorDocumento, bool ForcarBuscaEvento = false, string ModNfe = null)
        {
            try
            {
                string ChaveNfe = Xml.GetElementsByTagName(썌.썫쌻)[0].InnerText;
                썭 nota = acessoDados.썛(SqlNota(ChaveNfe));
                bool ProcessadoOk = false;
                if (nota != null)
                {
                    if (tipoDocumentoFiscal == 2)
                    {
                        if (nota.쎏() < ValorDocumento)
                        {
                            nota.쎦(ValorDocumento);
                            ProcessadoOk = ProcessarDocumento(Xml, nota, ForcarBuscaEvento);
                        }
                        else
                        {
                            ProcessadoOk = true;
                        }
                    }
                    else
                    {
                        nota.쎦(ValorDocumento);
                        ProcessadoOk = ProcessarDocumento(Xml, nota, ForcarBuscaEvento);
                    }
                }
                else
                {
                    썭 notaNova = new 썭();
                    notaNova.쎦(0L);
                    notaNova.쎦(ChaveNfe);
                    notaNova.썫(ferramentas.쎦(Xml, tpEvento, 0));

                    notaNova.썛(empresaMaster);
                    notaNova.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫쎋)[0].InnerText));
                    notaNova.썫(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썸)[0].InnerText));
                    notaNova.썫(1);
                    notaNova.쎦(4);
                    notaNova.쌭(tipoDocumentoFiscal);

                    notaNova.쎥(a.j.썁());
                    notaNova.썝(a.j.썛썝());
                    notaNova.쎖(a.j.썁());

                    notaNova.쎦(ValorDocumento);
                    notaNova.쎥(tpEvento);
                    notaNova.쌮(ModNfe);

                    if (!acessoDados.쎦(notaNova))
                        return false;

                    ProcessadoOk = ProcessarDocumento(Xml, notaNova, ForcarBuscaEvento);
                }
                return ProcessadoOk;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛쎙() + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Same update-or-create flow, but the key comes from Chave, the value comparison applies
        /// to every type, and SituacaoEvento is written through 썫(int). The 60-day cut-off applies
        /// only to new records and has no pause.
        /// </summary>
        public bool 쎦(XmlDocument Xml, string Chave, decimal ValorNota, bool ForaTeste = false, int SituacaoEvento = 1, string ModNfe = null)
        {
            try
            {
                썭 notaExistente = acessoDados.썛(SqlNota(Chave));
                bool ProcessadoOk = false;
                if (notaExistente != null)
                {
                    if (notaExistente.쎏() < ValorNota)
                    {
                        notaExistente.쎦(ValorNota);
                        notaExistente.썫(SituacaoEvento);
                        ProcessadoOk = ProcessarDocumento(Xml, notaExistente, ForaTeste);
                    }
                    else if (SituacaoEvento == 3 && notaExistente.썼() != 3)
                    {
                        notaExistente.썫(3);
                        notaExistente.쎥(a.j.썁());
                        notaExistente.썝(a.j.썛썝());
                        ProcessadoOk = ProcessarDocumento(Xml, notaExistente, ForaTeste);
                    }
                    else
                        ProcessadoOk = true;
                }
                else
                {
                    썭 notaNova = new 썭();
                    notaNova.쎦(0L);
                    notaNova.쎦(Chave);
                    notaNova.썫(ferramentas.쎦(Xml, tpEvento, 0));
                    notaNova.썛(empresaMaster);
                    notaNova.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫쎋)[0].InnerText));
                    if (notaNova.쌭() < DateTime.Now.AddDays(-60))
                    {
                        썝.썫(a.j.썛쌮() + Chave + a.j.썛썼());
                        return false;
                    }
                    // When this tag is absent, the current time is stored instead.
                    XmlNodeList dataControle = Xml.GetElementsByTagName(a.j.썛썴());
                    notaNova.썫(dataControle.Count > 0 ? Convert.ToDateTime(dataControle[0].InnerText) : DateTime.Now);
                    notaNova.썫(SituacaoEvento);
                    notaNova.쎦(4);
                    notaNova.쌭(tipoDocumentoFiscal);

                    notaNova.쎥(a.j.썁());
                    notaNova.썝(a.j.썛썝());
                    notaNova.쎖(a.j.썁());

                    notaNova.쎦(ValorNota);
                    notaNova.쎥(tpEvento);
                    notaNova.쌮(ModNfe);

                    if (!acessoDados.쎦(notaNova))
                        return false;

                    ProcessadoOk = ProcessarDocumento(Xml, notaNova, ForaTeste);
                }
                return ProcessadoOk;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛쌵() + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Reads the key by walking four nested child elements by name. XmlNode's indexer yields
        /// null for a missing name, so the next access throws and the catch returns false. For
        /// every type, an existing record is reprocessed only when its stored 쎏() is lower than
        /// ValorDocumento.
        /// </summary>
        public bool 썫(XmlDocument Xml, decimal ValorDocumento, bool ForaTeste = false, string ModNfe = null)
        {
            try
            {
                string ChaveNfe = Xml[a.j.썛썒()][a.j.썛쎗()][a.j.썛쎕()][a.j.썛썄()].InnerText;
                썭 nota = acessoDados.썛(SqlNota(ChaveNfe));
                bool ProcessadoOk = false;
                if (nota != null)
                {
                    if (nota.쎏() < ValorDocumento)
                    {
                        nota.쎦(ValorDocumento);

                        ProcessadoOk = ProcessarDocumento(Xml, nota, ForaTeste);
                    }
                    else
                    {
                        ProcessadoOk = true;
                    }
                }
                else
                {
                    썭 notaNova = new 썭();
                    notaNova.쎦(0L);
                    notaNova.쎦(ChaveNfe);
                    notaNova.썫(ferramentas.쎦(Xml, tpEvento, 0));
                    notaNova.썛(empresaMaster);
                    notaNova.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(a.j.썫썏())[0].InnerText));
                    notaNova.썫(Convert.ToDateTime(Xml.GetElementsByTagName(a.j.썫쌱())[0].InnerText));
                    notaNova.썫(1);
                    notaNova.쎦(4);
                    notaNova.쌭(tipoDocumentoFiscal);

                    notaNova.쎥(a.j.썁());
                    notaNova.썝(a.j.썛썝());
                    notaNova.쎖(a.j.썁());

                    notaNova.쎦(ValorDocumento);
                    notaNova.쎥(tpEvento);
                    notaNova.쌮(ModNfe);

                    if (!acessoDados.쎦(notaNova))
                        return false;

                    ProcessadoOk = ProcessarDocumento(Xml, notaNova, ForaTeste);
                }
                return ProcessadoOk;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썘() + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Inserts a record with 썫(3) and state -4 only when the SqlNotaResumo lookup finds nothing
        /// and the SqlNotaComEvento lookup finds a row; &amp;&amp; skips the second query when the
        /// first finds a row. Otherwise, a row found by SqlNotaRejeitada gets state 6 and is saved,
        /// and the method returns false.
        /// </summary>
        public bool 쎦(XmlDocument Xml, decimal ValorDocumento, string Nsu = null)
        {
            bool Processado = false;
            try
            {
                string ChaveNfe = ferramentas.썛(Xml, tpEvento);

                if ((acessoDados.썛(SqlNotaResumo(ChaveNfe)) == null) && (acessoDados.썛(SqlNotaComEvento(ChaveNfe)) != null))
                {
                    썭 nota = new 썭();

                    nota.쎦(ChaveNfe);
                    nota.썫(ferramentas.쎦(Xml, tpEvento, 3));
                    nota.썛(empresaMaster);
                    nota.썫(3);
                    nota.쎦(-4);
                    nota.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썶)[0].InnerText));
                    nota.썫(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썂)[0].InnerText));
                    nota.썛(DateTime.Now);
                    nota.쌭(tipoDocumentoFiscal);

                    nota.쎥(a.j.썁());
                    nota.썝(a.j.썛썝());
                    nota.쎖(a.j.썁());

                    // These tags must hold an int and a text; if one is missing, the method throws
                    // and returns false.
                    nota.썛(Convert.ToInt32(Xml.GetElementsByTagName(썌.썛쎦)[0].InnerText));
                    nota.쎍(Xml.GetElementsByTagName(썌.썛썫)[0].InnerText);
                    nota.쎍(140);
                    nota.쌭(a.j.썛쎟());

                    nota.쎥(tpEvento);

                    nota.쎦(ValorDocumento);
                    nota.쌮(Nsu);

                    // When global::쎦.쎦.l is false, the XML bytes are attached to the record; when
                    // it is true, they go to GravarLote as type 3, but only after the insert
                    // succeeds.
                    byte[] ConteudoXml = System.Text.Encoding.UTF8.GetBytes(Xml.InnerXml);
                    if (!global::쎦.쎦.l)
                        nota.쎦(ConteudoXml);

                    RegistrarLog(a.j.썛쎏() + ferramentas.쎙(ChaveNfe) + a.j.썛쌳() + ferramentas.쎦(nota.쎖(), 0));

                    if (!acessoDados.쎦(nota))
                        return false;
                    // True follows a successful insert; GravarLote's result is not used, so the
                    // return value reflects only the insert.
                    Processado = true;

                    if (global::쎦.쎦.l)
                        GravarLote(ConteudoXml, nota.쌭(), ChaveNfe, 3);
                }
                else
                {
                    썭 notaExistente = acessoDados.썛(SqlNotaRejeitada(ChaveNfe));
                    if (notaExistente != null)
                    {
                        notaExistente.쎦(6);
                        acessoDados.쎦(notaExistente);
                    }
                }
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썓() + ex.Message);

                Processado = false;
            }
            return Processado;
        }

        /// <summary>
        /// Like the overload above, but the key comes from the caller. &amp; does not
        /// short-circuit, so both lookups always run. Dates past the 60-day cut-off return false
        /// after a report, and there is no rejected-record branch. adNSUNota goes through the same
        /// decimal setter the other overloads use for ValorDocumento.
        /// </summary>
        public bool 쎦(XmlDocument Xml, string ChaveNfe, decimal adNSUNota = 0, string Nsu = null)
        {
            bool Processado = false;
            try
            {
                if ((acessoDados.썛(SqlNotaResumo(ChaveNfe)) == null) & (acessoDados.썛(SqlNotaComEvento(ChaveNfe)) != null))
                {
                    썭 nota = new 썭();

                    nota.쎦(0L);
                    nota.쎦(ChaveNfe);
                    nota.썫(ferramentas.쎦(Xml, tpEvento, 3));
                    nota.썛(empresaMaster);
                    nota.썫(3);
                    nota.쎦(-4);
                    nota.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썶)[0].InnerText));

                    if (nota.쌭() < DateTime.Now.AddDays(-60))
                    {
                        썝.썫(a.j.썛쌮() + ChaveNfe + a.j.썛썼());
                        return false;
                    }

                    XmlNodeList datahora = Xml.GetElementsByTagName(a.j.썛썴());
                    // When the tag is missing, the date falls back to the 쌭() value that was just
                    // checked against the cut-off.
                    nota.썫(datahora.Count > 0 ? Convert.ToDateTime(datahora[0].InnerText) : nota.쌭());
                    nota.썛(DateTime.Now);
                    nota.쌭(tipoDocumentoFiscal);

                    nota.쎥(a.j.썁());
                    nota.썝(a.j.썛썝());
                    nota.쎖(a.j.썁());

                    XmlNodeList cnpj = Xml.GetElementsByTagName(a.j.썛쎛());
                    // When the tag is missing, a fixed a.j text is stored instead.
                    nota.쎍(cnpj.Count > 0 ? cnpj[0].InnerText : a.j.썛썐());
                    nota.쎍(140);
                    nota.쌭(a.j.썛쎟());

                    nota.쎥(tpEvento);

                    nota.쎦(adNSUNota);
                    nota.쌮(Nsu);

                    byte[] ConteudoXml = System.Text.Encoding.UTF8.GetBytes(Xml.InnerXml);
                    if (!global::쎦.쎦.l)
                        nota.쎦(ConteudoXml);

                    RegistrarLog(a.j.썛쎏() + ferramentas.쎙(ChaveNfe) + a.j.썛쌳() + ferramentas.쎦(nota.쎖(), 0));

                    if (!acessoDados.쎦(nota))
                        return false;

                    Processado = true;

                    if (global::쎦.쎦.l)
                        GravarLote(ConteudoXml, nota.쌭(), ChaveNfe, 3);
                }
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썱() + ex.Message);

                Processado = false;
            }
            return Processado;
        }

        /// <summary>
        /// Inserts when the SqlNotaResumo lookup finds nothing, with no SqlNotaComEvento check.
        /// Documents past the cut-off return false after a 250 ms pause and no report. Both dates
        /// are set from the same tag.
        /// </summary>
        public bool 썫(XmlDocument Xml, decimal ValorDocumento, string ChaveNfe, string ModNfe = null)
        {
            bool Processado = false;
            try
            {
                if ((acessoDados.썛(SqlNotaResumo(ChaveNfe)) == null))
                {
                    썭 nota = new 썭();

                    nota.쎦(ChaveNfe);
                    nota.썫(ferramentas.쎦(Xml, tpEvento, 3));
                    nota.썛(empresaMaster);
                    nota.썫(3);
                    nota.쎦(-4);
                    nota.쎦(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썶)[0].InnerText));

                    if (nota.쌭() < DateTime.Now.AddDays(-60))
                    {
                        Thread.Sleep(250);
                        return Processado;
                    }

                    nota.썫(Convert.ToDateTime(Xml.GetElementsByTagName(썌.썫썶)[0].InnerText));
                    nota.썛(DateTime.Now);
                    nota.쌭(tipoDocumentoFiscal);

                    nota.쎥(a.j.썁());
                    nota.썝(a.j.썛썝());
                    nota.쎖(a.j.썁());

                    nota.썛(Convert.ToInt32(Xml.GetElementsByTagName(썌.썛썛)[0].InnerText));
                    nota.쎍(Xml.GetElementsByTagName(썌.썛썫)[0].InnerText);
                    nota.쎍(140);
                    nota.쌭(a.j.썛쎟());

                    nota.쎥(tpEvento);

                    nota.쎦(ValorDocumento);
                    nota.쌮(ModNfe);

                    byte[] ConteudoXml = System.Text.Encoding.UTF8.GetBytes(Xml.InnerXml);
                    if (!global::쎦.쎦.l)
                        nota.쎦(ConteudoXml);

                    RegistrarLog(a.j.썛쎏() + ferramentas.쎙(ChaveNfe) + a.j.썛쌳() + ferramentas.쎦(nota.쎖(), 0));

                    if (!acessoDados.쎦(nota))
                        return false;
                    Processado = true;

                    if (global::쎦.쎦.l)
                        GravarLote(ConteudoXml, nota.쌭(), ChaveNfe, 3);
                }
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛쌷() + ex.Message);

                Processado = false;
            }
            return Processado;
        }

        /// <summary>
        /// Routes by tipoDocumentoFiscal: 1 goes to ProcessarNota, and 2 and 4 go to
        /// ProcessarEvento with ForcarBuscaEvento false. Any other value leaves the record
        /// untouched and returns false.
        /// </summary>
        private bool ProcessarDocumento(XmlDocument Xml, 썭 nota, bool ForaTeste = false)
        {
            bool ProcessadoOk = false;

            switch (tipoDocumentoFiscal)
            {
                case 1:
                    ProcessadoOk = ProcessarNota(Xml, nota);
                    break;
                case 2:
                case 4:
                    ProcessadoOk = ProcessarEvento(Xml, nota, false, ForaTeste);
                    break;
            }

            return ProcessadoOk;
        }
        
        /// <summary>
        /// Classifies the status code of a record and saves the state it maps to. It returns false
        /// only when GravarLote fails on the 139/140 path, except in the tpEvento 1 branch, which
        /// returns ProcessarEvento's result. Exceptions are not caught here.
        /// </summary>
        private bool ProcessarNota(XmlDocument Xml, 썭 nota)
        {
            byte[] conteudo = null;
            int cStat = 0;
            string xMotivo = a.j.쎕();
            string xJust = a.j.쎕();
            string documentoDestinatario = a.j.쎕();
            string chaveNota = a.j.쎕();
            int iOrgao = 0;
            bool limiteAtingido = false;
            bool ContinuarRotina = false;
            bool resultado = true;

            // A true return makes cStat a code to describe: 296 and 999 get fixed reasons, and any
            // other code gets a prefix plus the number, so 217 becomes that prefix followed by
            // "217". A false return is treated as 140.
            if (global::쎦.쌭.쎦(ref cStat))
            {

                switch (cStat)
                {
                    default:
                        xMotivo = a.j.썛쎣() + System.Convert.ToString(cStat);
                        break;
                    case 296:
                        xMotivo = a.j.썛썞();
                        break;
                    case 999:
                        xMotivo = a.j.썛쎓();
                        break;
                }
            }
            else
            {
                cStat = 140;
                xMotivo = a.j.썛쎟();
            }
            nota.쎍(cStat);
            nota.쌭(xMotivo);
            nota.썛(DateTime.Now);
            // acquired comes from 쌭(), the getter the entry points compare with the 60-day
            // cut-off; it later becomes the lot date in GravarLote.
            DateTime acquired = nota.쌭();
            chaveNota = nota.썛();
            documentoDestinatario = ferramentas.썫(Xml, tpEvento);
            // For tpOrgao 3 or 6, the ferramentas checks receive the schema folder path; for any
            // other value, they receive the record's 쎖() value.
            if (tpOrgao == 3 || tpOrgao == 6)
            {
                xJust = pathPastaSchemas;
            }
            else
            {
                xJust = nota.쎖();
            }
            iOrgao = ferramentas.쎦(Xml, tpEvento);
            // Only when tpEvento is 1 and this check passes: ExcluirNota runs for the key, and the
            // record is switched to type 2 and passed to ProcessarEvento with ForcarBuscaEvento
            // true, so it is accepted whatever the ferramentas checks return. The finally restores
            // tipoDocumentoFiscal even if ProcessarEvento throws, because later queries are built
            // from it.
            if ((tpEvento == 1) && (ferramentas.쎦(iOrgao, nota.쎍(), documentoDestinatario, xJust)))
            {
                ExcluirNota(chaveNota);
                int tipoOriginal = tipoDocumentoFiscal;
                tipoDocumentoFiscal = 2;
                try
                {
                    nota.쌭(tipoDocumentoFiscal);
                    return ProcessarEvento(Xml, nota, true, false);
                }
                finally
                {
                    tipoDocumentoFiscal = tipoOriginal;
                }
            }

            if ((cStat == 140) | (cStat == 139))
            {
                RegistrarLog(a.j.썛썯() + ferramentas.쎙(nota.썛()) + a.j.썛쌳() + ferramentas.쎦(nota.쎖(), 0) + a.j.썌());
            }
            else
            {
                RegistrarLog(a.j.썛썠() + ferramentas.쎙(nota.썛()) + a.j.썛썻() + System.Convert.ToString(cStat) + a.j.썫쎛() + xMotivo + a.j.썌());
            }

            switch (cStat)
            {
                case 139:
                case 140:
                    nota.쎖(a.j.썁());
                    // Only when ferramentas.썫 accepts the record does it get state 4 and its XML;
                    // otherwise it is saved as -7 and no lot is written.
                    if (ferramentas.썫(iOrgao, documentoDestinatario, xJust))
                    {
                        nota.쎦(4);
                        ContinuarRotina = true;
                        conteudo = System.Text.Encoding.UTF8.GetBytes(Xml.InnerXml);
                        if (!global::쎦.쎦.l)
                        {
                            nota.쎦(conteudo);
                        }
                    }
                    else
                    {
                        nota.쎦(-7);
                    }
                    acessoDados.쎦(nota);
                    if (global::쎦.쎦.l & ContinuarRotina)
                    {
                        resultado = GravarLote(conteudo, acquired, chaveNota, tipoDocumentoFiscal);
                    }
                    break;
                case 296:
                case 999:
                    // With the default limit, 썄() values of 0 and 1 keep the record retryable and
                    // raise the count to 1 and 2. At 2 the state becomes -3 and the count still
                    // rises to 3. The extended limit moves the threshold to 29.
                    if (limiteTentativasEstendido)
                    {
                        limiteAtingido = nota.썄() >= 29;
                    }
                    else
                    {
                        limiteAtingido = nota.썄() >= 2;
                    }

                    if (limiteAtingido)
                    {
                        nota.쎖(a.j.썁());
                        nota.쎦(-3);
                    }
                    else
                    {
                        nota.쎖(a.j.쎨());
                    }
                    nota.쎖(nota.썄() + 1);
                    acessoDados.쎦(nota);
                    break;
                case 633:
                    nota.쎖(a.j.썁());
                    nota.쎦(-5);
                    acessoDados.쎦(nota);
                    break;
                case 632:
                    nota.쎖(a.j.썁());
                    nota.쎦(-6);
                    acessoDados.쎦(nota);
                    break;
                // Any other code is recorded through ocorrencias with the record's 쎖() and 썛()
                // values, then the record is saved.
                default:
                    nota.쎖(a.j.쎨());
                    ocorrencias.쎦(nota.쎖(), nota.썛(), cStat, xMotivo);
                    acessoDados.쎦(nota);
                    break;
            }
            return resultado;
        }

        /// <summary>
        /// Handles types 2 and 4 and the handover from ProcessarNota. A false return from
        /// global::쎦.쌭.쎦 becomes 140 with a fixed reason; on true, cStat is kept and xMotivo keeps
        /// its initial value. An accepted record is saved with state 4, or -4 when 썼() is 3, and a
        /// rejected one with -8. The method returns false only when GravarLote fails.
        /// </summary>
        private bool ProcessarEvento(XmlDocument Xml, 썭 nota, bool ForcarBuscaEvento = false, bool ForaTeste = false)
        {
            byte[] conteudo = null;
            int cStat = 0;
            int cnpjcpf = 0;
            string xMotivo = a.j.쎕();
            bool ContinuarRotina = false;
            bool resultado = true;

            if (!global::쎦.쌭.쎦(ref cStat))
            {
                cStat = 140;
                xMotivo = a.j.썛쎟();
            }
            nota.쎍(cStat);
            nota.쌭(xMotivo);
            nota.썛(DateTime.Now);
            nota.쎖(a.j.썁());
            DateTime acquired = nota.쌭();
            string chaveNota = nota.썛();
            nota.쌳();
            RegistrarLog(a.j.썛썯() + ferramentas.쎙(chaveNota) + a.j.썛쌳() + ferramentas.쎦(nota.쎖(), 0) + a.j.썌());

            cnpjcpf = ferramentas.쎦(Xml, tpEvento);
            // Accepted when tpEvento is 3 or 4, when either flag is true, or when both ferramentas
            // checks pass. | binds tighter than ||, so for other tpEvento values both checks still
            // run even when a flag is already true.
            if ((((tpEvento == 3) || (tpEvento == 4)) || ((ferramentas.쎦(Xml, pathPastaSchemas) && ferramentas.쎦(cnpjcpf, nota.쎍(), senha))) | ForcarBuscaEvento | ForaTeste))
            {
                nota.쎦((nota.썼() == 3) ? -4 : 4);
                ContinuarRotina = true;
                conteudo = System.Text.Encoding.UTF8.GetBytes(Xml.InnerXml);
                if (!global::쎦.쎦.l)
                {
                    nota.쎦(conteudo);
                }
            }
            else
            {
                nota.쎦(-8);
            }

            acessoDados.쎦(nota);

            if ((global::쎦.쎦.l & ContinuarRotina))
            {
                // A record whose 썼() is 3 is filed as type 3, whatever tipoDocumentoFiscal holds.
                int _tipoDocumento = (nota.썼() == 3) ? 3 : tipoDocumentoFiscal;
                resultado = GravarLote(conteudo, acquired, chaveNota, _tipoDocumento);
            }

            return resultado;
        }

        /// <summary>
        /// Creates a lot row only when SqlExistenciaLote finds none with the same tpAmb,
        /// TipoDocumento, key and date. It then reads the new id through SqlIdLote with the same
        /// filters and stores the bytes under that id. When the lot already exists, it returns true
        /// without writing, so the content is stored once per key and date.
        /// </summary>
        private bool GravarLote(byte[] fileBytes, DateTime dhRecbto, string ChaveNfe, int TipoDocumento)
        {
            try
            {
                썚 xml = new 썚();

                if (!acessoDados.쎦(SqlExistenciaLote(ChaveNfe, dhRecbto, TipoDocumento), a.j.썛쎊()))
                {
                    xml.썫(tpAmb);
                    xml.썛(0);
                    xml.쎍(TipoDocumento);
                    xml.쎦(dhRecbto);
                    xml.쎖(1);
                    xml.쌭(0);
                    xml.쎦(ChaveNfe);
                    xml.썫(DateTime.Now);
                    xml.쎥(4);
                    xml.쌮(0);
                    // tpEvento 3 is written as 14 and 4 as 3; any other value stays as it is, so 1
                    // stays 1.
                    if (tpEvento == 3)
                    {
                        xml.썼(14);
                    }
                    else if (tpEvento == 4)
                    {
                        xml.썼(3);
                    }
                    else xml.썼(tpEvento);

                    if (!acessoDados.쎦(xml)) return false;

                    // An empty result makes Rows[0] throw; the catch then reports the key and
                    // returns false, with the lot row already inserted.
                    int id = Convert.ToInt32(acessoDados.썛(SqlIdLote(ChaveNfe, dhRecbto, TipoDocumento), a.j.썛쎊()).Rows[0][0]);
                    return GravarConteudoXml(fileBytes, id);
                }

                return true;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썌() + ChaveNfe + a.j.썛쎞() + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Inserts the bytes paired with the lot id; a failed insert or an exception returns false.
        /// </summary>
        private bool GravarConteudoXml(byte[] ConteudoXml, int IdLote)
        {
            try
            {
                썕 huge = new 썕();
                huge.쎦(ConteudoXml);
                huge.쎦(IdLote);

                if (!acessoDados.쎦(huge)) return false;

                return true;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛쎀() + IdLote.ToString() + a.j.썛쎞() + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Parses the inner XML of the child named by 썌.썫쌱 and looks up the record for its key.
        /// Only a record with 썫() above 0 and 쎙() other than 140 and 139 is updated and saved; true
        /// is then returned with cStat and xMotivo read back from it. Otherwise false is returned
        /// and both stay unchanged. TipoEvento is reset to 0 and reaches 1 when
        /// TratarRetornoManifestacao sees 633, 650 or 575.
        /// </summary>
        public bool 쎦(XmlNode no, ref int cStat, ref string xMotivo, ref int TipoEvento)
        {
            TipoEvento = 0;
            XmlDocument Report = ferramentas.쎦(no[썌.썫쌱].InnerXml, false);

            string ChaveNFe = Report.GetElementsByTagName(썌.썫쌻)[0].InnerText;

            string xMotivoMet = a.j.쎕();
            int cStatMet = 0;

            썭 _nota = acessoDados.썛(SqlNota(ChaveNFe));
            if ((_nota != null) && (_nota.썫() > 0) && (_nota.쎙() != 140) && (_nota.쎙() != 139))
            {
                // When this call returns true, the code is described as in ProcessarNota;
                // otherwise the code and reason come from the report's tags. There is no catch, so
                // a missing tag throws to the caller.
                if (global::쎦.쌭.썫(ref cStatMet))
                {
                    switch (cStatMet)
                    {
                        default:
                            xMotivoMet = a.j.썛쎣() + Convert.ToString(cStatMet);
                            break;
                        case 296:
                            xMotivoMet = a.j.썛썞();
                            break;
                        case 999:
                            xMotivoMet = a.j.썛쎓();
                            break;
                    }
                }
                else
                {
                    cStatMet = Convert.ToInt32(Report.GetElementsByTagName(썌.썫썃)[0].InnerText);
                    xMotivoMet = Report.GetElementsByTagName(썌.썫쎢)[0].InnerText;
                }
                _nota.썛(cStatMet);
                _nota.쎍(xMotivoMet);

                TratarRetornoManifestacao(_nota, ref TipoEvento);

                // For 135, 573 and 655, 쎖 is also set to a.j.쎨() before saving.
                if (cStatMet == 135 || cStatMet == 573 || cStatMet == 655)
                {
                    _nota.쎖(a.j.쎨());
                }
                cStat = _nota.쌮();
                xMotivo = _nota.썛();
                acessoDados.쎦(_nota);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a fixed prefix followed by the SqlNota text, so it matches the same rows SqlNota
        /// selects.
        /// </summary>
        private void ExcluirNota(string ChaveNfe)
        {
            acessoDados.쎦().executaSQL(a.j.썛쎨() + SqlNota(ChaveNfe));
        }

        /// <summary>
        /// Uses the same eligibility test as the XmlNode overload. An eligible record gets code
        /// 650, a fixed reason and state 6, and is saved before true is returned; otherwise false
        /// is returned and nothing is saved.
        /// </summary>
        public bool 썫(string ChaveNfe)
        {
            string xMotivo = a.j.쎕();
            int cStat = 0;

            썭 nota = acessoDados.썛(SqlNota(ChaveNfe));
            if (nota != null && nota.썫() > 0 && nota.쎙() != 140 && nota.쎙() != 139)
            {
                cStat = 650;
                xMotivo = a.j.썛썁();
                nota.썛(cStat);
                nota.쎍(xMotivo);
                nota.쎦(6);
                acessoDados.쎦(nota);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps the record's 썝() code to a state. retorno rises only for 633, 650 and 575, so a
        /// caller passing 0 gets 1 for those codes. Code 578 and any unlisted code are also
        /// recorded through ocorrencias.
        /// </summary>
        private void TratarRetornoManifestacao(썭 nota, ref int retorno)
        {
            int _tentativas = 0;
            bool execute = false;

            switch (nota.썝())
            {
                case 135:
                    nota.쎦(4);
                    break;
                case 573:
                case 655:
                    nota.쎦(-1);
                    break;
                case 578:
                    nota.쎦(0);
                    ocorrencias.쎦(empresaMaster, -11, a.j.썛썍());
                    break;
                case 296:
                case 999:
                    _tentativas = nota.썄();
                    // Uses the same threshold as ProcessarNota, but a count below the limit sets
                    // state 0: with 썄() at 1, the state is 0 and the count becomes 2; at 2, the
                    // state is -3 and the count becomes 3.
                    execute = limiteTentativasEstendido ? _tentativas >= 29 : _tentativas >= 2;
                    if (execute)
                    {
                        nota.쎦(-3);
                    }
                    else
                    {
                        nota.쎦(0);
                    }
                    _tentativas++;
                    nota.쎖(_tentativas);
                    break;
                case 633:
                    retorno++;
                    nota.쎦(-2);
                    break;
                case 650:
                    retorno++;
                    nota.쎦(-4);
                    break;
                case 632:
                    nota.쎦(-6);
                    break;
                case 575:
                    retorno++;
                    nota.쎦(-7);
                    break;
                case 596:
                    if (nota.썤().Contains(a.j.썛썩()))
                    {
                        nota.쎦(-10);
                    }
                    else
                    {
                        nota.쎦(-9);
                    }
                    break;
                default:
                    nota.쎦(-2);
                    ocorrencias.쎦(empresaMaster, nota.썛(), nota.썝(), nota.썤());
                    break;
            }
        }

        /// <summary>
        /// Call this before any other public method. Until then empresaMaster is null and
        /// tipoDocumentoFiscal is 0, and ProcessarDocumento returns false for 0. TpOrgao defaults
        /// to 0 and Senha to an empty string.
        /// </summary>
        public void 쎦(string PathPastaSchemas, string EmpresaMaster, int TipoDocumentoFiscal, int TpAmb, int TpEv, int TpOrgao = 0, string Senha = "")
        {
            tipoDocumentoFiscal = TipoDocumentoFiscal;
            empresaMaster = EmpresaMaster;
            pathPastaSchemas = PathPastaSchemas;
            tpAmb = TpAmb;
            tpEvento = TpEv;
            tpOrgao = TpOrgao;
            senha = Senha;
        }

        /// <summary>
        /// Doubles single quotes so a quote cannot end the SQL literal, turning "12'3" into
        /// "12''3"; null stays null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Each query builder joins fixed a.j fragments with the escaped key, empresaMaster,
        /// tipoDocumentoFiscal and literal numbers. SqlNota, SqlNotaResumo, SqlNotaComEvento and
        /// SqlNotaRejeitada share their opening but differ in the fragments after
        /// tipoDocumentoFiscal.
        /// </summary>
        private string SqlExistenciaNota(string ChaveNFe)
        {
            return a.j.썛썪() + 썭.쎥썪 + a.j.썛쎆() + EscaparSql(ChaveNFe) + a.j.썛썡() + empresaMaster + a.j.썛쌯() + Convert.ToString(tipoDocumentoFiscal) + a.j.썛쎩() + Convert.ToString(3);
        }

        private string SqlExistenciaLote(string ChaveNFe, DateTime DataHoraRecibo, int TipoEvento)
        {
            // SqlExistenciaLote and SqlIdLote share every filter and differ only in their opening
            // fragment, so the id read after the insert matches the row the existence check looks
            // for.
            return a.j.썛쎠() + Convert.ToString(tpAmb) + a.j.썛쌴() + Convert.ToString(TipoEvento) + a.j.썛쎃() + EscaparSql(ChaveNFe) + a.j.썛쎘() + DataHoraRecibo.ToString(a.j.썛쎂()) + a.j.썛쎔() + Convert.ToString(4);
        }

        private string SqlIdLote(string ChaveNFe, DateTime DataHoraRecibo, int TipoEvento)
        {
            return a.j.썛썮() + Convert.ToString(tpAmb) + a.j.썛쌴() + Convert.ToString(TipoEvento) + a.j.썛쎃() + EscaparSql(ChaveNFe) + a.j.썛쎘() + DataHoraRecibo.ToString(a.j.썛쎂()) + a.j.썛쎔() + Convert.ToString(4);
        }

        private string SqlNota(string ChaveNFe)
        {
            return a.j.썛쎅() + EscaparSql(ChaveNFe) + a.j.썛썡() + empresaMaster + a.j.썛쌯() + Convert.ToString(tipoDocumentoFiscal) + a.j.썛쎩() + Convert.ToString(3);
        }

        private string SqlNotaResumo(string ChaveNFe)
        {
            return a.j.썛쎅() + EscaparSql(ChaveNFe) + a.j.썛썡() + empresaMaster + a.j.썛쌯() + Convert.ToString(tipoDocumentoFiscal) + a.j.썛썰() + Convert.ToString(3);
        }

        private string SqlNotaComEvento(string ChaveNFe)
        {
            return a.j.썛쎅() + EscaparSql(ChaveNFe) + a.j.썛썡() + empresaMaster + a.j.썛쌯() + Convert.ToString(tipoDocumentoFiscal) + a.j.썛쎒() + Convert.ToString(4) + a.j.썛쎩() + Convert.ToString(3);
        }

        private string SqlNotaRejeitada(string ChaveNFe)
        {
            return a.j.썛쎅() + EscaparSql(ChaveNFe) + a.j.썛썡() + empresaMaster + a.j.썛쌯() + Convert.ToString(tipoDocumentoFiscal) + a.j.썛쌫() + Convert.ToString(1) + a.j.썛썊() + Convert.ToString(-7);
        }

        /// <summary>
        /// Replaces the a.j.썫썥() text in Msg with a text chosen by tpEvento 1 to 4, or with the
        /// initial a.j.쎕() value for any other tpEvento. The result goes to log, which adds the
        /// date and time. A null Msg throws.
        /// </summary>
        private void RegistrarLog(string Msg)
        {
            string endpoint = a.j.쎕();
            switch (tpEvento)
            {
                case 1:
                    endpoint = a.j.썛썷();
                    break;
                case 2:
                    endpoint = a.j.썛쌶();
                    break;
                case 3:
                    endpoint = a.j.썛썽();
                    break;
                case 4:
                    endpoint = a.j.썛쌹();
                    break;
            }
            log.쎦(Msg.Replace(a.j.썫썥(), endpoint));
        }
    }
}
