// Stand-in for Microsoft.Reporting.WinForms (ReportViewer): the plain rendering behind Render.
// PDF: text pages; EXCELOPENXML: the lines' worksheet, then one per data source; WORDOPENXML: a text document;
// IMAGE: one PNG per page; EXCEL and WORD: tab-separated text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Spreadsheet = DocumentFormat.OpenXml.Spreadsheet;
using Wordprocessing = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Turns a report title, parameter lines and data-source tables into plain output. Lines builds
    /// one flat text listing, and Pages cuts it into 60-line chunks for the PDF and IMAGE writers.
    /// Render checks the format, asks the callback for streams and hands each one to a writer.
    /// ReportViewer itself lays out the report definition's tables, charts and text boxes, but this
    /// stub reads no layout, so every format shows the same listing.
    /// </summary>
    internal sealed class PlainRenderer
    {
        internal static readonly string[] Formats = { "PDF", "EXCELOPENXML", "WORDOPENXML", "IMAGE", "EXCEL", "WORD" };
        private const int LinesPerPage = 60;

        private readonly string title;
        private readonly List<string> parameters;
        private readonly List<Table> tables;
        private readonly ReportPageSettings page;

        internal PlainRenderer(string title, List<string> parameters, List<Table> tables, ReportPageSettings page)
        {
            this.title = title;
            this.parameters = parameters;
            this.tables = tables;
            this.page = page;
        }

        /// <summary>A data source as a header row and text rows.</summary>
        internal sealed class Table
        {
            internal string Name;
            internal List<string> Columns = new List<string>();
            internal List<string[]> Rows = new List<string[]>();

            internal static Table From(ReportDataSource source)
            {
                var table = new Table { Name = source.Name };
                var data = source.Value as DataTable ?? (source.Value as DataView)?.ToTable();
                if (data != null)
                {
                    table.Columns = data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                    table.Rows = data.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Text).ToArray()).ToList();
                    return table;
                }
                var items = source.Value is IEnumerable && !(source.Value is string) ? ((IEnumerable)source.Value).Cast<object>().ToList() : new List<object> { source.Value };
                var first = items.FirstOrDefault(i => i != null);
                var properties = first == null ? new System.Reflection.PropertyInfo[0] : first.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToArray();
                if (properties.Length == 0 || first is string || first.GetType().IsPrimitive)
                {
                    table.Columns.Add("Value");
                    table.Rows = items.Select(i => new[] { Text(i) }).ToList();
                    return table;
                }
                table.Columns = properties.Select(p => p.Name).ToList();
                table.Rows = items.Select(i => properties.Select(p => i == null ? "" : Text(p.GetValue(i, null))).ToArray()).ToList();
                return table;
            }

            private static string Text(object value)
            {
                return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        internal static string MimeType(string format)
        {
            switch (format.ToUpperInvariant())
            {
                case "PDF": return "application/pdf";
                case "EXCELOPENXML": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case "WORDOPENXML": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case "IMAGE": return "image/png";
                default: return "text/plain";
            }
        }

        internal static string Extension(string format)
        {
            switch (format.ToUpperInvariant())
            {
                case "PDF": return "pdf";
                case "EXCELOPENXML": return "xlsx";
                case "WORDOPENXML": return "docx";
                case "IMAGE": return "png";
                // ReportViewer's EXCEL and WORD formats produce binary Excel 97-2003 and Word
                // 97-2003 files, but this stub only gives these extensions to plain UTF-8 text.
                case "EXCEL": return "xls";
                default: return "doc";
            }
        }

        /// <summary>The rendering as text lines: title, parameters, then each table with its rows.</summary>
        internal List<string> Lines()
        {
            var lines = new List<string> { title };
            lines.AddRange(parameters);
            foreach (var table in tables)
            {
                lines.Add("");
                lines.Add(table.Name + " (" + table.Rows.Count + " rows)");
                lines.Add(string.Join("\t", table.Columns));
                lines.AddRange(table.Rows.Select(r => string.Join("\t", r)));
            }
            return lines;
        }

        internal void Render(string format, CreateStreamCallback createStream)
        {
            var upper = (format ?? "").ToUpperInvariant();
            if (!Formats.Contains(upper))
                throw new LocalProcessingException("The rendering extension '" + format + "' is not supported.");
            // ReportViewer's IMAGE rendering produces a TIFF by default, but this stub writes a
            // separate PNG stream for every 60-line page.
            if (upper == "IMAGE")
            {
                var pageNo = 0;
                foreach (var pageLines in Pages())
                    Png(pageLines, createStream("page" + ++pageNo, "png", null, "image/png", true));
                return;
            }
            var stream = createStream(title, Extension(upper), Encoding.UTF8, MimeType(upper), false);
            switch (upper)
            {
                case "PDF": Pdf(stream); break;
                case "EXCELOPENXML": Xlsx(stream); break;
                case "WORDOPENXML": Docx(stream); break;
                // EXCEL and WORD reach this branch and get the tab-joined lines with a text/plain
                // type, where ReportViewer writes real spreadsheet and document files.
                default:
                    var bytes = Encoding.UTF8.GetBytes(string.Join("\r\n", Lines()));
                    stream.Write(bytes, 0, bytes.Length);
                    break;
            }
        }

        private IEnumerable<List<string>> Pages()
        {
            var lines = Lines();
            for (var i = 0; i < lines.Count; i += LinesPerPage)
                yield return lines.Skip(i).Take(LinesPerPage).ToList();
        }

        private void Pdf(Stream stream)
        {
            var pages = Pages().ToList();
            var width = (page.IsLandscape ? page.PaperSize.Height : page.PaperSize.Width) * 72 / 100;
            var height = (page.IsLandscape ? page.PaperSize.Width : page.PaperSize.Height) * 72 / 100;
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            foreach (var pageLines in pages)
            {
                var content = "BT /F1 9 Tf 11 TL 36 " + (height - 36) + " Td " + string.Concat(pageLines.Select(l => "(" + PdfText(l) + ") Tj T* ")) + "ET";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + Latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            var bytes = Latin1.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private static string PdfText(string line)
        {
            return line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "  ");
        }

        private void Xlsx(Stream stream)
        {
            using (var buffer = new MemoryStream())
            {
                using (var document = SpreadsheetDocument.Create(buffer, SpreadsheetDocumentType.Workbook))
                {
                    var workbook = document.AddWorkbookPart();
                    workbook.Workbook = new Spreadsheet.Workbook();
                    var sheets = workbook.Workbook.AppendChild(new Spreadsheet.Sheets());
                    uint sheetId = 1;
                    // The first sheet holds the report's lines (as the Word document), a cell a tab-separated value;
                    // then one sheet per data source.
                    var contents = new[] { new { Name = title, Rows = Lines().Select(l => l.Split('\t')) } }
                        .Concat(tables.Select(t => new { t.Name, Rows = new[] { t.Columns.ToArray() }.Concat(t.Rows) }));
                    foreach (var table in contents)
                    {
                        var worksheet = workbook.AddNewPart<WorksheetPart>();
                        var data = new Spreadsheet.SheetData();
                        uint rowIndex = 1;
                        foreach (var values in table.Rows)
                            data.AppendChild(new Spreadsheet.Row(values.Select(v => new Spreadsheet.Cell(new Spreadsheet.InlineString(new Spreadsheet.Text(v))) { DataType = Spreadsheet.CellValues.InlineString })) { RowIndex = rowIndex++ });
                        worksheet.Worksheet = new Spreadsheet.Worksheet(data);
                        sheets.AppendChild(new Spreadsheet.Sheet { Id = workbook.GetIdOfPart(worksheet), SheetId = sheetId++, Name = SheetName(table.Name, sheetId) });
                    }
                }
                buffer.WriteTo(stream);
            }
        }

        private static string SheetName(string name, uint sheetId)
        {
            var clean = new string((name ?? "").Where(c => "[]:*?/\\".IndexOf(c) < 0).ToArray());
            return clean.Length == 0 ? "Sheet" + (sheetId - 1) : clean.Substring(0, Math.Min(31, clean.Length));
        }

        private void Docx(Stream stream)
        {
            using (var buffer = new MemoryStream())
            {
                using (var document = WordprocessingDocument.Create(buffer, WordprocessingDocumentType.Document))
                {
                    var main = document.AddMainDocumentPart();
                    main.Document = new Wordprocessing.Document(new Wordprocessing.Body(Lines().Select(l =>
                        new Wordprocessing.Paragraph(new Wordprocessing.Run(new Wordprocessing.Text(l) { Space = SpaceProcessingModeValues.Preserve })))));
                }
                buffer.WriteTo(stream);
            }
        }

        private void Png(List<string> lines, Stream stream)
        {
            var width = (page.IsLandscape ? page.PaperSize.Height : page.PaperSize.Width) * 96 / 100;
            var height = (page.IsLandscape ? page.PaperSize.Width : page.PaperSize.Height) * 96 / 100;
            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericMonospace, 9))
            {
                graphics.Clear(Color.White);
                for (var i = 0; i < lines.Count; i++)
                    graphics.DrawString(lines[i].Replace("\t", "  "), font, Brushes.Black, 48, 48 + i * 15);
                bitmap.Save(stream, ImageFormat.Png);
            }
        }
    }
}
