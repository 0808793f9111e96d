/*
 * Reads the whole file at construction and splits it into records with a single pass over the
 * characters that tracks whether it is inside quotes. When hasHeaders is set, the first record
 * becomes the column names for every row. Without headers, rows have no names, and every GetValue
 * call returns its default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra
{
    /// <summary>
    /// Reads a comma-separated file whose first line names the columns. Fields may be quoted
    /// ("a, b"; a doubled quote stands for one quote); quoted fields may span lines.
    /// </summary>
    public class CSVReader
    {
        private readonly List<CSVRow> _rows = new List<CSVRow>();

        public CSVReader(string fileName, bool hasHeaders)
        {
            // File.ReadAllText reads the whole file into memory at once.
            List<List<string>> records = Parse(File.ReadAllText(fileName));
            string[] headers = null;
            // The Count check lets an empty file give no rows instead of throwing.
            if (hasHeaders && records.Count > 0)
            {
                headers = records[0].ToArray();
                records.RemoveAt(0);
            }
            foreach (List<string> record in records)
                _rows.Add(new CSVRow(headers, record.ToArray()));
        }

        public IEnumerable<CSVRow> GetRows()
        {
            return _rows;
        }

        private static List<List<string>> Parse(string text)
        {
            var records = new List<List<string>>();
            var record = new List<string>();
            var field = new StringBuilder();
            // Once a quote opens, commas and line breaks are kept as text until a single closing
            // quote is found.
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    // In a"b written as "a""b", the first quote of the doubled pair appends the
                    // second quote and skips past it, giving a"b.
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else if (c == '"')
                        quoted = false;
                    else
                        field.Append(c);
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    record.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\r' || c == '\n')
                {
                    // \r\n counts as one line break, so Windows line endings do not produce an
                    // extra blank record.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    EndRecord(records, ref record, field);
                }
                else
                    field.Append(c);
            }
            // This flushes the last record even without a trailing newline. A trailing newline
            // leaves an empty record here, and EndRecord drops it.
            EndRecord(records, ref record, field);
            return records;
        }

        /// <summary>Blank lines make no row.</summary>
        private static void EndRecord(List<List<string>> records, ref List<string> record, StringBuilder field)
        {
            record.Add(field.ToString());
            field.Clear();
            // A line holding only "," has two empty fields and is kept, as is a row with one
            // non-empty field.
            if (record.Count > 1 || record[0].Length > 0)
                records.Add(record);
            record = new List<string>();
        }

        /// <summary>One line of the file, its values read by column name.</summary>
        public class CSVRow
        {
            private readonly string[] _headers;
            private readonly string[] _values;

            public CSVRow(string[] headers, string[] values)
            {
                _headers = headers;
                _values = values;
            }

            /// <summary>The value under the column (names compared without case); the default when
            /// the column is missing or the value empty.</summary>
            public string GetValue(string column, string defaultValue)
            {
                if (_headers == null)
                    return defaultValue;
                // Header names are trimmed but the column argument is not. With duplicate names,
                // the first match wins.
                int index = Array.FindIndex(_headers, h => string.Equals(h.Trim(), column, StringComparison.OrdinalIgnoreCase));
                // A row shorter than the header row returns the default for its missing columns
                // instead of throwing.
                if (index < 0 || index >= _values.Length || _values[index].Length == 0)
                    return defaultValue;
                return _values[index];
            }
        }
    }
}
