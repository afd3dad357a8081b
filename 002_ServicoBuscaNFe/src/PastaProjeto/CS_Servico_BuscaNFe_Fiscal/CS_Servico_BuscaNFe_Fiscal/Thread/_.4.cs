/*
 * Sends pending documents held in bv to a remote service and records each reply, looping 쌸() times
 * per cycle with one hour between cycles. Each pass reloads the list with 썤() and proceeds only
 * when 썴(), 썓(), a non-empty list and 쌳() all hold; each document then passes an age check and a
 * bp.쎦 gate before bl.쎍쌫.쎦 sends it. Replies are parsed by bk.쎦 and selected status codes are
 * stored through bm, while send errors go to bn, which decides whether the rest of the list may go
 * on. 쌵 limits running to a time window taken from one of two schedules.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml;
using ConexoesDBODBC;
using Uteis.Comum;

namespace 쎦
{
    public class 쎉 : 쌿
    {
        public 쎉(bool obOpcao, String osParametro) : base(a.j.썝쎔(), 3, obOpcao, osParametro)
        {
        }

        protected override void processoThread()
        {
            int totalNotas = 0;
            int notasLote = 0;
            int notasProcessadas = 0;
            WebException erro;
            bool podeContinuar = false;
            bool comErro = false;
            // base.be becomes true only when some pass actually works through a list.
            base.be = false;
            this.쎦(a.j.썝썮() + Convert.ToString(this.쌸()), 0);
            aw = 0;
            while (aw < this.쌸())
            {
                XmlNode retorno = null;
                this.썤();
                if (this.썴() && this.썓() && bv.Count > 0 && this.쌳())
                {
                    base.be = true;
                    this.썫(a.j.썝쎅() + bs.쎦(base.쎓(), base.쌷()) + a.j.썌());
                    this.썫(a.j.썝썰() + bs.쎦(base.쎓(), 0) + a.j.썝쎒() + Convert.ToString(bv.Count) + a.j.썌());
                    foreach (썭 nota in bv)
                    {
                        // A stop request returns at once, skipping the closing log and the final
                        // this.쎦(comErro) call.
                        if (this.썲())
                        {
                            return;
                        }
                        erro = null;
                        // Documents whose value from bs.쎦(nota.쎥(), DateTime.Now) does not exceed
                        // 쌭.쌵() are logged and skipped.
                        if (bs.쎦(nota.쎥(), DateTime.Now) > global::쎦.쌭.쌵())
                        {
                            if (bp.쎦(this.쌭(), base.쎓(), base.iConexao, this.쌮(), this.썄()))
                            {
                                this.쎦(a.j.썝쌫() + bs.쎙(nota.썛()), 1);
                                // retorno and erro are filled by reference; erro is reset to null
                                // for each document so an earlier error is not handled again.
                                if (bl.쎍쌫.쎦(nota, this.쌭(), ref retorno, ref erro, this.썞()))
                                {
                                    this.쎦(a.j.썝썊() + bs.쎙(nota.썛()), 1);
                                    bm.쎦(base.쎓());
                                    bm.쎦(-11, base.쎓());
                                    bk.쎦(this.썞(), base.쎓(), 1, 0, 1, base.쌷(), a.j.쎕());
                                    Int32 codigoStatus = 0;
                                    String motivo = a.j.쎕();
                                    if (bk.쎦(retorno, ref codigoStatus, ref motivo, ref notasLote))
                                    {
                                        notasProcessadas++;
                                        // && binds tighter than ||, so this reads (썝() == 596 and
                                        // 쌮() == -2) or 쌮() == -9; a document with 쌮() == -9 takes
                                        // this branch whatever its 썝().
                                        if (nota.썝() == 596 && nota.쌮() == -2 || nota.쌮() == -9)
                                        {
                                            bm.쎦(596, motivo, base.쎓());
                                            this.썫(a.j.썝썷() + bs.쎙(motivo));
                                        }
                                        else
                                        {
                                            this.썫(a.j.썝쌶() + bs.쎙(motivo));
                                        }
                                        this.쎦(a.j.썝쌶() + bs.쎙(motivo), 1);
                                        // Only status codes 135, 573 and 655 are stored through
                                        // bm; other codes are only logged.
                                        if (codigoStatus == 135 || codigoStatus == 573 || codigoStatus == 655)
                                        {
                                            bm.쎦(codigoStatus, motivo, base.쎓());
                                        }
                                    }
                                    else
                                    {
                                        this.쎦(a.j.썝썽() + bs.쎙(nota.썛()), 1);
                                    }
                                    totalNotas += notasLote;
                                }
                                else if (bn.쎦(erro, ref podeContinuar) == -1)
                                {
                                    bn.쎦(base.쎓(), this.쌭().FriendlyName);
                                    if (!podeContinuar)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.쎦(a.j.썝쌹() + bs.쎙(nota.썛()), 1);
                        }
                    }
                    this.썫(a.j.썝썇() + bs.쎦(base.쎓(), base.쌷()) + a.j.썌());
                    this.썫(a.j.썝썉() + Convert.ToString(notasProcessadas) + a.j.썝쌸() + bs.쎦(base.쎓(), base.쌷()) + a.j.썌());
                    this.썫(a.j.썝썉() + Convert.ToString(totalNotas) + a.j.썝썣() + bs.쎦(base.쎓(), base.쌷()) + a.j.썝썋());
                    // The counters are reset so the next pass's summary counts only its own
                    // documents.
                    notasProcessadas = 0;
                    totalNotas = 0;
                }
                aw++;
            }
            this.쎦(a.j.썝썲(), 0);
            this.쎦(comErro);
        }

        protected override void 쎦(bool obErro, String nota, int totalcStat, String cStat, String status, string xMotivo)
        {
            bl.쎍쌫.쎦(obErro, nota, totalcStat, cStat, status, xMotivo);
            // The non-short-circuit & evaluates both operands; br.쎦 runs only for errors when
            // 쎦.쎦.l is false.
            if (!global::쎦.쎦.l & obErro)
            {
                br.쎦(nota, totalcStat, cStat, status);
            }
        }

        protected override String 쎖()
        {
            // Joins fragments from a.j with this.쎥(), base.쎓(), this.쌯() and the literal codes 0,
            // -2, 578, 596 and -9; the 596 with -2 and the -9 codes are the same ones tested after
            // a successful send.
            return a.j.썝쎧() + Convert.ToString(this.쎥()) + a.j.쎥쎑() + base.쎓() + a.j.썝쌬() + Convert.ToString(0) + a.j.썝쎇() + Convert.ToString(-2) + a.j.썝썕() + Convert.ToString(578) + a.j.썝썚() + Convert.ToString(-2) + a.j.썝썕() + Convert.ToString(596) + a.j.썝썚() + Convert.ToString(-9) + a.j.썝쌰() + this.쌯() + a.j.썝쎎();
        }

        protected override Int32 쎥()
        {
            return 1;
        }

        protected override void 썝()
        {
            // One hour between cycles.
            base.iiSegundosAguardar = 3600;
        }

        protected override String 쌮()
        {
            string empty = a.j.쎕();
            if (bd)
            {
                empty = a.j.썱();
            }
            return empty + a.j.썝썭();
        }

        protected override String 쎗()
        {
            return a.j.썝쎝();
        }

        /// <summary>
        /// bd skips the time window; otherwise 쎦.쎦.l chooses whether the 썼.썀 schedule (쎓) or the
        /// 썼.쎄 schedule (쌷) decides.
        /// </summary>
        protected override bool 쌵()
        {
            if (bd)
            {
                return true;
            }
            else
            {
                if (global::쎦.쎦.l)
                {
                    return this.쎓();
                }
                else
                {
                    return this.쌷();
                }
            }
        }

        /// <summary>
        /// Allows a run when the mode equals a.j.썼썈(), or equals a.j.썼썅() with now between start
        /// and end. When start is later than end the window crosses midnight: with start 22:00 and
        /// end 06:00 on one date, at 23:00 end moves a day on and the run is allowed; at 03:00
        /// start moves a day back and it is allowed; at 12:00 start moves back but 12:00 is past
        /// 06:00, so it is refused and logged.
        /// </summary>
        protected bool 쌷()
        {
            DateTime agora = DateTime.Now;
            DateTime inicio = global::쎦.썼.쎄.쎖();
            DateTime fim = global::쎦.썼.쎄.쎥();
            TimeSpan fimDoDia = new TimeSpan(23, 59, 59);
            bool permitido = global::쎦.썼.쎄.썛() == a.j.썼썈();
            if (!permitido)
            {
                permitido = global::쎦.썼.쎄.썛() == a.j.썼썅() && agora >= inicio && agora <= fim;
                if (!permitido && inicio > fim)
                {
                    if (agora >= inicio && agora.TimeOfDay <= fimDoDia)
                    {
                        fim = fim.AddDays(1d);
                    }
                    else
                    {
                        inicio = inicio.AddDays(-1d);
                    }
                    permitido = inicio <= agora && agora <= fim;
                }
            }
            if (!permitido)
            {
                this.쎦(a.j.썝썺(), 1);
            }
            return permitido;
        }

        /// <summary>
        /// Same window rule as 쌷, but only the hours, minutes and seconds of the 썼.썀 start and end
        /// are kept, placed on today's date.
        /// </summary>
        protected bool 쎓()
        {
            DateTime agora = DateTime.Now;
            DateTime inicio = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, global::쎦.썼.썀.쎖().Hours, global::쎦.썼.썀.쎖().Minutes, global::쎦.썼.썀.쎖().Seconds);
            DateTime fim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, global::쎦.썼.썀.쌭().Hours, global::쎦.썼.썀.쌭().Minutes, global::쎦.썼.썀.쌭().Seconds);
            TimeSpan fimDoDia = new TimeSpan(23, 59, 59);
            bool permitido = global::쎦.썼.썀.쎍() == a.j.썼썈();
            if (!permitido)
            {
                permitido = global::쎦.썼.썀.쎍() == a.j.썼썅() && agora >= inicio && agora <= fim;
                if (!permitido && inicio > fim)
                {
                    if (agora >= inicio && agora.TimeOfDay <= fimDoDia)
                    {
                        fim = fim.AddDays(1d);
                    }
                    else
                    {
                        inicio = inicio.AddDays(-1d);
                    }
                    permitido = inicio <= agora && agora <= fim;
                }
            }
            if (!permitido)
            {
                this.쎦(a.j.썝썺(), 1);
            }
            return permitido;
        }

        protected override bool 쌳()
        {
            return this.쎩() == a.j.쎨();
        }
    }
}
