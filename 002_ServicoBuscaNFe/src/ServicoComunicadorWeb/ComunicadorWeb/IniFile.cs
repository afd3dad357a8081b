using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    /// <summary>
    /// Leitura e gravação de arquivos INI (seções [Secao] e linhas Chave=Valor),
    /// feita em código gerenciado, sem as funções da API do Windows.
    /// </summary>
    public class IniFile
    {
        #region Atributos

        private string isArquivo;

        #endregion

        #region Construtores

        public IniFile(string asArquivo)
        {
            isArquivo = asArquivo;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Retorna o valor da chave na seção informada, ou "" quando o arquivo, a seção ou a chave não existem.
        /// </summary>
        public string Read(string asChave, string asSecao)
        {
            string lsValor = "";

            if (File.Exists(isArquivo))
            {
                List<string> loLinhas = new List<string>(File.ReadAllLines(isArquivo, Encoding.Default));
                int liInicio = 0;
                int liFim = 0;

                if (localizaSecao(loLinhas, asSecao, ref liInicio, ref liFim))
                {
                    int liLinha = localizaChave(loLinhas, asChave, liInicio, liFim);

                    if (liLinha >= 0)
                    {
                        string lsLinha = loLinhas[liLinha];
                        lsValor = lsLinha.Substring(lsLinha.IndexOf('=') + 1).Trim();
                    }
                }
            }

            return lsValor;
        }

        /// <summary>
        /// Grava o valor da chave na seção informada. Cria o arquivo, a seção e a chave quando não existem
        /// e mantém as demais linhas do arquivo.
        /// </summary>
        public void Write(string asChave, string asValor, string asSecao)
        {
            List<string> loLinhas = new List<string>();
            int liInicio = 0;
            int liFim = 0;
            string lsLinhaChave = asChave + "=" + asValor;

            if (File.Exists(isArquivo))
                loLinhas.AddRange(File.ReadAllLines(isArquivo, Encoding.Default));

            if (localizaSecao(loLinhas, asSecao, ref liInicio, ref liFim))
            {
                int liLinha = localizaChave(loLinhas, asChave, liInicio, liFim);

                if (liLinha >= 0)
                {
                    loLinhas[liLinha] = lsLinhaChave;
                }
                else
                {
                    // Insere depois da última linha preenchida da seção
                    int liPosicao = liFim;
                    while (liPosicao > liInicio && loLinhas[liPosicao - 1].Trim() == "")
                        liPosicao--;

                    loLinhas.Insert(liPosicao, lsLinhaChave);
                }
            }
            else
            {
                if (loLinhas.Count > 0 && loLinhas[loLinhas.Count - 1].Trim() != "")
                    loLinhas.Add("");

                loLinhas.Add("[" + asSecao + "]");
                loLinhas.Add(lsLinhaChave);
            }

            File.WriteAllLines(isArquivo, loLinhas.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// Localiza a seção: aiInicio recebe a primeira linha depois do cabeçalho e aiFim a linha
        /// seguinte à última linha da seção (próximo cabeçalho ou fim do arquivo).
        /// </summary>
        private bool localizaSecao(List<string> aoLinhas, string asSecao, ref int aiInicio, ref int aiFim)
        {
            for (int liLinha = 0; liLinha < aoLinhas.Count; liLinha++)
            {
                if (isCabecalhoSecao(aoLinhas[liLinha])
                    && String.Equals(getNomeSecao(aoLinhas[liLinha]), asSecao.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    aiInicio = liLinha + 1;
                    aiFim = aiInicio;

                    while (aiFim < aoLinhas.Count && !isCabecalhoSecao(aoLinhas[aiFim]))
                        aiFim++;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Retorna o índice da linha da chave entre aiInicio e aiFim, ou -1 quando não existe.
        /// </summary>
        private int localizaChave(List<string> aoLinhas, string asChave, int aiInicio, int aiFim)
        {
            for (int liLinha = aiInicio; liLinha < aiFim; liLinha++)
            {
                string lsLinha = aoLinhas[liLinha];
                int liIgual = lsLinha.IndexOf('=');

                if (liIgual > 0
                    && !lsLinha.TrimStart().StartsWith(";")
                    && String.Equals(lsLinha.Substring(0, liIgual).Trim(), asChave.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return liLinha;
                }
            }

            return -1;
        }

        private bool isCabecalhoSecao(string asLinha)
        {
            string lsLinha = asLinha.Trim();
            return lsLinha.StartsWith("[") && lsLinha.IndexOf(']') > 0;
        }

        private string getNomeSecao(string asLinha)
        {
            string lsLinha = asLinha.Trim();
            return lsLinha.Substring(1, lsLinha.IndexOf(']') - 1).Trim();
        }

        #endregion
    }
}
