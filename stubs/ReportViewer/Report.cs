// Stand-in for Microsoft.Reporting.WinForms (ReportViewer): Report, LocalReport and ServerReport.
// A report keeps its definition, parameters and data sources; Render writes a plain rendering of
// the bound data (title, parameters, one table per data source) in the asked format.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public abstract class Report
    {
        private readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>(StringComparer.OrdinalIgnoreCase);
        protected XDocument Definition;

        public string DisplayName { get; set; }

        public void LoadReportDefinition(Stream report)
        {
            Definition = XDocument.Load(report);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
                SetParameters(parameter);
        }

        /// <summary>
        /// Stores a value under any name, even one the definition does not declare; ReportViewer
        /// rejects a parameter that is not defined in the report.
        /// </summary>
        public void SetParameters(ReportParameter parameter)
        {
            parameters[parameter.Name] = parameter;
        }

        /// <summary>The parameters the definition declares, then any others set, with their values.</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            var names = Elements("ReportParameter").Select(p => (string)p.Attribute("Name")).Where(n => n != null).ToList();
            names.AddRange(parameters.Keys.Where(k => !names.Contains(k, StringComparer.OrdinalIgnoreCase)));
            return new ReportParameterInfoCollection(names.Select(n => new ReportParameterInfo(n,
                parameters.ContainsKey(n) ? (IList<string>)parameters[n].Values : new List<string>())).ToList());
        }

        public RenderingExtension[] ListRenderingExtensions()
        {
            return PlainRenderer.Formats.Select(f => new RenderingExtension(f)).ToArray();
        }

        /// <summary>Page size and margins from the definition's Page element, else A4 with 1 inch margins.</summary>
        public ReportPageSettings GetDefaultPageSettings()
        {
            int width = Size("PageWidth", 827), height = Size("PageHeight", 1169);
            var margins = new Margins(Size("LeftMargin", 100), Size("RightMargin", 100), Size("TopMargin", 100), Size("BottomMargin", 100));
            return new ReportPageSettings(new PaperSize("Custom", Math.Min(width, height), Math.Max(width, height)), margins, width > height);
        }

        public byte[] Render(string format)
        {
            var stream = new MemoryStream();
            Warning[] warnings;
            Render(format, null, (n, e, enc, m, s) => stream, out warnings);
            return stream.ToArray();
        }

        /// <summary>Renders into the stream(s) the callback hands out; IMAGE gives one stream per page.</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            // Warnings stay empty in this stub, while ReportViewer returns the warnings raised
            // while it processes the report.
            warnings = new Warning[0];
            List<PlainRenderer.Table> tables;
            try
            {
                tables = BoundTables();
            }
            catch (Exception exception)
            {
                throw new LocalProcessingException("An error occurred during local report processing.", exception);
            }
            // Writes only the title, the parameter lines and one table per bound data source, not
            // the layout of the definition that ReportViewer renders.
            new PlainRenderer(Title, ParameterLines(), tables, GetDefaultPageSettings()).Render(format, createStream);
        }

        internal string Title
        {
            get { return string.IsNullOrEmpty(DisplayName) ? "Report" : DisplayName; }
        }

        internal List<string> ParameterLines()
        {
            return parameters.Values.Select(p => p.Name + ": " + string.Join(", ", p.Values)).ToList();
        }

        internal abstract List<PlainRenderer.Table> BoundTables();

        protected IEnumerable<XElement> Elements(string localName)
        {
            return Definition == null ? Enumerable.Empty<XElement>() : Definition.Descendants().Where(e => e.Name.LocalName == localName);
        }

        /// <summary>A definition size ("21cm", "8.5in", "10mm", "72pt") in hundredths of an inch.</summary>
        private int Size(string element, int fallback)
        {
            var text = Elements(element).Select(e => e.Value.Trim()).FirstOrDefault();
            double value;
            if (string.IsNullOrEmpty(text) || text.Length < 3 || !double.TryParse(text.Substring(0, text.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return fallback;
            // Only the units in, cm, mm and pt are read here, so a size in picas, which RDL also
            // allows, falls back to the default. For example, "21cm" gives 21 * 100 / 2.54 =
            // 826.77, rounded to 827.
            switch (text.Substring(text.Length - 2))
            {
                case "in": return (int)Math.Round(value * 100);
                case "cm": return (int)Math.Round(value * 100 / 2.54);
                case "mm": return (int)Math.Round(value * 10 / 2.54);
                case "pt": return (int)Math.Round(value * 100 / 72);
                default: return fallback;
            }
        }
    }

    /// <summary>A report processed here from its definition (.rdlc) and the data sources bound to it.</summary>
    public sealed class LocalReport : Report, IDisposable
    {
        private readonly Dictionary<string, XDocument> subreports = new Dictionary<string, XDocument>();
        private string reportPath;

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public ReportDataSourceCollection DataSources { get; private set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>The definition file; it is read when the report is next rendered.</summary>
        public string ReportPath
        {
            get { return reportPath; }
            set
            {
                reportPath = value;
                Definition = null;
            }
        }

        public void LoadSubreportDefinition(string reportName, TextReader report)
        {
            subreports[reportName] = XDocument.Load(report);
        }

        public void Refresh()
        {
            if (!string.IsNullOrEmpty(reportPath))
                Definition = null;
        }

        public void Dispose()
        {
            DataSources.Clear();
        }

        /// <summary>The data sources, then those each loaded subreport is given through SubreportProcessing.</summary>
        internal override List<PlainRenderer.Table> BoundTables()
        {
            if (Definition == null && !string.IsNullOrEmpty(reportPath))
                Definition = XDocument.Load(reportPath);
            if (Definition == null)
                throw new InvalidOperationException("The report definition for report '" + Title + "' has not been specified.");
            var sources = DataSources.ToList();
            foreach (var name in subreports.Keys)
            {
                var args = new SubreportProcessingEventArgs(name);
                if (SubreportProcessing != null)
                    SubreportProcessing(this, args);
                sources.AddRange(args.DataSources.Where(s => sources.All(b => b.Name != s.Name)));
            }
            return sources.Select(PlainRenderer.Table.From).ToList();
        }
    }

    /// <summary>A report on a report server; no server is reachable here, so it renders its title and parameters.</summary>
    public sealed class ServerReport : Report
    {
        public Stream Render(string format, string deviceInfo, NameValueCollection urlAccessParameters, out string mimeType, out string fileNameExtension)
        {
            mimeType = PlainRenderer.MimeType(format);
            fileNameExtension = PlainRenderer.Extension(format);
            var stream = new MemoryStream();
            if (urlAccessParameters == null || urlAccessParameters["rs:GetNextStream"] == null)
                Render(format, deviceInfo, (n, e, enc, m, s) => stream, out _);
            stream.Position = 0;
            return stream;
        }

        internal override List<PlainRenderer.Table> BoundTables()
        {
            return new List<PlainRenderer.Table>();
        }
    }
}
