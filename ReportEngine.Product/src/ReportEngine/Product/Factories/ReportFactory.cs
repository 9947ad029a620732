/*
 * Turns a page name into a report object. Make creates a ReportNameFactory, whose SelectReport
 * tries three sources in order. First it looks for a class in this assembly named like the page.
 * Next it looks for a bespoke .cs file in the Bespoke folder. Last it reads a ReportName custom
 * property in the page's .rdlc, which names another page to look up the same way. GetReport throws
 * if none of these finds a report. Each Make call uses a new factory, so PageToPrint and the set
 * of visited pages last only for that call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using BespokeCreator = ReportEngine.Common.Utilities.BespokeCreator;
using ReportEngine.Product.ReportClasses;

namespace ReportEngine.Product.Factories
{
    public abstract class ReportFactory
    {
        public ReportPrerequisites PreRequisites { get; set; }
        public ReportOptions Options { get; set; }
        public ReportType Type { get; set; }
        public string PageToPrint { get; set; }

        /// <summary>
        /// Pages already redirected from by this factory. Names are compared ignoring case, so
        /// "Summary" and "SUMMARY" count as one.
        /// </summary>
        private readonly HashSet<string> _visitedPages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Never returns null: a report that cannot be found surfaces as the exception from
        /// GetReport, and any other exception reaches the caller unchanged.
        /// </summary>
        public static IReport Make(ReportEngine.Common.Enums.ReportType type, ReportPrerequisites preRequisites, ReportOptions options, string pageToPrint)
        {
            ReportFactory factory = null;
            try
            {
                factory = new ReportNameFactory(preRequisites, options, type, pageToPrint);
                return factory.GetReport();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                factory = null;
            }
        }

        #region Abstract Members
        internal abstract IReport SelectReport();

        #endregion

        #region Get Report
        /// <summary>
        /// Find the report.  IReport implementations live in a dll
        /// make sure the Class name matches the implementation class name.
        /// </summary>
        internal virtual IReport GetReport()
        {
            IReport report = SelectReport();

            // A report that SelectReport flagged TypeNotValid also turns off the progress display
            // in the factory's options.
            if (report != null && report.Options.TypeNotValid)
            {
                Options.DontShowProgress = true;
            }

            if (report == null)
            {
                // The message names the file expected, with spaces removed: a page "Pay Slip" asks
                // for PaySlip.cs. PageToPrint may by now hold a name taken from a custom property
                // rather than the one first requested.
                string bespokeFolder = Path.GetDirectoryName(Options.RDLCLocation) + "\\Bespoke\\";
                throw new Exception("Report can not be found in the library"
                    + Environment.NewLine
                    + "If this report is a custom report please place the required custom code file " +
                     "\"" + PageToPrint.Replace(" ", "") + ".cs\"" + " for " +
                    "\"" + PageToPrint + "\"" +
                    " in the following directory "
                    + Environment.NewLine
                    + Environment.NewLine
                    + bespokeFolder
                    + Environment.NewLine);
            }
            return report;
        }
        #endregion

        #region Get Report By Name
        public IReport GetReportByName(string className)
        {
            Assembly thisAssem;
            Type type;

            try
            {
                thisAssem = Assembly.GetExecutingAssembly();
                // Matches only the short type name, ignoring case and namespace, and takes the
                // first type found. For example, "payslip" matches a class named PaySlip in any
                // namespace.
                type = thisAssem.GetTypes().FirstOrDefault(x => x.Name.ToUpper() == className.ToUpper());

                if (type != null)
                {
                    // The type needs a public constructor taking (ReportPrerequisites,
                    // ReportOptions, int), as AbstractBACS has. If that constructor is missing, or
                    // the type is not an IReport, the exception is logged and rethrown.
                    return (IReport)Activator.CreateInstance(type, new object[] { PreRequisites, Options, Options.OperatorID });
                }
                else
                    return null;

            }
            catch (Exception error)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, error, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }

        }
        #endregion

        #region Get Report By Properties
        public IReport GetReportByCustomProperty(string pageToPrint)
        {
            string xpath = "rd";
            XmlDocument doc;
            XmlNode root;
            XmlNamespaceManager nsManager;
            XmlNodeList customProperties;
            bool isCustomProperty = false;

            try
            {
                // The page is marked before loading, so a page that names itself, or a chain of
                // pages that leads back to it, stops instead of looping.
                _visitedPages.Add(pageToPrint);
                doc = new XmlDocument();
                // With no resolver, external references in the .rdlc are not fetched.
                doc.XmlResolver = null;
                doc.Load(Options.RDLCLocation + "//" + pageToPrint + ".rdlc");
                root = doc.DocumentElement;
                nsManager = new XmlNamespaceManager(doc.NameTable);
                // Binds the rd prefix to the root element's namespace, so the Name and Value
                // lookups below work whatever namespace the .rdlc declares at its root.
                nsManager.AddNamespace("rd", root.NamespaceURI);

                customProperties = doc.GetElementsByTagName("CustomProperty");

                // Each property named ReportName overwrites PageToPrint, so with several the last
                // one wins. A CustomProperty with no Name child makes SelectSingleNode return
                // null, and the resulting NullReferenceException ends in the catch below.
                foreach (XmlNode customProperty in customProperties)
                {
                    if (customProperty.SelectSingleNode("rd:Name", nsManager).InnerText == "ReportName")
                    {
                        isCustomProperty = true;
                        PageToPrint = customProperty.SelectSingleNode(xpath + ":Value", nsManager).InnerText.ReadDBString();
                    }
                }

                // Calling SelectReport again runs the whole lookup with the new name. For example,
                // if Summary.rdlc holds ReportName = PayrollSummary, the next lookup searches for
                // a class named PayrollSummary.
                if (!string.IsNullOrWhiteSpace(PageToPrint))
                {
                    // This can recurse through GetBespokeReport back here if the named class is
                    // not found either; a page already looked at in this call is not followed again.
                    if (isCustomProperty && !_visitedPages.Contains(PageToPrint))
                        return SelectReport();
                }

                // Reached when no ReportName property was found, when the name is blank, or when
                // it was already visited; the exception is caught just below.
                throw new Exception("Cannot produce Report - " + PageToPrint + " is not present.");

            }
            catch (Exception error)
            {
                // Errors here, including any thrown by the nested SelectReport, are only logged as
                // warnings. Returning null then leads GetReport to throw its not-found exception.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, error, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name));
            }

            return null;
        }
        #endregion
    }

    /// <summary>
    /// Looks up reports by page name; the constructor only stores what Make passes in.
    /// </summary>
    internal class ReportNameFactory : ReportFactory
    {
        #region Constructor
        internal ReportNameFactory(ReportPrerequisites preRequisites, ReportOptions options, ReportType type, string pageToPrint)
        {
            this.Options = options;
            this.PreRequisites = preRequisites;
            this.Type = type;
            this.PageToPrint = pageToPrint;
        }
        #endregion

        #region Select Report

        internal override IReport SelectReport()
        {
            IReport report = null;

            try
            {
                report = GetReportByName(PageToPrint.GetSafeFileName());                                                                                                                                                                                                                                                                                                         // Is it a normal report

                if (report == null)                                                                                                                    // Is is a bespoke report
                {
                    report = GetBespokeReport();
                }

                // A report whose own type differs from the requested one is flagged only if the
                // search reached the bespoke step, which sets IsBespoke, or if the report is a
                // Banking report. A plain class of another type passes unflagged. For example, a
                // request of any other type that resolves to an AbstractBACS subclass gets
                // TypeNotValid.
                if (report != null && Type != report.Type)
                {
                    if (Options.IsBespoke || report.Type == ReportType.Banking)
                    {
                        report.Options.TypeNotValid = true;
                    }
                }

                return report;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                report = null;
            }
        }

        private IReport GetBespokeReport()
        {
            // Bespoke\ is appended straight onto RDLCLocation, so RDLCLocation is expected to end
            // with a path separator.
            string bespokeFolder = Options.RDLCLocation + @"Bespoke\";
            string bespokeSafeFileName = PageToPrint.GetSafeFileName();
            string className = PageToPrint.GetSafeClassName();
            string defaultNamespace, assemblyPath;
            string[] line;
            string firstMatch, customNamespace;
            // IsBespoke is set before the file check, so it stays true even when the search falls
            // through to the custom property. That in turn affects the type check in SelectReport.
            Options.IsBespoke = true;

            if (System.IO.File.Exists(bespokeFolder + bespokeSafeFileName + ".cs"))
            {
                assemblyPath = bespokeFolder + bespokeSafeFileName + ".cs";

                defaultNamespace = @"ReportEngine.Product.ReportClasses." + Type.GetReportTypeNamespace();


                var searchString = @"namespace";
                line = System.IO.File.ReadAllLines(assemblyPath);

                // Only lines that begin with namespace at the very start count. First throws if
                // there is no such line, and that exception reaches the caller of Make.
                firstMatch = line
                            .Select((r, i) => new { line = r, index = i })
                            .Where(r => r.line.StartsWith(searchString))
                            .Select(r => r.line)
                            .First();

                // Takes the text after "namespace" and one separating character. Whether or not
                // that text equals defaultNamespace, defaultNamespace ends up holding it, so the
                // file's own namespace is always the one used.
                if (firstMatch.Substring(searchString.Length + 1) != defaultNamespace)
                {
                    defaultNamespace = firstMatch.Substring(searchString.Length + 1);
                }

                // For example, namespace Custom.Reports and a page whose safe class name is
                // MyReport give Custom.Reports.MyReport.
                customNamespace = defaultNamespace + "." + className;

                object[] parameters = { PreRequisites, Options, Options.OperatorID };

                return BespokeCreator.GetInstance(Options.OperatorID).CreateBespokeReport(
                    assemblyPath,
                    customNamespace,
                    parameters);
            }

            // With no bespoke file, the search falls back to a ReportName property in the page's
            // .rdlc.
            return GetReportByCustomProperty(PageToPrint);
        }
        #endregion
    }
}
