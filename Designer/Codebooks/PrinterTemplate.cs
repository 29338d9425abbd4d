using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// A print template: a text file (FileName) through which the rows of a codebook's grid are
    /// printed. The lines between a line "[Rows]" and a line "[/Rows]" are repeated for each row,
    /// with "{name}" replaced by the row's value in the column of that name; outside them
    /// "{Title}" is the codebook's heading, "{Date}" today's date and "{Count}" the number of rows.
    /// </summary>
    public class PrinterTemplate
    {
        private const string ROWS_BEGIN = "[Rows]";
        private const string ROWS_END = "[/Rows]";

        private string templateName;
        private Image image;
        private string fileName;

        /// <summary>
        /// The template's name in the print menu.
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }

        /// <summary>
        /// The template's image in the print menu; null for the printer.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// The text of the template filled with the grid's rows.
        /// </summary>
        public string Render(DataGridView grid, string title)
        {
            string[] lines = File.ReadAllText(fileName).Replace("\r\n", "\n").Split('\n');
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < lines.Length)
            {
                if (lines[i].Trim() == ROWS_BEGIN)
                {
                    int end = i + 1;
                    while (end < lines.Length && lines[end].Trim() != ROWS_END) end++;
                    for (int row = 0; row < grid.RowCount; row++)
                    {
                        for (int j = i + 1; j < end; j++)
                            result.Append(FillRow(lines[j], grid, row)).Append('\n');
                    }
                    i = end + 1;
                }
                else
                {
                    result.Append(lines[i].Replace("{Title}", title)
                        .Replace("{Date}", DateTime.Today.ToString("d", CultureInfo.CurrentCulture))
                        .Replace("{Count}", grid.RowCount.ToString())).Append('\n');
                    i++;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Shows the rendered template in a print preview, from which it is printed. Without a
        /// printer throws InvalidPrinterException.
        /// </summary>
        public void Print(DataGridView grid, string title)
        {
            string[] lines = Render(grid, title).TrimEnd('\n').Split('\n');
            int line = 0;
            using (Font font = new Font(FontFamily.GenericMonospace, 9F))
            using (PrintDocument document = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                if (!document.PrinterSettings.IsValid) throw new InvalidPrinterException(document.PrinterSettings);
                document.DocumentName = templateName;
                // The preview and the printing each go through the pages from the first line.
                document.BeginPrint += delegate(object sender, PrintEventArgs e) { line = 0; };
                document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    float height = font.GetHeight(e.Graphics);
                    float y = e.MarginBounds.Top;
                    // Each page takes at least one line.
                    while (line < lines.Length && (y == e.MarginBounds.Top || y + height <= e.MarginBounds.Bottom))
                    {
                        e.Graphics.DrawString(lines[line], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += height;
                        line++;
                    }
                    e.HasMorePages = line < lines.Length;
                };
                preview.Document = document;
                preview.Text = templateName;
                preview.ShowDialog();
            }
        }

        private static string FillRow(string line, DataGridView grid, int row)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                string placeholder = "{" + column.Name + "}";
                if (line.IndexOf(placeholder, StringComparison.Ordinal) < 0) continue;
                object value = grid[column.Index, row].Value;
                line = line.Replace(placeholder, value == null ? string.Empty : value.ToString().Trim());
            }
            return line;
        }
    }
}
