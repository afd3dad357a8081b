/*
 * Every 120 seconds, asks 쎞.썫 whether the last recorded state code is -5, -3, -8 or -6 and, when
 * it is not, passes 쎍.쎦 one of two messages chosen by 쎦.쎦.썴().
 */
using Uteis.Comum;

namespace 쎦
{
    public class 쎀 : ThreadBase
    {
        private 쎞 ioVerificador;

        public 쎀() : base(a.j.썛쎍())
        {
            this.ioVerificador = new 쎞();
        }

        protected override void processoThread()
        {
            if (!this.ioVerificador.썫())
            {
                if (global::쎦.쎦.썴())
                {
                    쎍.쎦(a.j.썛쎖());
                    return;
                }
                쎍.쎦(a.j.썛쌭());
            }
        }

        protected override void antesExecutar()
        {
            base.iiSegundosAguardar = 120;
        }
    }
}
