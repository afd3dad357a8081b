using System.Collections.Generic;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    /// <summary>
    /// Controle do consumo dos web services federais
    /// </summary>
    public static class CalculadoraControleWS
    {
        /// <summary>
        /// Ultimo NSU consultado por certificado e tipo de consulta
        /// </summary>
        public static class ControlaUltNSU
        {
            private static readonly Dictionary<string, decimal> ioUltimoNSU = new Dictionary<string, decimal>();

            public static void setUltimoNSUConsultado(string asCertificado, int aiConsulta, decimal adNSU)
            {
                lock (ioUltimoNSU)
                {
                    ioUltimoNSU[asCertificado + "|" + aiConsulta] = adNSU;
                }
            }
        }
    }
}
