/*
 * Runs a chosen ControleCertificados operation for a given option number and keeps the result in
 * the retorno field. The constants number the operations, and executaTeste picks one with a
 * switch.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace ServicoComunicadorWeb.Certificados
{
    public class Teste
    {
        private const int OPCAO_ADICIONAR_CERTIFICADO_BYTE = 1;
        private const int OPCAO_ADICIONAR_CERTIFICADO_ARQUIVO = 2;
        private const int OPCAO_REMOVER_CERTIFICADO = 3;
        private const int OPCAO_GET_CERTIFICADO = 4;
        private const int OPCAO_GET_CERTIFICADO_INSTALADO = 5;
        private const int OPCAO_VERIFICA_CERTIFICADO_EXPIRADO = 6;
        private const int OPCAO_VERIFICA_CNPJ_EXPIRADO = 7;
        private const int OPCAO_CRIAR_CERTIFICADO = 8;
        private const int OPCAO_GET_BYTES_ARQUIVO_CERTIFICADO = 9;
        private const int OPCAO_CRIAR_CERTIFICADO_BYTES = 10;
        private const int OPCAO_GET_CERTIFICADOS = 11;
        private const int OPCAO_VERIFICAR_EXCECAO_ESPECIFICA = 12;
        private const int OPCAO_GET_LISTA_OBJ_CERTIFICADOS = 13;
        List<CertificadoX509> listaCertificados = new List<CertificadoX509>();

        /// <summary>
        /// Holds the Retorno of the last call. An option with no matching case leaves it unchanged.
        /// </summary>
        Retorno retorno;
        public void executaTeste(int opcao)
        {

            switch (opcao)
            {

                case OPCAO_GET_CERTIFICADOS:

                    // Lists the names of the current user's certificates that are valid now,
                    // separated by tabs in retorno.mensagemRetorno.
                    retorno = ControleCertificados.getCertificados();
                    break;

                case OPCAO_GET_LISTA_OBJ_CERTIFICADOS:

                    
                    break;


            }
        }
    }

}
