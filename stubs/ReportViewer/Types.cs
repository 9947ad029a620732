// Stand-in for Microsoft.Reporting.WinForms (ReportViewer): the small types the report engine uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>A named data source bound to a report: a DataTable or a list of objects.</summary>
    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>A parameter value set on a report.</summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        /// <summary>
        /// A List&lt;string&gt; here, where ReportViewer's ReportParameter.Values is a
        /// StringCollection.
        /// </summary>
        public List<string> Values { get; private set; }
    }

    /// <summary>A parameter of a report definition, with its current values.</summary>
    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }
        public IList<string> Values { get; private set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list)
        {
        }
    }

    /// <summary>Paper size, margins (hundredths of an inch) and orientation of a report definition.</summary>
    public sealed class ReportPageSettings
    {
        internal ReportPageSettings(PaperSize paperSize, Margins margins, bool isLandscape)
        {
            PaperSize = paperSize;
            Margins = margins;
            IsLandscape = isLandscape;
        }

        public PaperSize PaperSize { get; private set; }
        public Margins Margins { get; private set; }
        public bool IsLandscape { get; private set; }
    }

    /// <summary>A format <see cref="Report.Render(string)"/> writes.</summary>
    public sealed class RenderingExtension
    {
        internal RenderingExtension(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Empty in this stub; ReportViewer's Warning carries a code, a message, a severity and the
    /// object it concerns.
    /// </summary>
    public sealed class Warning
    {
    }

    public enum ZoomMode
    {
        FullPage,
        PageWidth,
        Percent
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string reportPath)
        {
            ReportPath = reportPath;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public sealed class RenderingCompleteEventArgs : EventArgs
    {
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public sealed class ReportErrorEventArgs : EventArgs
    {
        internal ReportErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

    public sealed class ReportExportEventArgs : EventArgs
    {
    }

    public delegate void ExportEventHandler(object sender, ReportExportEventArgs e);

    public class ReportViewerException : Exception
    {
        public ReportViewerException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>Raised when a local report cannot be processed or rendered.</summary>
    public class LocalProcessingException : ReportViewerException
    {
        public LocalProcessingException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
