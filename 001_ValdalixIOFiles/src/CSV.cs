namespace Valdalix.IO.Files
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Methods for working with CSV files
    /// </summary>
    public class CSV
    {
        /// <summary>
        /// Save a row to a CSV file
        /// </summary>
        /// <param name="csvfile">CSV file to save to</param>
        /// <param name="row">Row data</param>
        public void ExportRowToCSV(string csvfile, string[] row)
        {
            // The list separator follows the current culture, e.g. ";" where the decimal separator
            // is a comma, so the file matches what a local spreadsheet expects.
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            string line = null;

            for (int i = 0; i < row.Count(); i++)
            {
                // A field holding the current culture's list separator, a quote or a line break is enclosed in quotes, with its own quotes doubled
                string field = row[i];
                if (field.Contains(sep) || field.Contains("\"") || field.Contains("\n") || field.Contains("\r")) field = string.Format("\"{0}\"", field.Replace("\"", "\"\""));

                line += field;


                // No separator after the last field; an empty row leaves line null and writes an
                // empty line.
                if (i < row.Count() - 1) line += sep;

            }

            using (StreamWriter sw = File.AppendText(csvfile))
            {
                sw.WriteLine(line);
            }

        }
    }
}
