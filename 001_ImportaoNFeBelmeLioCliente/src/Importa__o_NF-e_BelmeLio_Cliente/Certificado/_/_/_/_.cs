/*
 * Keeps the result of listing the current user's time-valid certificates, which is fetched only
 * when ExecutarOperacao receives the listing code 11; every other operation code returns at once
 * and leaves the stored result unchanged.
 */
using System.Collections.Generic;
using 랫;

namespace 랫
{
    public class ControleCertificados
    {
        private const int OPERACAO_1 = 1;
        private const int OPERACAO_2 = 2;
        private const int OPERACAO_3 = 3;
        private const int OPERACAO_4 = 4;
        private const int OPERACAO_5 = 5;
        private const int OPERACAO_6 = 6;
        private const int OPERACAO_7 = 7;
        private const int OPERACAO_8 = 8;
        private const int OPERACAO_9 = 9;
        private const int OPERACAO_10 = 10;
        private const int OPERACAO_LISTAR_CERTIFICADOS = 11;
        private const int OPERACAO_12 = 12;
        private const int OPERACAO_13 = 13;

        private RetornoCertificado retornoCertificados;

        public void ExecutarOperacao(int operacao)
        {
            if (operacao != OPERACAO_LISTAR_CERTIFICADOS)
            {
                return;
            }
           
            // Each call replaces the earlier result, and the names arrive joined into one message
            // string inside RetornoCertificado, not as separate list entries.
            this.retornoCertificados = CertificadoDigital.ListarCertificadosValidos();
        }

        private List<랪> listaCertificados = new List<랪>();
    }
}
