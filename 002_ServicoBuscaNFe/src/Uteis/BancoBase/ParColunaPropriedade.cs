using System;

namespace Uteis.BancoBase
{
    /// <summary>
    /// Par que liga uma coluna da tabela a uma propriedade da classe de dados
    /// </summary>
    public class ParColunaPropriedade
    {
        public string isColunaBanco { get; private set; }
        public string isPropriedade { get; private set; }
        /// <summary>
        /// Coluna chave gerada pelo banco (autoincremento): numa linha nova com valor zero fica a cargo do banco
        /// </summary>
        public bool ibChave { get; private set; }

        public ParColunaPropriedade(string asColunaBanco, string asPropriedade)
            : this(asColunaBanco, asPropriedade, false)
        {
        }

        public ParColunaPropriedade(string asColunaBanco, string asPropriedade, bool abChave)
        {
            isColunaBanco = asColunaBanco;
            isPropriedade = asPropriedade;
            ibChave = abChave;
        }
    }
}
