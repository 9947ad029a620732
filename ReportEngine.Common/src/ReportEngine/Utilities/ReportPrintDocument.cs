/*
 * Renders a report into one in-memory EMF stream per page, then prints those streams as a
 * PrintDocument. Each constructor first applies page settings and then renders every page into
 * m_pages. OnBeginPrint rewinds the page cursor, and each OnPrintPage call draws the next stored
 * metafile until the list is used up. The document owns the streams and releases them in Dispose.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Specialized;

namespace ReportEngine.Utilities
{
    internal class ReportPrintDocument : System.Drawing.Printing.PrintDocument
    {
        private PageSettings m_pageSettings;
        private int m_currentPage;
        private int startPage;
        private int endPage;

        /// <summary>
        /// The private constructor runs first and builds fresh page settings from the report's
        /// defaults; the server pages are rendered with those settings.
        /// </summary>
        public ReportPrintDocument(ServerReport serverReport) : this((Report)serverReport)
        {
            RenderAllServerReportPages(serverReport);
        }

        /// <summary>
        /// These settings replace the ones built by the private constructor before any page is
        /// rendered, so the device info carries these margins, orientation and paper size. An empty
        /// printerName leaves the printer unchanged.
        /// </summary>
        public ReportPrintDocument(LocalReport localReport, Margins PageMargins, int copies, string printerName, bool collate, bool isReportPackPrint) : this((Report)localReport)
        {
            DefaultPageSettings.Margins = PageMargins;
            PrinterSettings.DefaultPageSettings.Margins = PageMargins;
            if(!printerName.Equals(""))
            {
                DefaultPageSettings.PrinterSettings.PrinterName = printerName;
            }

            ReportPageSettings reportPageSettings = localReport.GetDefaultPageSettings();

            m_pageSettings = DefaultPageSettings;
            m_pageSettings.PaperSize = reportPageSettings.PaperSize;
            m_pageSettings.Margins = PageMargins;
            m_pageSettings.Landscape = reportPageSettings.IsLandscape;
            m_pageSettings.PrinterSettings.Copies = (short) copies;
            m_pageSettings.PrinterSettings.Collate = collate;
            this.copies = copies;

            // The controller is replaced only for report-pack printing; otherwise the document
            // keeps its current controller.
            PrintController printController = new StandardPrintController();
            if (isReportPackPrint == true)
            {
                this.PrintController = printController;
            }

            RenderAllLocalReportPages(localReport);
        }

        /// <summary>
        /// Pages in print order, one rendered EMF stream each; owned here and disposed in Dispose.
        /// </summary>
        private List<Stream> m_pages = new List<Stream>();
        /// <summary>
        /// Stays 1 on the server path; it is also the divisor in the page-range check.
        /// </summary>
        private int copies = 1;

        private ReportPrintDocument(Report report)
        {
            ReportPageSettings reportPageSettings = report.GetDefaultPageSettings();

            m_pageSettings = new PageSettings();
            m_pageSettings.PaperSize = reportPageSettings.PaperSize;
            m_pageSettings.Margins = reportPageSettings.Margins;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                foreach (Stream stream in m_pages)
                    stream.Dispose();

                m_pages.Clear();
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // Resetting here lets a second Print call start again from the first page.
            m_currentPage = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // m_pages must hold at least one page, or this index throws.
            Stream pageToPrint = m_pages[m_currentPage];
            // The renderer leaves the stream at its end after writing, so it is rewound before
            // reading.
            pageToPrint.Position = 0;

            using (Metafile pageMetaFile = new Metafile(pageToPrint))
            {               
                // Moves the rectangle back by the hard margins so it lines up with the paper edge;
                // with PageBounds.Left 0 and HardMarginX 25, X becomes -25.
                Rectangle adj = new Rectangle(e.PageBounds.Left - (int)e.PageSettings.HardMarginX,
                    e.PageBounds.Top - (int)e.PageSettings.HardMarginY,
                    e.PageBounds.Width,
                    e.PageBounds.Height);
                e.Graphics.FillRectangle(Brushes.White, adj);

                e.Graphics.DrawImage(pageMetaFile, adj);

                m_currentPage++;
                // With 3 pages, the third call sets m_currentPage to 3, and printing stops.
                e.HasMorePages = m_currentPage < m_pages.Count;  
            }
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            // A clone is handed out so changes made to one page's settings do not alter the stored
            // settings.
            e.PageSettings = (PageSettings)m_pageSettings.Clone();
        }

        private void RenderAllServerReportPages(ServerReport serverReport)
        {
            string deviceInfo = CreateEMFDeviceInfo(false);
            NameValueCollection firstPageParameters = new NameValueCollection();
            firstPageParameters.Add("rs:PersistStreams", "True");

            NameValueCollection nextPageParameters = new NameValueCollection();
            nextPageParameters.Add("rs:GetNextStream", "True");

            string mimeType;
            string encoding;
            Stream pageStream = serverReport.Render("IMAGE", deviceInfo, firstPageParameters, out mimeType, out encoding);

            // A zero-length stream ends the loop and is not added as a page.
            while (pageStream.Length > 0)
            {
                m_pages.Add(pageStream);
                pageStream = serverReport.Render("IMAGE", deviceInfo, nextPageParameters, out mimeType, out encoding);
            }
        }

        private void RenderAllLocalReportPages(LocalReport localReport)
        {
            string deviceInfo = "";

            Warning[] warnings;

            // A page-range check needs the page count, so the report is first rendered just to
            // count pages.
            if (startPage > 0 || endPage > 0)
            {
                deviceInfo = CreateEMFDeviceInfo(true);
                localReport.Render("IMAGE", deviceInfo, LocalReportCreateStreamCallback, out warnings);

                // Each copy adds its own streams, so 10 streams with copies 2 give a valid range
                // of 1 to 5.
                if (startPage < 0 || endPage > m_pages.Count / copies)
                    throw new Exception("Invalid page range!" + Environment.NewLine + Environment.NewLine + "Valid range is between 1 and " + (m_pages.Count/copies));
            }

            // Drops the streams from the counting pass so that only the second render's pages get
            // printed.
            m_pages = new List<Stream>();

            deviceInfo = CreateEMFDeviceInfo(false);
            localReport.Render("IMAGE", deviceInfo, LocalReportCreateStreamCallback, out warnings);
        }


        private Stream LocalReportCreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek)
        {
            // The renderer calls this once for each page, so the order of calls is the page order.
            MemoryStream stream = new MemoryStream();
            m_pages.Add(stream);

            return stream;
        }

        private string CreateEMFDeviceInfo(bool AllPages = false)
        {
            PaperSize paperSize = m_pageSettings.PaperSize;

            Margins margins = m_pageSettings.Margins;

            if (m_pageSettings.Landscape)
            {
                // Landscape swaps width and height; a 850 x 1100 page gives a PageWidth of 11in
                // and a PageHeight of 8.5in.
                paperSize = new PaperSize(paperSize.Kind.ToString(), paperSize.Height, paperSize.Width);
            }

            string deviceInfo =
                string.Format(CultureInfo.InvariantCulture,
                    "<DeviceInfo><OutputFormat>emf</OutputFormat><StartPage>{0}</StartPage><EndPage>{1}</EndPage><MarginTop>{2}</MarginTop><MarginLeft>{3}</MarginLeft><MarginRight>{4}</MarginRight><MarginBottom>{5}</MarginBottom><PageHeight>{6}</PageHeight><PageWidth>{7}</PageWidth></DeviceInfo>", 
                    // Page range, 0 = All
                    0, 0, ToInches(margins.Top), ToInches(margins.Left), ToInches(margins.Right), ToInches(margins.Bottom), ToInches(paperSize.Height), ToInches(paperSize.Width), copies);
          
            return deviceInfo;
        }

        private static string ToInches(int hundrethsOfInch)
        {
            // Converts hundredths of an inch, so 85 gives "0.85in"; the invariant culture keeps
            // the decimal point.
            return (hundrethsOfInch / 100d).ToString(CultureInfo.InvariantCulture) + "in";
        }
    }
}
