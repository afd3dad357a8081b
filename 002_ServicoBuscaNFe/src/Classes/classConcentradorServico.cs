/*
 * Runs background query loops against a remote service using X509 certificates, reads the XML
 * replies by their status codes, stores the returned XML documents and keeps a running sequence
 * number. 썜 walks the configured entries one at a time through the shared index aw. For each entry
 * it picks a certificate, then ConsultarDistribuicao requests pages while replies carry status 118
 * and a flag value of 50, and ProcessarLote handles each batch. 썃 walks distinct certificates
 * collected by 쌷 through 썼썒 instead. For each certificate it gathers the matching entries into
 * parallel lists that incoming documents are matched against by key. 쎑 specializes 썃 and keeps its
 * sequence number in the database, keyed by the joined entry codes; the static flag 쎦.쎦.l chooses
 * between bt and bu everywhere.
 */
using System;
using System.Net;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace 쎦 {
    /// <summary>
    /// Per-entry worker. Overrides such as 썘, 쎏 and 쎦(decimal) read bt[aw] or bu[aw], so each of
    /// them acts on whichever entry aw points at when it is called.
    /// </summary>
    public class 썜 : 쌾 {
        /// <summary>
        /// Set only in the 쎦.쎦.l branch of 썘 from oCert.쎖(). 쎛 requires it to be nonzero and
        /// ObterCertificado uses it as the lookup key, so 썘 must run before both.
        /// </summary>
        private int iCodCertificado;

        /// <summary>
        /// Passes a.j.썤쎙() and the type value 2 to the base constructor together with the caller's
        /// flag and string.
        /// </summary>
        public 썜(bool bParametro, string sParametro)
            : base(a.j.썤쎙(), 2, bParametro, sParametro) {
        }
        /// <summary>
        /// Loops over entries 0 to 쌸()-1. An entry is queried only when 썴() and 쎛() both hold and
        /// bp.쎦 accepts the certificate, and the number of stored documents is logged afterwards.
        /// </summary>
        protected override void processoThread() {
            try {
                // Cleared before the loop and set only once some entry passes both checks, so it
                // shows whether any entry was attempted in this run.
                be = false;
                this.썝();
                this.쎦(a.j.썼썺() + System.Convert.ToString(this.쌸()), 0);
                aw = 0;
                // aw is a shared field rather than a local because the overrides read bt[aw] or
                // bu[aw] directly.
                while (aw < this.쌸()) {
                    // Leaving here skips the closing log and the call to ((b)this).쎦(false).
                    if (this.썲()) { return; }
                    // 썤() runs before the checks so that values the checks read reflect the
                    // current aw.
                    this.썤();
                    if (this.썴() && this.쎛()) {
                        this.썫(a.j.썼쎈() + this.쎗().Replace(a.j.썼써(), a.j.쎕()) + a.j.썛쌳() + bs.쎦(((b)this).쎓(), ((b)this).쌷()) + a.j.썌());
                        be = true;
                        if (bp.쎦(this.쌭(), ((b)this).쎓(), base.iConexao, this.쌮(), this.썄())) {
                            // iTmp is the count from ConsultarDistribuicao, which includes only
                            // note children and not event children.
                            int iTmp = this.ConsultarDistribuicao();
                            this.썫(a.j.썼썔() + this.쎗().Replace(a.j.썼써(), a.j.쎕()) + a.j.썛쌳() + bs.쎦(((b)this).쎓(), ((b)this).쌷()) + a.j.썼썹());
                            this.썫(a.j.썝썉() + Convert.ToString(iTmp) + a.j.썤썴() + bs.쎦(((b)this).쎓(), ((b)this).쌷()) + a.j.썌());
                        }
                    }
                    // Incremented whether or not the entry was queried, so rejected entries are
                    // simply skipped.
                    aw++;
                }
                this.쎦(a.j.썼쌿(), 0);
                ((b)this).쎦(false);
            } catch (Exception x) {
                // Any exception from an entry, including parse failures further down, lands here
                // and ends the loop for every remaining entry.
                this.썫(a.j.썼썀() + x.Message, 0);
            }
        }
        /// <summary>
        /// Pages through replies starting at the stored number from 쎏(). Each 118 reply may advance
        /// iUltimaConsulta and persist it through 쎦(decimal), and the loop repeats only while the
        /// reply flag equals 50. Example: a first reply of 118 with flag 50 triggers another
        /// request from the new number; a second reply of 118 with flag 0 ends the loop, and
        /// 쌭(43200) is then called.
        /// </summary>
        private int ConsultarDistribuicao() {
            int iContador = 0;
            int iTemStatus = 0;
            // Holds the value of node 썛썗 from the latest reply. It is zeroed on every pass so an
            // earlier page's value cannot keep the loop alive.
            int iTopFlagMais50 = 0;
            // Taken from 쎏(), so it reads bt[aw] or bu[aw] for the current entry.
            decimal iUltimaConsulta = this.쎏();

            do {
                // Returns the documents counted so far, even in the middle of paging.
                if (this.썲()) { return iContador; }
                WebException wex = null;
                XmlNode oRet = null;
                // The call counts as a failure when it returns false or when it leaves oRet null.
                // wex is passed by ref and handed to bn.쎦 below.
                if (!bl.쎍쌶.쎦(this.썞(), iUltimaConsulta, this.쌭(), ref oRet, ref wex, this.쌮()) || oRet == null) {
                    this.쎦(a.j.썤쌵() + this.썋(), 1);
                    bool bCancelarTudo = false;
                    bn.쎦(av);
                    // bCancelarTudo is filled by ref but not read here. A result of -1 leads to a
                    // second bn.쎦 call with the certificate subject.
                    if (bn.쎦(wex, ref bCancelarTudo) == -1) {
                        bn.쎦(((b)this).쎓(), this.쌭().Subject);
                    }
                    // On this path 쌭 is not called, so no wait value is set.
                    return iContador;
                }
                bm.쎦(((b)this).쎓());

                // Convert.ToInt32 on a missing or non-numeric status node throws, and the
                // exception reaches the catch in processoThread.
                iTemStatus = Convert.ToInt32(oRet[global::쎦.썌.썛썃].InnerText);
                // Falls back to a.j.쎕() when node 썛썟 is absent, so the log and bm.쎦 below always
                // get a string.
                string sxMot = (oRet[global::쎦.썌.썛썟] != null ? oRet[global::쎦.썌.썛썟].InnerText : a.j.쎕());
                // Status 110 logs, passes 3600 to 쌭 and stops paging for this entry.
                if (iTemStatus == 110) {
                    this.쎦(a.j.썤썒() + this.썋() + a.j.썤쎗(), 1);
                    this.쌭(3600);
                    return iContador;
                }
                else if (iTemStatus != 117 && iTemStatus != 118) {
                    // Any status other than 110, 117 or 118 is logged and recorded with its
                    // reason. It passes 43200 to 쌭 for 657 and 3600 otherwise.
                    this.쎦(a.j.썤쎕() + this.썋() + a.j.썝썦() + iTemStatus.ToString() + a.j.썼썜() + sxMot, 1);
                    bm.쎦(((b)this).쎓(), iTemStatus, sxMot);
                    this.쌭(iTemStatus == 657 ? 43200 : 3600);
                    return iContador;
                }
                // A 117 reply leaves this at 0, which fails the loop condition and ends paging.
                iTopFlagMais50 = 0;
                if (iTemStatus == 118) {
                    var xNodeTop = oRet[global::쎦.썌.썛썗];
                    // A missing flag node counts as 0, which also ends the loop after this page.
                    iTopFlagMais50 = xNodeTop != null ? Convert.ToInt32(xNodeTop.InnerText) : 0;
                    var xNodeDoc = oRet[global::쎦.썌.썛쌲];
                    if (xNodeDoc != null && !string.IsNullOrEmpty(xNodeDoc.InnerText)) {
                        // The batch is handed over only when node 썛쌲 exists and has text;
                        // otherwise paging continues with no documents added.
                        iContador += this.ProcessarLote(xNodeDoc.InnerText);
                    }
                    var xNodeMax = oRet[global::쎦.썌.썛쎢];
                    if (xNodeMax != null) {
                        // The new number is saved at once through 쎦(decimal). A failure on a later
                        // page therefore keeps the progress made up to here.
                        iUltimaConsulta = Convert.ToDecimal(xNodeMax.InnerText);
                        this.쎦(iUltimaConsulta);
                    }
                }
            } while (iTemStatus == 118 && iTopFlagMais50 == 50);

            // The loop can only end with status 117 or a flag other than 50. Values above 50
            // therefore skip this call to 쌭.
            if (iTemStatus == 117 || iTopFlagMais50 < 50) {
                this.쌭(43200);
            }
            return iContador;
        }
        /// <summary>
        /// Converts the batch text with bs.쌵, parses it with bs.쎦, and visits each child of the
        /// root whose local name equals a.j.썤썘(). Note children are stored and counted; event
        /// children are stored only for types 110111 and 110112 and are not counted.
        /// </summary>
        private int ProcessarLote(string sXML) {
            int iProcessado = 0;
            string sUncompressed = bs.쌵(sXML);
            // An empty result is logged and yields 0 documents for the batch.
            if (string.IsNullOrEmpty(sUncompressed)) {
                this.쎦(a.j.썤썄(), 1);
                return iProcessado;
            }
            XmlDocument oXML = bs.쎦(sUncompressed, false);

            XmlNodeList xNodeListDist = oXML.DocumentElement.ChildNodes;
            foreach (XmlNode xNodeLote in xNodeListDist) {
                if (xNodeLote.LocalName != a.j.썤썘()) continue;
                // A missing attribute falls back to a.j.쎧(), and that value still goes through
                // Convert.ToDecimal below.
                string sNSU = (xNodeLote.Attributes[global::쎦.썌.썛썈] != null ? xNodeLote.Attributes[global::쎦.썌.썛썈].Value : a.j.쎧());
                string sXmlBase64 = (xNodeLote.Attributes[global::쎦.썌.썛썅] != null ? xNodeLote.Attributes[global::쎦.썌.썛썅].Value : a.j.쎕());
                // This conversion sits outside the per-child try. A non-numeric value therefore
                // throws out of ProcessarLote and ConsultarDistribuicao and ends the entry loop.
                decimal nNSU = Convert.ToDecimal(sNSU);
                foreach (XmlNode xNodeNfe in xNodeLote.ChildNodes) {
                    // Each child has its own try, so a failure on one logs the sequence value and
                    // the message, and the loop moves on to the next child.
                    try {
                        if (xNodeNfe.LocalName == a.j.쎍썣()) {
                            // Called before each store with the current entry's values and an
                            // empty trailing string.
                            bk.쎦(this.썞(), ((b)this).쎓(), this.쎥(), this.썯(), this.썄(), ((b)this).쌷(), a.j.쎕());
                            this.쎦(a.j.썤쎟() + sNSU + a.j.썤쎏() + sXmlBase64, 1);
                            // Passes the attribute value from sXmlBase64 along with the numeric
                            // sequence value.
                            bk.쎦(bs.쎦(xNodeNfe.OuterXml, false), sXmlBase64, nNSU, false, 1, (string)null);
                            iProcessado++;
                        }
                        else if (xNodeNfe.LocalName == a.j.썝쌮()) {
                            // Returns 0 when the type node is missing, so such events fall through
                            // without being stored.
                            int iTipoEvento = this.ObterTipoEvento(xNodeNfe);
                            if (iTipoEvento == 110111 || iTipoEvento == 110112) {
                                // When the key node is missing or empty, the key falls back to the
                                // sXmlBase64 attribute value.
                                string sNota = this.ObterChaveEvento(xNodeNfe, sXmlBase64);
                                bk.쎦(this.썞(), ((b)this).쎓(), this.쎥(), this.썯(), this.썄(), ((b)this).쌷(), a.j.쎕());
                                this.쎦(a.j.썤쌳() + sNSU + a.j.썤쎏() + sNota, 1);
                                bk.쎦(bs.쎦(xNodeNfe.OuterXml, false), sNota, nNSU, (string)null);
                            }
                        }
                    }
                    catch (Exception ex) {
                        this.썫(a.j.썤썓() + sNSU + a.j.썤쎛() + ex.Message, 1);
                    }
                }
            }
            return iProcessado;
        }
        /// <summary>
        /// Finds the first element named 썫쎡 anywhere under the node and returns 0 when there is
        /// none. Non-numeric text throws, which the per-child catch in ProcessarLote handles.
        /// </summary>
        private int ObterTipoEvento(XmlNode xnDoc) {
            XmlNode xn = this.BuscarNo(xnDoc, global::쎦.썌.썫쎡);
            if (xn == null) return 0;
            return Convert.ToInt32(xn.InnerText);
        }
        /// <summary>
        /// Returns the text of the first element named 썫썗 under the node, and sDefault when that
        /// element is missing or its text is empty.
        /// </summary>
        private string ObterChaveEvento(XmlNode xnDoc, string sDefault) {
            XmlNode xn = this.BuscarNo(xnDoc, global::쎦.썌.썫썗);
            if (xn == null) return sDefault;
            if (string.IsNullOrEmpty(xn.InnerText)) return sDefault;
            return xn.InnerText;
        }
        /// <summary>
        /// Depth-first search in document order that checks the node itself before its children. It
        /// returns the first element whose local name matches, or null when the container is null
        /// or nothing matches.
        /// </summary>
        private XmlNode BuscarNo(XmlNode _xContainer, string _xFindChild) {
            if (_xContainer == null) return null;
            if (_xContainer.NodeType == XmlNodeType.Element && _xContainer.LocalName == _xFindChild) { return _xContainer; }
            foreach (XmlNode xCont in _xContainer.ChildNodes) {
                XmlNode xRet = this.BuscarNo(xCont, _xFindChild);
                if (xRet != null) return xRet;
            }
            return null;
        }
        /// <summary>
        /// Fills ay, ba and az for the current aw. With flag l it loads the record through bj.썼,
        /// using a key of a.j.썫쌵() plus 썯(), and also sets iCodCertificado; otherwise it reads
        /// bu[aw]. ay and ba always receive the same value.
        /// </summary>
        protected override void 썘() {
            if (global::쎦.쎦.l) {
                쌺 oCert = bj.썼(a.j.썫쌵() + this.썯().ToString());
                ay = oCert.쎍();
                ba = oCert.쎍();
                az = oCert.썝();
                this.iCodCertificado = oCert.쎖();
            }
            else {
                ay = bu[aw].쎥();
                ba = bu[aw].쎥();
                az = bu[aw].쎆();
            }
        }
        /// <summary>
        /// Constant 2, the same value 썃 returns.
        /// </summary>
        protected override int 쎥() {
            return 2;
        }
        /// <summary>
        /// Constant 4, passed to bp.쎦 in processoThread and to bk.쎦 in ProcessarLote.
        /// </summary>
        protected override int 썄() {
            return 4;
        }
        /// <summary>
        /// Returns the stored sequence number of the entry at aw, from bt with flag l and from bu
        /// otherwise.
        /// </summary>
        protected override decimal 쎏() {
            if (global::쎦.쎦.l) {
                decimal nRet = bt[aw].쎨();
                return nRet;
            }
            decimal nRet2 = bu[aw].쎃();
            return nRet2;
        }
        /// <summary>
        /// Updates the in-memory entry first, then runs an SQL statement built by concatenating
        /// qDoc and the entry's 썫() value between fixed strings.
        /// </summary>
        protected override void 쎦(decimal qDoc) {
            if (global::쎦.쎦.l) {
                bt[aw].쌭(qDoc);
                bj.쎦().executaSQL(a.j.썤썐() + Convert.ToString(qDoc) + a.j.쎥쎢() + Convert.ToString(bt[aw].썫()));
            }
            else {
                bu[aw].쌭(qDoc);
                bj.쎦().executaSQL(a.j.썤썱() + Convert.ToString(qDoc) + a.j.쎥썗() + Convert.ToString(bu[aw].썫()));
            }
        }
        /// <summary>
        /// Three gates in order: 썊() must equal a.j.쎨(), 썇() must equal a.j.쎍썖(), and a certificate
        /// reference must exist. That reference is a nonzero iCodCertificado with flag l, or a 쌴()
        /// with a value otherwise.
        /// </summary>
        protected override bool 쎛() {
            if (this.썊() != a.j.쎨()) return false;
            if (!this.썇().Equals(a.j.쎍썖())) return false;
            if (global::쎦.쎦.l) return iCodCertificado != 0;
            return bu[aw].쌴().HasValue;
        }
        /// <summary>
        /// processoThread strips a.j.썼써() from this value before logging it.
        /// </summary>
        protected override string 쎗() {
            return a.j.썤쌷();
        }
        /// <summary>
        /// bf receives null whenever ObterCertificado fails or finds no certificate bytes.
        /// </summary>
        protected override void 쎙() {
            bf = this.ObterCertificado();
        }
        /// <summary>
        /// Builds the certificate from stored bytes and a password, and returns null when no record
        /// or bytes are found or when construction fails. Only the flag-l branch has its own catch
        /// that logs the certificate code; the other branch relies on the outer catch.
        /// </summary>
        private X509Certificate2 ObterCertificado() {
            try {
                if (global::쎦.쎦.l) {
                    쌪 oCert = bj.쎦(this.iCodCertificado);
                    if ((object)oCert == null || oCert.쎍() == null || oCert.쎍().Length == 0) {
                        return null;
                    }
                    try {
                        // An empty 쎖() uses a.j.쎕() as the password. Otherwise the value goes
                        // through Criptografia.CriptografiaAES.descriptografarAESBase64 with
                        // a.j.썤쎓().
                        string password = string.IsNullOrEmpty(oCert.쎖()) ? a.j.쎕() : Criptografia.CriptografiaAES.descriptografarAESBase64(oCert.쎖(), a.j.썤쎓(), false);
                        // The X509Certificate2 byte-array constructor throws when the bytes or the
                        // password do not match, and the catch below turns that into a null
                        // result.
                        return new X509Certificate2(oCert.쎍(), password);
                    }
                    catch (Exception ex) {
                        this.썫(a.j.썤썞() + Convert.ToString(this.iCodCertificado) + a.j.썤쎣() + Convert.ToString(oCert.썛()) + a.j.썤쎛() + ex.Message, 1);
                        return null;
                    }
                }
                else {
                    썣 oCert = bj.썛(bu[aw]);
                    if ((object)oCert == null || oCert.쎙() == null || oCert.쎙().Length == 0) {
                        return null;
                    }
                    // A null 쎥() is replaced by a.j.쎕() before building the certificate.
                    return new X509Certificate2(oCert.쎙(), oCert.쎥() ?? a.j.쎕());
                }
            }
            catch (Exception ex) {
                this.썫(a.j.썤썯() + ex.Message, 1);
                return null;
            }
        }
        /// <summary>
        /// Forwards the first five arguments to bl.쎍쌶.쎦. When flag l is off and incluirLogTabela is
        /// true, it also passes four of them to br.쎦.
        /// </summary>
        protected override void 쎦(bool incluirLogTabela, string strFatalError, int qStatus, string tpAmb, string cUF, string xMotivo) {
            bl.쎍쌶.쎦(incluirLogTabela, strFatalError, qStatus, tpAmb, cUF);
            if (!global::쎦.쎦.l && incluirLogTabela) {
                br.쎦(strFatalError, qStatus, tpAmb, cUF);
            }
        }
    }

    /// <summary>
    /// Per-certificate worker. 썼썼, 썼썝 and 썼썤 are parallel lists that are read at the same index.
    /// 썤() rebuilds them for the certificate at 썼썒, and the document handlers use them to find the
    /// entry a received document belongs to.
    /// </summary>
    public class 썃 : 쌾 {
        /// <summary>
        /// Entry values from 쎍() or 쎥(). 썛 searches this list by value and swaps matched entries
        /// into ba.
        /// </summary>
        protected System.Collections.Generic.List<string> 썼썼;
        /// <summary>
        /// Entry codes, read at the same index as 썼썼. 썻() joins them into one string.
        /// </summary>
        protected System.Collections.Generic.List<int> 썼썝;
        /// <summary>
        /// Match keys, which incoming documents are looked up in with IndexOf. The index found is
        /// then used to read 썼썼 and 썼썝.
        /// </summary>
        protected System.Collections.Generic.List<string> 썼썤;
        /// <summary>
        /// Key of the entry last matched, passed as the final argument to bk.쎦.
        /// </summary>
        protected string 썼썙;
        /// <summary>
        /// Distinct certificates built by 쌷. Its Count is the bound of the outer loop in
        /// processoThread.
        /// </summary>
        protected System.Collections.Generic.List<X509Certificate2> 썼쎙;
        /// <summary>
        /// Entries gathered by 쎓 when flag l is on. It is allocated only in that case by 썼.
        /// </summary>
        protected System.Collections.Generic.List<쌸> 썼썴;
        /// <summary>
        /// Entries gathered by 쎓 when flag l is off. It is allocated only in that case by 썼.
        /// </summary>
        protected System.Collections.Generic.List<썉> 썼쌵;
        /// <summary>
        /// Index of the current certificate in 썼쎙, read by 쌭().
        /// </summary>
        protected int 썼썒;
        /// <summary>
        /// Code of the entry last matched, passed to bk.쎦.
        /// </summary>
        protected int 썼쎗;

        public 썃(string sServico, int iTipoServico, bool bParametro, string sParametro)
            : base(sServico, iTipoServico, bParametro, sParametro) {
        }
        /// <summary>
        /// For each certificate in 썼쎙 it resets two values, rebuilds the entry lists through 썤(),
        /// and queries only when at least one entry matched. Requests repeat until 쌳() equals 썓(),
        /// until a failure is not allowed to continue, or until 썲() is true.
        /// </summary>
        protected override void processoThread() {
            try {
                int iQuantidade = 0;
                int iQuantidadeTOT = 0;
                int iTopFlagMais50 = 0;
                WebException wex;
                XmlNode oRet = null;
                bool flgePermiteContinuar = false;
                // Never reassigned, so ((b)this).쎦 always receives false.
                bool flgSair = false;
                be = false;
                this.쌷();
                this.쎦(a.j.썤썠() + Convert.ToString(this.쎣()), 0);
                this.썼썒 = 0;
                while (this.썼썒 < this.쎣()) {
                    if (this.썲()) { return; }
                    // Both values are reset for each certificate, 썫 to 0 and 쎦 to -1, with flag
                    // false.
                    this.썫(0m, false);
                    this.쎦(-1m, false);
                    this.썤();
                    if (this.쎊() != 0) {
                        base.썫(a.j.썼쎈() + this.쎗().Replace(a.j.썼써(), a.j.쎕()) + a.j.쎀() + this.썋() + a.j.썌());
                        be = true;
                        if (bp.쎦(this.쌭(), this.썯(), base.iConexao, this.쌮(), this.썄())) {
                            // Keeps the success message to one per certificate, however many
                            // requests the inner loop makes.
                            bool bPrimeiroLog = true;
                            while (this.쌳() != this.썓()) {
                                if (this.썲()) { return; }
                                oRet = null;
                                wex = null;
                                this.쎦(a.j.썼쌪() + this.썋(), 1);
                                if (this.쎦(ref oRet, ref wex)) {
                                    this.쎦(a.j.썼썧() + this.썋(), 1);
                                    if (bPrimeiroLog) {
                                        base.썫(a.j.썤썻() + this.썋() + a.j.썌());
                                        bPrimeiroLog = false;
                                    }
                                    this.쎦(oRet, ref iQuantidade, ref iQuantidadeTOT);
                                }
                                else {
                                    this.쎦(a.j.썼쎤() + this.썋(), 1);
                                    bn.쎦(av);
                                    if (bn.쎦(wex, ref flgePermiteContinuar) == -1) {
                                        bn.쎦(((b)this).쎓(), this.쌭().Subject);
                                        // When flgePermiteContinuar comes back false the inner
                                        // loop stops. Otherwise both values are reset to 0 with
                                        // flag true and the request is retried.
                                        if (!flgePermiteContinuar) { break; }
                                        this.쎦(0m, true);
                                        this.썫(0m, true);
                                        continue;
                                    }
                                }
                                // Adds this reply's document count. Example: replies with 3 and
                                // then 2 documents give 5 in the summary log.
                                iTopFlagMais50 += iQuantidade;
                                iQuantidade = 0;
                            }
                            base.썫(a.j.썼썔() + this.쎗().Replace(a.j.썼써(), a.j.쎕()) + a.j.쎀() + this.썋() + a.j.썼썹());
                            base.썫(a.j.썼썖() +
                                    Convert.ToString(iTopFlagMais50) +
                                    this.쎗().Replace(a.j.썼쌽(), a.j.쎕()) + a.j.썤쎊() + this.썋() + a.j.썌());
                            base.썫(a.j.썼썬() +
                                    Convert.ToString(iQuantidadeTOT) +
                                    this.쎗().Replace(a.j.썼쌽(), a.j.쎕()) + a.j.썤썌() + this.썋() + a.j.썌());
                            // Counters are zeroed after the summary so the next certificate starts
                            // from 0.
                            iQuantidade = 0;
                            iTopFlagMais50 = 0;
                            iQuantidadeTOT = 0;
                        }
                    }
                    this.썼썒++;
                }
                this.쎦(a.j.썼쌿(), 0);
                ((b)this).쎦(flgSair);
            }
            catch (Exception x) {
                // An exception for one certificate ends the loop for every remaining certificate.
                this.썫(a.j.썼썀() + x.Message, 1);
            }
        }
        /// <summary>
        /// Handles one reply. Status 137 or 138 sets two values from nodes 썫쎐 and 썫썥. Status 138
        /// stores each document in node 썫썿. Status 137 either steps both values forward by one or
        /// sets 썫 from 썫쎐. Any other status resets both values to 0 and records the reason.
        /// </summary>
        protected override void 쎦(XmlNode oRet, ref int iQuantidade, ref int iQuantidadeTOT) {
            decimal ultNSU = 0;
            int iProcessado = 0;
            this.쎦(a.j.썝썛() + oRet.InnerText, 1);
            bm.쎦(this.썯());
            // Convert.ToInt16 throws when the status text does not fit a short or is missing, and
            // the catch in processoThread ends the run.
            int iTemStatus = Convert.ToInt16(oRet[global::쎦.썌.썫쎄].InnerText);
            if (iTemStatus == 137 || iTemStatus == 138) {
                this.쎦(Convert.ToDecimal(oRet[global::쎦.썌.썫쎐].InnerText), true);
                this.썫(Convert.ToDecimal(oRet[global::쎦.썌.썫썥].InnerText), true);

                if (iTemStatus == 138) {
                    // The foreach casts every child of 썫썿 to XmlElement, so each child there must
                    // be an element.
                    foreach (XmlElement xNodeDoc in oRet[global::쎦.썌.썫썿]) {
                        ultNSU = Convert.ToDecimal(xNodeDoc.Attributes[global::쎦.썌.썫쎁].InnerText);
                        ((썳)this).쎦(ultNSU);

                        this.쎦(a.j.썝쎍() + Convert.ToString(ultNSU), 1);
                        // iProcessado is reset inside the handler and raised only in the two event
                        // branches. iQuantidadeTOT therefore counts stored events, while
                        // iQuantidade counts every document.
                        this.쎦(bs.쌵(xNodeDoc.InnerText), ultNSU, ref iProcessado, a.j.쎕());
                        iQuantidade = iQuantidade + 1;

                        iQuantidadeTOT = iQuantidadeTOT + iProcessado;
                    }
                }
                else {
                    // The step happens only when 쎏() is below both 쌳() and 썓(). It calls 쎦 for 쎏()
                    // and then passes 쎏()+1 on as the new value.
                    if (this.쎏() < this.쌳() && this.쎏() < this.썓()) {
                        this.쎦(a.j.썼쎌() + Convert.ToString(this.쎏()) + a.j.썝쎖() + this.썋(), 1);
                        this.쎦(this.썋(), this.썄(), this.쎏());
                        ((썳)this).쎦(this.쎏() + 1);
                        this.썫(this.쎏() + 1, true);
                    }
                    else {
                        this.썫(Convert.ToDecimal(oRet[global::쎦.썌.썫쎐].InnerText), false);
                    }
                    // Returns before the failure branch, so replies with 137 never reach bm.쎦 with
                    // a status.
                    return;
                }
            }
            else {
                this.쎦(0m, false);
                this.썫(0m, false);

                // Node 썫썑 must be present, because its InnerText is read unconditionally.
                bm.쎦(this.썯(), iTemStatus, oRet[global::쎦.썌.썫썑].InnerText);
                // Status 656 additionally passes 3600 to 쌭.
                if (iTemStatus == 656) {
                    this.쎦(a.j.썝쌭() + this.썋(), 1);
                    this.쌭(3600);
                }
            }
        }
        /// <summary>
        /// Matches a document to a gathered entry. bs.쎦 must accept the document and the emitter
        /// value must be 1. The key read with iTipoNota must also be in 썼썤, and then ba, 썼쎗 and 썼썙
        /// are loaded from that index.
        /// </summary>
        protected bool 쎦(XmlDocument oXML, int iTipoNota) {
            bool icOk = false;
            if (bs.쎦(oXML, base.썞())) {
                int iTipoEmitente = bs.쎦(oXML, this.썄());
                string sChaveNota = bs.쎦(oXML, iTipoNota, 0);
                int iNdx = this.썼썤.IndexOf(sChaveNota);
                if (iNdx >= 0 && iTipoEmitente == 1) {
                    ba = this.썼썼[iNdx];
                    this.썼쎗 = this.썼썝[iNdx];
                    this.썼썙 = this.썼썤[iNdx];
                    icOk = true;
                }
            }
            return icOk;
        }
        /// <summary>
        /// Picks a branch by the root element name. Note roots (type 1) and the root handled with
        /// type 2 are stored after a successful match. Event roots with type 110111 are stored when
        /// their key is in 썼썤, and each event that bk.쎦 reports as stored adds 1 to iProcessado. An
        /// empty sXML leaves iProcessado at 0.
        /// </summary>
        protected override void 쎦(string sXML, decimal ultNSU, ref int iProcessado, string sStatus = "") {
            iProcessado = 0;
            if (sXML.Length > 0) {
                // The full XML is logged only when bd is set.
                if (bd) this.쎦(a.j.썼쌱() + Convert.ToString(ultNSU) + a.j.썼썜() + sXML, 1);

                XmlDocument oXML = bs.쎦(sXML, false);
                string nomeRaizXML = oXML.DocumentElement.Name;
                if (nomeRaizXML == a.j.쎍썣()) {
                    if (this.쎦(oXML, 1)) {
                        this.쎦(a.j.썝썝() + Convert.ToString(ultNSU), 1);
                        bk.쎦(base.썞(), ba, this.쎥(), this.썼쎗, this.썄(), 0, this.썼썙);
                        bk.쎦(oXML, ultNSU, false, (string)null);
                    }
                }
                else if (nomeRaizXML == a.j.썝쌮()) {
                    // Reads the first element with that tag. When none exists the indexer returns
                    // null and the exception reaches processoThread's catch.
                    if (Convert.ToInt32(oXML.GetElementsByTagName(global::쎦.썌.썫쎡)[0].InnerText) == 110111) {
                        // The event key is read with arguments 1 and 3. Events whose key has no
                        // match in 썼썤 are skipped silently.
                        string cChaveAccessContemporanea = bs.쎦(oXML, 1, 3);
                        int iNdx2 = this.썼썤.IndexOf(cChaveAccessContemporanea);
                        if (iNdx2 >= 0) {
                            this.쎦(a.j.썝쎙() + Convert.ToString(ultNSU), 1);
                            ba = this.썼썼[iNdx2];
                            this.썼쎗 = this.썼썝[iNdx2];
                            this.썼썙 = this.썼썤[iNdx2];
                            bk.쎦(base.썞(), ba, this.쎥(), this.썼쎗, this.썄(), 0, this.썼썙);
                            if (bk.쎦(oXML, ultNSU, (string)null)) {
                                iProcessado = iProcessado + 1;
                            }
                        }
                    }
                }
                else if (nomeRaizXML == a.j.썛썒()) {
                    if (this.쎦(oXML, 2)) {
                        this.쎦(a.j.썝썴() + Convert.ToString(ultNSU), 1);
                        bk.쎦(base.썞(), ba, this.쎥(), this.썼쎗, this.썄(), 0, this.썼썙);
                        bk.썫(oXML, ultNSU, false, (string)null);
                    }
                }
                else if (nomeRaizXML == a.j.썝썼()) {
                    // The tag name here comes from a.j.썫썶(), not from the 썌 constant used in the
                    // other event branch.
                    if (Convert.ToInt32(oXML.GetElementsByTagName(a.j.썫썶())[0].InnerText) == 110111) {
                        string cChaveCancelamento = bs.쎦(oXML, 2, 3);
                        int iNdx3 = this.썼썤.IndexOf(cChaveCancelamento);
                        if (iNdx3 >= 0) {
                            this.쎦(a.j.썝쌵() + Convert.ToString(ultNSU), 1);
                            ba = this.썼썼[iNdx3];
                            this.썼쎗 = this.썼썝[iNdx3];
                            this.썼썙 = this.썼썤[iNdx3];
                            bk.쎦(base.썞(), ba, this.쎥(), this.썼쎗, this.썄(), 0, this.썼썙);
                            if (bk.쎦(oXML, ultNSU, (string)null)) {
                                iProcessado = iProcessado + 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the parallel lists for the current certificate. It first sets ay from the
        /// certificate. With flag l it loads each entry's record through bj.썼, and an
        /// already-present value is passed to 썛 for a replacement code. Without the flag it adds
        /// 쎥() for types 1 and 2 and 썻() for types 3 and 6 as the key. It relies on 쎓 having
        /// cleared the lists through 썞.
        /// </summary>
        protected override void 썘() {
            int iNdx = 0;

            this.쎦(this.쌭());
            if (global::쎦.쎦.l) {
                foreach (쌸 oCert in this.썼썴) {
                    쌺 oItem = bj.썼(a.j.썫쌵() + Convert.ToString(oCert.썫()));
                    if (this.썼썼.Contains(oItem.쎍())) {
                        iNdx = this.썼썼.IndexOf(oItem.쎍());
                        // When 썛 finds no replacement rows, the value is added a second time with
                        // this entry's code and key.
                        if (!this.썛(oItem.쎍(), this.썼썝[iNdx])) {
                            this.썼썼.Add(oItem.쎍());
                            this.썼썝.Add(oCert.썫());
                            this.쎦(oItem);
                        }
                    }
                    else {
                        this.썼썼.Add(oItem.쎍());
                        this.썼썝.Add(oCert.썫());
                        this.쎦(oItem);
                    }
                }
            }
            else {
                foreach (썉 oCert in this.썼쌵) {
                    this.썼썼.Add(oCert.쎥());
                    this.썼썝.Add(oCert.썫());
                    switch (oCert.쎊()) {
                        case 1:
                        case 2:
                            this.썼썤.Add(oCert.쎥());
                            break;
                        case 3:
                        case 6:
                            this.썼썤.Add(oCert.썻());
                            break;
                        // Types other than 1, 2, 3 and 6 add no key here, although their value and
                        // code are still added.
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the key for a record. Types 1, 2 and other types use 쎍(). Types 3 and 6 use 썛(),
        /// except when 쌮() is 4120 and 쎂.쌳(썼()) differs from a.j.쎕(), in which case 썼() is used.
        /// Example: type 6 with 쌮() 4120 and a non-matching 쎂.쌳 result adds 썼().
        /// </summary>
        protected void 쎦(쌺 oCert) {
            switch (oCert.쎥()) {
                case 1:
                case 2:
                    this.썼썤.Add(oCert.쎍());
                    break;
                case 3:
                case 6:
                    if (oCert.쌮() == 4120) {
                        if (global::쎦.쎂.쌳(oCert.썼()) != a.j.쎕()) {
                            this.썼썤.Add(oCert.썼());
                            break;
                        }
                        this.썼썤.Add(oCert.썛());
                        break;
                    }
                    this.썼썤.Add(oCert.썛());
                    break;
                default:
                    this.썼썤.Add(oCert.쎍());
                    break;
            }
        }
        /// <summary>
        /// Looks up rows for sDocumento and narrows them with up to three filters, each applied
        /// only while more than one row remains. Example: three rows left by the first filter move
        /// to the second; two left move to the third, and the first remaining row supplies the new
        /// code. If a filter leaves 0 rows, it returns false and the lists stay unchanged.
        /// </summary>
        protected bool 썛(string sDocumento, int iCodigo) {
            bool bRet = false;
            int iNdx;
            string sChave;

            System.Data.DataTable oDt = bj.썛(this.썛(sDocumento), a.j.쎥썈());
            System.Data.DataRow[] oLinhas = null;

            if (oDt != null && oDt.Rows.Count > 0) {
                oLinhas = oDt.Select(a.j.썤쎞());
                if (oLinhas.Length > 1) {
                    oLinhas = oDt.Select(a.j.썤쎀());
                    if (oLinhas.Length > 1) {
                        oLinhas = oDt.Select(a.j.썤쎨());
                    }
                }
                if (oLinhas.Length >= 1) {
                    // The index is taken before removal so the matching key in 썼썤 can be kept and
                    // re-added.
                    iNdx = this.썼썼.IndexOf(sDocumento);
                    this.썼썼.Remove(sDocumento);
                    // Removes by value, so it takes out the first list item equal to iCodigo.
                    this.썼썝.Remove(iCodigo);

                    sChave = this.썼썤[iNdx];
                    this.썼썤.RemoveAt(iNdx);

                    // The entry is re-appended to all three lists with the code from the chosen
                    // row and its old key, which keeps the lists the same length.
                    this.썼썼.Add(sDocumento);
                    this.썼썝.Add(Convert.ToInt32(oLinhas[0][a.j.쎥쎕()]));
                    this.썼썤.Add(sChave);

                    bRet = true;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Sets ay from the certificate. Parts of the simple name produced by bs.썼 are checked: an
        /// 11-character part accepted by bs.쎥 fills cCPF, and a 14-character part accepted by bs.쌭
        /// fills cCNPJ. cCNPJ wins when both are found. If neither is found, ay falls back to
        /// digits built from an extension text.
        /// </summary>
        protected void 쎦(X509Certificate2 oCertificado) {
            int iNdx = 0;
            int iNdx2 = 0;
            string cCNPJ = a.j.쎕();
            string cCPF = a.j.쎕();
            string cCodAlt = a.j.쎕();
            // When FriendlyName is empty this calls 썋() and discards the result.
            if (string.IsNullOrEmpty(this.쌭().FriendlyName)) this.썋();
            string[] result = bs.썼(this.쌭().GetNameInfo(X509NameType.SimpleName, false));
            for (int i = 0; i < result.Length; i++) {
                string sParte = result[i];
                // Later parts of matching length overwrite earlier ones.
                switch (sParte.Length) {
                    case 11:
                        if (!bs.쎥(sParte)) break;
                        cCPF = sParte;
                        break;
                    case 14:
                        if (!bs.쌭(sParte)) break;
                        cCNPJ = sParte;
                        break;
                    default:
                        break;
                }
            }
            if (cCNPJ != a.j.쎕()) {
                ay = cCNPJ;
            }
            else {
                ay = cCPF;
            }
            if (ay == a.j.쎕()) {
                for (int i = 0; i < this.쌭().Extensions.Count; i++) {
                    string nomes = this.쌭().Extensions[i].Format(true);
                    nomes = nomes.Trim().Replace(a.j.썫쌫(), a.j.쎕());
                    iNdx = nomes.IndexOf(a.j.썼썼());
                    iNdx2 = nomes.IndexOf(a.j.썼썝());
                    // The marker from a.j.썼썝() is checked before a.j.썼썼(), and the first extension
                    // that contains either one ends the scan. Substring throws when the text after
                    // the marker is shorter than the length taken.
                    if (iNdx2 >= 0) {
                        nomes = nomes.Substring((int)(iNdx2 + 18), 28);
                        cCodAlt = a.j.쎕();
                        for (int n = 0; n < nomes.Length; n++, n++) {
                            // Each two-character pair is read as an integer and reduced by 30.
                            // Example: the pair 37 appends 7, so 28 characters give 14 digits and
                            // 22 characters give 11.
                            cCodAlt = cCodAlt + Convert.ToString(Convert.ToInt32(nomes.Substring(n, 2)) - 30);
                        }
                        break;
                    }
                    if (iNdx >= 0) {
                        nomes = nomes.Substring((int)(iNdx + 34), 22);
                        cCodAlt = a.j.쎕();
                        for (int n = 0; n < nomes.Length; n++, n++) {
                            cCodAlt = cCodAlt + Convert.ToString(Convert.ToInt32(nomes.Substring(n, 2)) - 30);
                        }
                        break;
                    }
                }
                // When no extension contains either marker, ay becomes a.j.쎕().
                ay = cCodAlt;
            }
        }
        /// <summary>
        /// Fills 썼쎙 with one certificate per distinct match. For each entry accepted by 썫(ndx), the
        /// code comes from bt[ndx].썙() or bu[ndx].쎗(). bp.쎦 is tried with 1 and then with 2. An
        /// exception is logged and leaves the certificates gathered up to that point.
        /// </summary>
        protected void 쌷() {
            try {
                int iQuantidade = 0;
                this.썼쎙.Clear();

                for (int ndx = 0; ndx < this.쌸(); ndx++) {
                    string sCodAlt = a.j.쎕();
                    if (global::쎦.쎦.l) {
                        if (this.썫(ndx)) {
                            sCodAlt = bt[ndx].썙();
                        }
                    }
                    else {
                        if (this.썫(ndx)) {
                            sCodAlt = bu[ndx].쎗();
                        }
                    }
                    if (bs.썄(sCodAlt) != a.j.쎕()) {
                        X509Certificate2 oCert = bp.쎦(1, sCodAlt).썝();
                        if (oCert == null) {
                            oCert = bp.쎦(2, sCodAlt).썝();
                        }
                        // List.Contains uses X509Certificate equality, which compares issuer and
                        // serial number. Two entries that resolve to the same certificate
                        // therefore add it once.
                        if (oCert != null && !this.썼쎙.Contains(oCert)) {
                            this.썼쎙.Add(oCert);
                            iQuantidade++;
                        }
                    }
                }

            }
            catch (Exception x) {
                this.썫(a.j.썤썁() + x.Message, 0);
            }
        }
        /// <summary>
        /// Clears all lists, then gathers the entries whose code equals 썋() or the current
        /// certificate's FriendlyName and which 썫(ndx) accepts. Without flag l, the 쎦(썉) check must
        /// also pass.
        /// </summary>
        protected void 쎓() {
            string cAlt;
            bool icOk = false;
            int i = 0;

            this.썞();
            for (int ndx = 0; ndx < this.쌸(); ndx++) {
                icOk = false;
                if (global::쎦.쎦.l) {
                    cAlt = bt[ndx].썙();
                    if (this.썋().Equals(cAlt)) icOk = true;
                    if (!icOk && this.쌭().FriendlyName.Equals(cAlt)) icOk = true;
                    if (icOk && this.썫(ndx)) {
                        this.썼썴.Add(bt[ndx]);
                        i++;
                    }
                }
                else {
                    cAlt = bu[ndx].쎗();
                    if (this.썋().Equals(cAlt)) icOk = true;
                    if (!icOk && this.쌭().FriendlyName.Equals(cAlt)) icOk = true;
                    if (icOk && this.썫(ndx) && this.쎦(bu[ndx])) {
                        this.썼쌵.Add(bu[ndx]);
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Clears only the entry list that the flag allocated, along with the three parallel lists.
        /// </summary>
        protected void 썞() {
            if (global::쎦.쎦.l) {
                this.썼썴.Clear();
            }
            else {
                this.썼쌵.Clear();
            }
            this.썼썼.Clear();
            this.썼썝.Clear();
            this.썼썤.Clear();
        }
        /// <summary>
        /// Number of distinct certificates, used as the outer loop bound.
        /// </summary>
        protected int 쎣() {
            return this.썼쎙.Count;
        }
        /// <summary>
        /// Throws when 썼썒 is outside 썼쎙. processoThread only calls it within the loop bound.
        /// </summary>
        protected override X509Certificate2 쌭() {
            return this.썼쎙[this.썼썒];
        }
        protected System.Collections.Generic.List<string> 썯() {
            return this.썼썼;
        }
        protected System.Collections.Generic.List<int> 썠() {
            return this.썼썝;
        }
        /// <summary>
        /// Joins every entry code with a.j.썛썥(). 쎑 concatenates the result into its SQL text.
        /// </summary>
        protected string 썻() {
            return string.Join(a.j.썛썥(), this.썠().ToArray());
        }
        protected override int 쎥() {
            return 2;
        }
        /// <summary>
        /// 쎓 must come first, because 썘 reads the entries it gathers and relies on 썞 having cleared
        /// the lists.
        /// </summary>
        protected override void 썤() {
            this.쎓();
            this.썘();
        }
        /// <summary>
        /// Allocates the lists after the base setup. Only the entry list that matches flag l is
        /// created, so the other one stays null.
        /// </summary>
        protected override void 썼() {
            base.썼();
            this.썼썼 = new System.Collections.Generic.List<string>();
            this.썼썤 = new System.Collections.Generic.List<string>();
            this.썼썝 = new System.Collections.Generic.List<int>();
            this.썼쎙 = new System.Collections.Generic.List<X509Certificate2>();
            if (global::쎦.쎦.l) {
                this.썼썴 = new System.Collections.Generic.List<쌸>();
            }
            else {
                this.썼쌵 = new System.Collections.Generic.List<썉>();
            }
        }
        /// <summary>
        /// Count of entries gathered for the current certificate. processoThread skips the
        /// certificate when it is 0.
        /// </summary>
        protected int 쎊() {
            int iRet = 0;
            if (global::쎦.쎦.l) {
                iRet = this.썼썴.Count;
            }
            else {
                iRet = this.썼쌵.Count;
            }
            return iRet;
        }
        /// <summary>
        /// Entry gate, used only without flag l. The entry is considered only when bEmpresa holds;
        /// with bd that needs 쎕() equal to a.j.쎨() and 쎥() equal to bb. br.쎦 is then called, or it
        /// is skipped when 쎦.쎦.쎟() is false, and its result must have 썼쎨 equal to 1 before the
        /// per-entry call. The result of the per-entry call is recorded through bm.쎦 either way.
        /// </summary>
        protected bool 쎦(썉 oItem) {
            bool bOk = false;
            if (global::쎦.쎦.l) return true;
            bool bEmpresa;
            if (bd) {
                bEmpresa = oItem.쎕() == a.j.쎨() && oItem.쎥() == bb;
            }
            else {
                bEmpresa = oItem.쎕() == a.j.썁();
            }
            if (bEmpresa) {
                long lSerial = 0;
                long lSerialNaoTratada = 0;
                쎁 nRetorno, nRetorno2;
                쎄 conversao = new 쎄();
                lSerial = Convert.ToInt64(global::쎦.썼.쎄.썘());

                br.쎦(lSerial);
                br.썫(lSerialNaoTratada);

                ((쎔)br).쎦(a.j.썍());

                if (global::쎦.쎦.쎟()) {
                    nRetorno = br.쎦();
                }
                else {
                    nRetorno = new 쎁(1);
                }
                if (nRetorno.썼쎨 == 1) {
                    nRetorno2 = br.쎦(oItem.쎥(), ref conversao);
                    bOk = conversao.썼썠;
                    switch (nRetorno2.썼쎨) {
                        // -3 forces a false result after recording it. 1 records the entry with -1
                        // and keeps the value from conversao.
                        case -3:
                            bm.쎦(oItem.쎥(), -1, a.j.썩());
                            bOk = false;
                            break;
                        case 1:
                            bm.쎦(-1, oItem.쎥());
                            break;
                    }
                }
                if (bOk) {
                    bm.쎦(-10, oItem.쎥());
                }
                else {
                    bm.쎦(oItem.쎥(), -10, a.j.썪());
                }
            }
            // Any rejection is logged with a.j.쎆().
            if (bOk == false) {
                this.쎦(a.j.쎆(), 0);
            }

            return bOk;
        }
        /// <summary>
        /// Version 1 appends a.j.썝썫() and 썋() after the message; any other value logs only the 쌮()
        /// prefix and the message. 썫 below follows the same rule.
        /// </summary>
        protected override void 쎦(string sMsg, int iNumberVersion = 1) {
            if (iNumberVersion == 1) {
                 global::쎦.썝.쎦(this.쌮() + sMsg + a.j.썝썫() + this.썋());
            }
            else {
                 global::쎦.썝.쎦(this.쌮() + sMsg);
            }
        }
        protected override void 썫(string sMsg, int iNumberVersion = 1) {
            if (iNumberVersion == 1) {
                 global::쎦.썝.썫(this.쌮() + sMsg + a.j.썝썫() + this.썋());
            }
            else {
                 global::쎦.썝.썫(this.쌮() + sMsg);
            }
        }
    }

    /// <summary>
    /// Specialization of 썃 whose sequence number lives in the database, keyed by the joined list of
    /// entry codes.
    /// </summary>
    public class 쎑 : 썃 {

        public 쎑(bool bParametro, string sParametro)
            : base(a.j.썙썯(), 2, bParametro, sParametro) {
        }
        /// <summary>
        /// Builds a query from fixed strings, a column name chosen by flag l, and 썻(). It returns
        /// the first cell of the first row, or 0 when the table is null or empty.
        /// </summary>
        protected override decimal 쎏() {
            string licenc;
            string xT;
            decimal ret = 0;

            if (global::쎦.쎦.l) { licenc = a.j.쎥쎕(); } else { licenc = a.j.쌭쎕(); }
            xT = a.j.썙썠() + licenc + a.j.썙썱() + this.썻() + a.j.썼();

            using (System.Data.DataTable oDt = bj.썛(xT, a.j.썙쌷())) {
                if (oDt != null && oDt.Rows.Count > 0) {
                    ret = Convert.ToDecimal(oDt.Rows[0][0]);
                }
            }
            return ret;
        }
        /// <summary>
        /// Writes qDoc back with the same flag-chosen name and code list that 쎏 reads, so a value
        /// saved here is what 쎏 returns next time.
        /// </summary>
        protected override void 쎦(decimal qDoc) {
            string nLicenca;
            if (global::쎦.쎦.l) { nLicenca = a.j.쎥쎕(); } else { nLicenca = a.j.쌭쎕(); }
            bj.쎦().executaSQL(a.j.썙썻() + Convert.ToString(qDoc) + a.j.썙썞() + nLicenca + a.j.썙썱() + this.썻() + a.j.썼());
        }
        /// <summary>
        /// Accepts an entry only when bt[ndx].썤() or bu[ndx].쌳() equals a.j.쎨(). It is used by both
        /// 쌷 and 쎓.
        /// </summary>
        protected override bool 썫(int ndx) {
            bool bEmpresa;
            if (global::쎦.쎦.l) {
                bEmpresa = bt[ndx].썤() == a.j.쎨();
            } else {
                bEmpresa = bu[ndx].쌳() == a.j.쎨();
            }
            return bEmpresa;
        }
        /// <summary>
        /// Overrides the label that the base class strips and logs in processoThread.
        /// </summary>
        protected override string 쎗() {
            return a.j.썙쎊();
        }
    }
}
