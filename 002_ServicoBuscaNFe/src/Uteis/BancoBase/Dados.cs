using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Uteis.BancoBase
{
    /// <summary>
    /// Base das classes de dados: cada classe liga as colunas de uma tabela as suas propriedades
    /// atraves de uma lista de ParColunaPropriedade
    /// </summary>
    public abstract class Dados
    {
        public const string ESQUEMA = "BETHADBA";

        public Dados()
        {
        }

        /// <summary>
        /// Preenche as propriedades com os valores da linha; coluna nula deixa o valor padrao
        /// </summary>
        public Dados(DataRow aDataRow, List<ParColunaPropriedade> aListaColunas)
        {
            foreach (ParColunaPropriedade lPar in aListaColunas)
            {
                if (!aDataRow.Table.Columns.Contains(lPar.isColunaBanco))
                    continue;
                object lValor = aDataRow[lPar.isColunaBanco];
                if (lValor == null || lValor == DBNull.Value)
                    continue;
                var lPropriedade = GetType().GetProperty(lPar.isPropriedade);
                lPropriedade.SetValue(this, converteValor(lValor, lPropriedade.PropertyType), null);
            }
        }

        public abstract void alteraDataRow(DataRow aDataRow);

        public abstract void criaDataRow(DataTable aDataTable);

        public static string montaSQLSelect(string asTabela, List<ParColunaPropriedade> aListaColunas)
        {
            return "SELECT " + string.Join(", ", aListaColunas.Select(p => p.isColunaBanco)) + " FROM " + ESQUEMA + "." + asTabela;
        }

        public static string montaSQLInsert(string asTabela, List<ParColunaPropriedade> aListaColunas)
        {
            var loColunas = aListaColunas.Where(p => !p.ibChave).ToList();
            return "INSERT INTO " + ESQUEMA + "." + asTabela + " (" + string.Join(", ", loColunas.Select(p => p.isColunaBanco)) +
                   ") VALUES (" + string.Join(", ", loColunas.Select(p => "?")) + ")";
        }

        /// <summary>
        /// Copia as propriedades de aoDados para as colunas da linha; a chave zerada fica como esta na linha
        /// (numa linha nova, o banco a gera); a data nao informada (DateTime.MinValue) vai nula
        /// </summary>
        public void montaDataRow(object aoDados, List<ParColunaPropriedade> aListaColunas, DataRow aDataRow)
        {
            foreach (ParColunaPropriedade lPar in aListaColunas)
            {
                object lValor = aoDados.GetType().GetProperty(lPar.isPropriedade).GetValue(aoDados, null);
                if (lPar.ibChave && lValor != null && Convert.ToDecimal(lValor) == 0)
                    continue;
                DataColumn lColuna = aDataRow.Table.Columns[lPar.isColunaBanco];
                aDataRow[lPar.isColunaBanco] = lValor == null || DateTime.MinValue.Equals(lValor) ? DBNull.Value : converteValor(lValor, lColuna.DataType);
            }
        }

        /// <summary>
        /// Converte um valor lido do banco (ou para o banco) no tipo pedido
        /// </summary>
        public static object converteValor(object aoValor, Type aTipo)
        {
            Type lTipo = Nullable.GetUnderlyingType(aTipo) ?? aTipo;
            if (lTipo.IsInstanceOfType(aoValor) || lTipo == typeof(object))
                return aoValor;
            if (lTipo == typeof(TimeSpan))
            {
                if (aoValor is DateTime)
                    return ((DateTime)aoValor).TimeOfDay;
                return TimeSpan.Parse(Convert.ToString(aoValor, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (aoValor is TimeSpan)
            {
                if (lTipo == typeof(DateTime))
                    return DateTime.MinValue.Add((TimeSpan)aoValor);
                return ((TimeSpan)aoValor).ToString("c");
            }
            if (lTipo == typeof(DateTime) && aoValor is string)
                return DateTime.Parse((string)aoValor, CultureInfo.InvariantCulture);
            if (lTipo == typeof(bool) && aoValor is string)
                return ((string)aoValor) == "1" || ((string)aoValor).Equals("S", StringComparison.OrdinalIgnoreCase) || ((string)aoValor).Equals("true", StringComparison.OrdinalIgnoreCase);
            if (lTipo.IsEnum)
                return Enum.ToObject(lTipo, Convert.ToInt64(aoValor, CultureInfo.InvariantCulture));
            return Convert.ChangeType(aoValor, lTipo, CultureInfo.InvariantCulture);
        }
    }
}
