/*
 * Exports a DataGridView to a delimited text file: metadata pairs, a total-rows pair, a blank
 * line, a header of column titles, then one line per data row. The public Escrever opens the
 * writer and hands each line to the private overload, which runs every field through Escapar
 * before joining.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Constantes = ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio;

namespace Escrita_CSV
{
    public static class Leitura_CSV
    {
        private const string DELIMITADOR = ";";
        private const int UGUAL_XML_CARACTERE = 12;

        public static void Escrever(
            string arquivo,
            DataGridView dados,
            IList<KeyValuePair<string, string>> metadados
        )
        {
            // Only visible columns are exported, in on-screen display order. The same list drives
            // the header and every row, so the columns stay aligned.
            var colunasOrdenadas = dados.Columns
                .Cast<DataGridViewColumn>()
                .Where(x => x.Visible)
                .OrderBy(x => x.DisplayIndex)
                .ToList();
            // Overwrites any existing file and writes a UTF-8 byte order mark.
            using (
                var writer = new StreamWriter(
                    arquivo,
                    false,
                    new UTF8Encoding(encoderShouldEmitUTF8Identifier: true)
                )
            )
            {
                writer.NewLine = Constantes.DELIMITADOR_DE_LINHA_WINDOWS;
                foreach (var keyValuePair in metadados)
                {
                    Escrever(writer, new[] { keyValuePair.Key, keyValuePair.Value });
                }
                Escrever(
                    writer,
                    new[] { Constantes.LINHAS_TOTAIS, dados.Rows.Count.ToString() }
                );
                writer.WriteLine();
                Escrever(writer, colunasOrdenadas.Select(x => x.HeaderText));
                // The grid's placeholder row for new entries is skipped.
                foreach (DataGridViewRow row in dados.Rows)
                    if (!row.IsNewRow)
                        Escrever(
                            writer,
                            colunasOrdenadas.Select(x => Formatar(row.Cells[x.Index]))
                        );
            }
        }

        private static string Formatar(DataGridViewCell celula)
        {
            // Uses the displayed, formatted text rather than the raw cell value. A null value
            // becomes TEXTO_VAZIO.
            object valor = celula.FormattedValue;
            return valor != null ? valor.ToString() : Constantes.TEXTO_VAZIO;
        }

        private static void Escrever(StreamWriter writer, IEnumerable<string> campos)
        {
            writer.WriteLine(string.Join(Constantes.DELIMITADOR, campos.Select(Escapar)));
        }

        private static string Escapar(string campo)
        {
            if (string.IsNullOrEmpty(campo))
                return Constantes.TEXTO_VAZIO;
            // A field of 12 or more characters made only of digits, such as a 13-digit code, gets
            // the CSV_FORCAR_STRING prefix and a closing CSV_ASPAS. Shorter or non-numeric fields
            // pass unchanged.
            if (campo.Length >= UGUAL_XML_CARACTERE)
                if (campo.All(x => '0' <= x && x <= '9'))
                    campo = Constantes.CSV_FORCAR_STRING + campo + Constantes.CSV_ASPAS;
            // A field holding ';', '"', CR or LF, such as x;y, is wrapped in CSV_ASPAS, with any
            // inner CSV_ASPAS doubled. This check runs after the digit wrapping.
            return campo.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0
                ? campo
                    : Constantes.CSV_ASPAS
                        + campo.Replace(
                            Constantes.CSV_ASPAS,
                            Constantes.CSV_ASPAS + Constantes.CSV_ASPAS
                        )
                        + Constantes.CSV_ASPAS;
        }
    }
}
