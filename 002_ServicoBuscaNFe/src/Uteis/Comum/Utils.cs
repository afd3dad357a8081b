using System;
using System.IO;
using System.Text;

namespace Uteis.Comum
{
    /// <summary>
    /// Funções utilitárias de uso geral.
    /// </summary>
    public static class Utils
    {
        #region Constantes

        /// <summary>
        /// Arquivo INI de configuração, gravado na pasta do programa (o mesmo que o ControleINI lê e grava:
        /// seções WebServiceBelmeLio, Desenvolvimento, Teste, ...).
        /// </summary>
        private const string ARQUIVO_INI = "BuscaNFe.ini";

        #endregion

        #region Métodos

        /// <summary>
        /// Compara dois textos caractere a caractere (ordinal, diferenciando maiúsculas de minúsculas).
        /// Retorna 0 quando são iguais, menor que 0 quando asValor1 vem antes de asValor2 e maior que 0 quando vem depois.
        /// Um texto nulo vem antes de qualquer outro.
        /// </summary>
        public static int compararString(string asValor1, string asValor2)
        {
            return String.Compare(asValor1, asValor2, StringComparison.Ordinal);
        }

        /// <summary>
        /// Data e hora atuais com os milissegundos (e as frações abaixo deles) cortados.
        /// </summary>
        public static DateTime getDateTimeAtualMilisegundosTrucados()
        {
            DateTime ldtAgora = DateTime.Now;
            return ldtAgora.AddTicks(-(ldtAgora.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// Lê o valor da chave asChave na seção asSecao do arquivo INI da pasta do programa.
        /// Seções e chaves são procuradas sem diferenciar maiúsculas de minúsculas; linhas iniciadas por ';' são comentários.
        /// Retorna "" quando o arquivo, a seção ou a chave não existem.
        /// </summary>
        public static string getValorContabilINI(string asSecao, string asChave)
        {
            string lsArquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ARQUIVO_INI);
            string lsSecaoAtual = null;

            if (!File.Exists(lsArquivo))
            {
                return "";
            }

            foreach (string lsLinhaArquivo in File.ReadAllLines(lsArquivo, Encoding.Default))
            {
                string lsLinha = lsLinhaArquivo.Trim();

                if (lsLinha.StartsWith("[") && lsLinha.IndexOf(']') > 0)
                {
                    lsSecaoAtual = lsLinha.Substring(1, lsLinha.IndexOf(']') - 1).Trim();
                }
                else if (lsSecaoAtual != null
                         && !lsLinha.StartsWith(";")
                         && String.Equals(lsSecaoAtual, asSecao, StringComparison.OrdinalIgnoreCase))
                {
                    int liIgual = lsLinha.IndexOf('=');

                    if (liIgual > 0 && String.Equals(lsLinha.Substring(0, liIgual).Trim(), asChave, StringComparison.OrdinalIgnoreCase))
                    {
                        return lsLinha.Substring(liIgual + 1).Trim();
                    }
                }
            }

            return "";
        }

        #endregion
    }
}
