/*
 * Polls every 6 seconds for a pending message from bj and hands its command text, wrapped in g, to
 * the 쌮쎓 handler. When 쎦.쎦.썝() and 쎦.쎦.쌳() both hold, only a message equal to a.j.썼썐() is consumed
 * and raised, and any other is left in place; when neither 쌳() nor 썓() holds, any message is
 * consumed and raised. The two branches exclude each other through 쌳(). A set 썓() flag closes the
 * connection at the end of the cycle.
 */
using System;

namespace 쎦
{
    public class 쎚 : b
    {
        public const string 쌮썐 = "TIMER";

        public const string 쌮썱 = "APENAS_INTERROMPER_PROCESSO";

        public const string 쌮쌷 = "ENCERRAR_APLICACAO";

        /// <summary>
        /// A public delegate field rather than an event, so it is checked for null before each
        /// call.
        /// </summary>
        public EventHandler<쎚.g> 쌮쎓;

        public 쎚(bool obOpcao, string osParametro) : base(a.j.썼썁(), 8, obOpcao, osParametro)
        {
        }

        protected override void 썝()
        {
            base.iiSegundosAguardar = 6;
        }

        protected override void processoThread()
        {
            if (global::쎦.쎦.썝() && global::쎦.쎦.쌳())
            {
                쌰 mensagem = bj.썝();
                if (mensagem != null && mensagem.썫() > 0L)
                {
                    String comando = mensagem.썛();
                    if (comando.Equals(a.j.썼썐()))
                    {
                        this.쎦(a.j.썼썍(), 1);
                        bj.썤();
                        if (쌮쎓 != null)
                        {
                            this.쌮쎓(this, new g(comando));
                        }
                    }
                }
            }
            if (!global::쎦.쎦.쌳() && !global::쎦.쎦.썓())
            {
                쌰 mensagem = bj.썝();
                if (mensagem != null && mensagem.썫() > 0L)
                {
                    String comando = mensagem.썛();
                    bj.썤();
                    if (쌮쎓 != null)
                    {
                        this.쌮쎓(this, new g(comando));
                    }
                }
            }
            if (global::쎦.쎦.썓() && base.iConexao.ibConectada)
            {
                base.iConexao.desconectar();
            }
        }

        protected override void 썫()
        {
        }

        protected override void 썤()
        {
        }

        /// <summary>
        /// Always true, so every cycle runs processoThread.
        /// </summary>
        protected override bool isProcessar()
        {
            return true;
        }

        public class g : EventArgs
        {
            private readonly String isValor;

            public g(String osValor)
            {
                this.isValor = osValor;
            }

            public String 쎦()
            {
                return this.isValor;
            }
        }
    }
}
