/*
 * Static helpers shared by the UI: extensions that walk dotted property paths by reflection, LINQ
 * ordering by a property name given as a string, display text for pay frequencies, statuses,
 * periods and tax years, DevExpress transition setup, font and date-editor helpers, and launchers
 * for help, the support tool and other files. The launchers build paths from the application base
 * directory. LaunchSupportHub calls SaveLicence before passing the licence and window bounds taken
 * from the screen to LaunchExe. Most launcher failures are logged and shown in a message box
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using System.Text;
using RemoteEntryPayrollModule;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI
{
    public static class Utils
    {
        /// <summary>
        /// Page opened in the default handler by LaunchOpenSpace.
        /// </summary>
        private static readonly string _openSpaceUrl = "https://portal.vendor.example/";

        /// <summary>
        /// Win32 call that LaunchExe uses to raise a newly started program's main window above the
        /// others.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

    ////---------------------------------[ Extensions ]--------------------------------

          public static bool HasProperty(this Type type, string name)
        {
            // Only public instance properties count, and the name match is case-sensitive.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                       .Any(p => p.Name == name);
        }
        
           /// <summary>
           /// Lazily yields the first element for each key and drops later ones with an equal key,
           /// so source order is kept. Example: keys 1,2,1,3 yield the elements at positions 0, 1
           /// and 3.
           /// </summary>
           public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
                                                                    Func<TSource, TKey> keySelector)
        {
            var seenKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                // HashSet.Add returns false for a key already seen, which is what filters the
                // duplicates.
                if (seenKeys.Add(keySelector(element)))
                {
                  yield return element;
                }
            }
        }
        
        //http://stackoverflow.com/questions/3404421/password-masking-console-application
        public static System.Security.SecureString ToSecureString(this string Source)
        {
            // Null, empty or whitespace-only input gives null rather than an empty SecureString,
            // so callers must check for null.
            if (string.IsNullOrWhiteSpace(Source))
            {
                return null;
            }
            else
            {
                var Result = new System.Security.SecureString();
                foreach (char C in Source.ToCharArray())
                {
                    Result.AppendChar(C);
                }
                return Result;
            }
        }

        /// <summary>
        /// Follows a dotted path such as "A.B", reading A from obj and then B from that value. It
        /// returns null if any step is null or any segment names no public property.
        /// </summary>
        public static object GetPropValue(this object obj, string name)
        {
            foreach (string part in name.Split('.')) {
                if (obj == null) { return null; }

                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null) { return null; }

                obj = info.GetValue(obj, null);
            }
            return obj;
        }

        /// <summary>
        /// Same walk as GetPropValue, but it returns the PropertyInfo of the last segment rather
        /// than its value. Each earlier segment is still read, because the next lookup needs the
        /// runtime type of that value.
        /// </summary>
        public static PropertyInfo GetProp(this object obj, string name)
        {
            PropertyInfo propInfo = null;
            foreach (string part in name.Split('.')) {
                if (obj == null) { return null; }

                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null) { return null; }

                propInfo = info;

                obj = info.GetValue(obj, null);
            }
            return propInfo;
        }

        /// <summary>
        /// Returns the object that owns the last segment of the path. For "A.B" that is the value
        /// of A, on which B can then be set. For a single segment it is obj itself.
        /// </summary>
        internal static object GetObj(this object obj, string name)
        {
            object parent = null;
            foreach (string part in name.Split('.')) {
                if (obj == null) { return null; }

                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null) { return null; }

                parent = obj;

                obj = info.GetValue(obj, null);
            }
            return parent;
        }


        //--------------------------------------------------------------------------------------------------------------------------------------
        //WindowsYTD / Timesheet Configuration
        //--------------------------------------------------------------------------------------------------------------------------------------
        //

        public static bool ListIsNotNullOrEmpty<T>(this List<T> list)
        {
            // Guards Count so a null list reads as empty instead of throwing.
            return list != null && list.Count > 0;
        }


        //-----------------------------------------------------------------------

        public static string PayFrequencyToDesc(PayFrequency payfreq, bool includeTag = true)
        {
            // Any frequency not listed below keeps "Week" with no tag.
            string description = "Week";
            switch (payfreq) {
                case PayFrequency.Monthly:
                    description = "Monthly";
                    // The tag names the unit that a period number counts. PeriodDescription
                    // appends that number, e.g. Monthly and period 3 give "Monthly - Month 3".
                    if (includeTag) {
                     description += " - Month";
                    }
                    break;
                case PayFrequency.Quarterly:
                    description = "Quarterly";
                    if (includeTag) {
                        description += " - Quarter";
                    }
                    break;
                case PayFrequency.BiWeekly:
                    description = "2 Weekly";
                    if (includeTag) {
                        description += " - Week";
                    }
                    break;
                case PayFrequency.FourWeekly:
                    description = "4 Weekly";
                    if (includeTag) {
                        description += " - Week";
                    }
                    break;
                case PayFrequency.Weekly:
                    description = "Weekly";
                    if (includeTag) {
                        description += " - Week";
                    }
                    break;
            }
            return description;
        }

        public static string PayFrequencyTag(PayFrequency payfreq)
        {
            // Each result ends in a space so a period number can be appended directly. Frequencies
            // other than Monthly and Quarterly count in weeks.
            string description = "Week ";
            switch (payfreq) {
                case PayFrequency.Monthly:
                    description = "Month ";
                    break;
                case PayFrequency.Quarterly:
                    description = "Quarter ";
                    break;
            }
            return description;
        }

        internal static string UnexpectedErrorMessage()
        {
            return "Remote Payroll Entry: Unexpected Error";
        }

        internal static string StatusToDesc(PayrollStatus status)
        {
            // A status not listed falls back to "Active", the same text as PayrollStatus.Active.
            switch (status) {
                case PayrollStatus.None:
                    return "No timesheet received";
                case PayrollStatus.New:
                    return "New timesheet available";
                case PayrollStatus.Active:
                    return "Active";
                case PayrollStatus.Submitted:
                    return "Submitted";
                case PayrollStatus.Closed:
                    return "Closed";
                case PayrollStatus.NextEntry:
                    return "Next Period Entry";
                case PayrollStatus.Offline:
                    return "Offline";
                default:
                    return "Active";
            }
        }

        internal static string PeriodDescription(PayrollPeriod period)
        {
            string description = "";
            // A period number of zero or less is not shown, and the unit tag is dropped with it,
            // so Monthly gives just "Monthly".
            if (period.PeriodNo > 0) {
                description = PayFrequencyToDesc(period.PayFrequency);
                description += " " + period.PeriodNo;
            }
            else {
                description = PayFrequencyToDesc(period.PayFrequency, false);
            }

            return description;
        }

        internal static void LaunchOpenSpace()
        {
             Process.Start(_openSpaceUrl);
        }

        internal static string HashPassword(string password)
        {
            // Hashing and checking are left to the payroll module, so stored hashes follow its
            // format.
            return RemoteEntryPayrollModule.Utils.HashPassword(password);
        }

        internal static bool PasswordMatchesHash(string password, string hash)
        {
            return RemoteEntryPayrollModule.Utils.PasswordEqualsHash(password, hash);
        }

        internal static string PeriodDescriptionTaxYear(PayrollPeriod period)
        {
            // Example: tax year 19, Weekly, period 5 gives "19/20 Weekly - Week 5". Unlike
            // PeriodDescription, the number and tag are kept even when PeriodNo is 0.
            if (period == null) { return ""; }
            return TaxYearToDesc(period.TaxYear) + " " + PayFrequencyToDesc(period.PayFrequency) + " " + period.PeriodNo;
        }

        internal static string TaxYearToDesc(int taxYear)
        {
            // Zero or a negative year gives an empty string, not "0/1".
            if (taxYear > 0)
            {
                return taxYear + "/" + (taxYear + 1);
            }
            return "";
        }

        internal static string TaxYearFileFormat(int taxYear)
        {
            // Digits of both years run together for use in file names, e.g. 19 gives "1920". There
            // is no guard for zero here, so 0 gives "01".
            return taxYear + "" + (taxYear + 1);
        }

        internal static void EndTransition(TransitionManager transitionManager)
        {
            transitionManager.EndTransition();
        }

        /// <summary>
        /// Registers a transition for the control on first use, then replaces its effect on each
        /// call before starting it. The caller ends it later with EndTransition.
        /// </summary>
        internal static void StartTransition(TransitionManager transitionManager, System.Windows.Forms.Control control, int frameCount = 1000, Transitions trType = Transitions.Fade)
        {
            if (transitionManager.Transitions[control] == null) {
                var transition = new DevExpress.Utils.Animation.Transition();
                transition.Control = control;
                transitionManager.Transitions.Add(transition);
            }

            // Only runs longer than the default 1000 frames turn on the waiting indicator, and
            // nothing here turns it off again.
            if (frameCount > 1000) {
                transitionManager.ShowWaitingIndicator = true;
            }

            transitionManager.Transitions[control].TransitionType = CreateTransitionInstance(trType);
            transitionManager.Transitions[control].TransitionType.Parameters.FrameCount = frameCount;
            transitionManager.StartTransition(control);
        }

        private static BaseTransition CreateTransitionInstance(Transitions transitionType)
        {
            // Any value not listed, Push included, gives a push transition.
            switch (transitionType)
            {
                case Transitions.Dissolve:
                   return new DissolveTransition();
                case Transitions.Fade:
                    return new FadeTransition();
                case Transitions.Shape:
                    return new ShapeTransition();
                case Transitions.Clock:
                    return new ClockTransition();
                case Transitions.SlideFade:
                    return new SlideFadeTransition();
                case Transitions.Cover:
                    return new CoverTransition();
                case Transitions.Comb:
                    return new CombTransition();
                default:
                    return new PushTransition();
            }
        }

        public static void SaveLicence(PayrollPeriod payrollPeriod)
        {
            try
            {
                // Writes nothing when there is no period or no key, so an earlier licence file
                // stays as it was.
                if ((payrollPeriod != null) && (payrollPeriod.LicenceKey != null))
                {
                    string Path = AppDomain.CurrentDomain.BaseDirectory;
                    if (Path.EndsWith(@"\") == false) {
                        Path = Path + @"\";
                    }
                    Path = Path + @"RPELicence.dat";
                    // Overwrites RPELicence.dat in the application folder with the trimmed key.
                    System.IO.File.WriteAllText(Path, payrollPeriod.LicenceKey.Trim(), Encoding.UTF8);
                    // Lets the UI process pending messages after the write.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show("SaveLicence, Error: " + ex.ToString());
            }
        }

        public static void LaunchHelp(bool payrollMode = false)
        {
            try
            {
                string Path = AppDomain.CurrentDomain.BaseDirectory;
                if (Path.EndsWith(@"\") == false) {
                    Path = Path + @"\";
                }

                // RPEHelp.dat, if present, holds the help file name to use. A missing or blank
                // file gives the default name.
                string HelpFile = "";
                if (System.IO.File.Exists(Path + "RPEHelp.dat"))
                {
                    HelpFile = System.IO.File.ReadAllText(Path + "RPEHelp.dat", Encoding.UTF8).Trim();
                }
                if (HelpFile.Length == 0) {
                    HelpFile = "Remote Payroll Entry Help";
                }

                Path = Path + HelpFile;
                // A name with a dot is taken as already having an extension. Otherwise .exe, .pdf
                // and .chm are tried in that order, and the first that exists is opened.
                if (HelpFile.Contains(".") && System.IO.File.Exists(Path))
                {
                    LaunchExe(Path);
                }
                else if (System.IO.File.Exists(Path + ".exe"))
                {
                    LaunchExe(Path + ".exe");
                }
                else if (System.IO.File.Exists(Path + ".pdf"))
                {
                    LaunchExe(Path + ".pdf");
                }
                else if (System.IO.File.Exists(Path + ".chm"))
                {
                    LaunchExe(Path + ".chm");
                }
                else if (payrollMode)
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/payroll-help/");
                }
                else
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/support/remote-payroll-entry/");
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show("LaunchHelp, Error: " + ex.ToString());
            }
        }

        public static void LaunchSupportHub(PayrollPeriod payrollPeriod, string userName)
        {
            string Path = AppDomain.CurrentDomain.BaseDirectory;
            if (Path.EndsWith(@"\") == false) {
                Path = Path + @"\";
            }
            Path = Path + @"Support Hub.exe";
            // Nothing is launched unless Support Hub.exe sits in the application folder; otherwise
            // the user is told where it was expected.
            if (System.IO.File.Exists(Path))
            {
                string licence = "";
                string analysisName = "Unknown";
                if ((payrollPeriod != null))
                {
                    // The licence file is written before launch, as well as being passed on the
                    // command line.
                    SaveLicence(payrollPeriod);

                    if (payrollPeriod.LicenceKey != null) {
                        licence = payrollPeriod.LicenceKey.Trim();
                    }
                    if (payrollPeriod.Name != null) {
                        analysisName = payrollPeriod.Name.Trim();
                    }
                }

                // The window is 80% of the primary screen and centred on it. Example: 1920x1080
                // gives width 1536, height 864, left 192 and top 108.
                Rectangle dim = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                int width = (int)(dim.Width * 0.80);
                int height = (int)(dim.Height * 0.80);
                int left = (dim.Width - width) / 2;
                int top = (dim.Height - height) / 2;

                // Seven quoted arguments in this order: left, top, width, height, licence, user
                // name, analysis name. A missing licence is passed as an empty quoted string, and
                // the name defaults to "Unknown".
                LaunchExe(Path, @"""" + left + @""" """ + top + @""" """ + width + @""" """ + height + @""" """ + licence.Trim() + @""" """ + userName + @""" """ + analysisName + @"""");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LaunchSupportHub: " + Path + " not found", "Support Dashboard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //http://stackoverflow.com/questions/350504/bring-to-front-the-application-window-from-a-c-sharp-winforms-application
        //http://stackoverflow.com/questions/4087986/starting-a-process-with-p-invoke-create-process-on-vista-with-uac
        public static void LaunchExe(string path, string arguments = "")
        {
            try {
                var procInfo = new Process();
                procInfo.StartInfo.FileName = path;
                // Arguments are set only when they contain something other than whitespace.
                if (0 < arguments.Trim().Length)
                {
                    procInfo.StartInfo.Arguments = arguments;
                }
                procInfo.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                procInfo.Start();
                var fileInfo = new FileInfo(path);
                // Only files whose extension is exactly ".exe", compared case-sensitively, get
                // their main window brought forward.
                if (fileInfo.Extension == ".exe")
                {
                    BringWindowToTop(new IntPtr(procInfo.MainWindowHandle.ToInt32()));
                }
            }
            catch (Exception ex) 
            {
                Logger.LogException(ex);
                System.Windows.Forms.MessageBox.Show("LaunchExe, File: " + path + (0 < arguments.Length ? ", Args: " + arguments : "") + ", Error: " + ex.ToString());
            }
        }
        
        /// <summary>
        /// Walks every descendant control recursively and raises any font under 10 points to 10,
        /// keeping its family and style. Larger fonts are left alone.
        /// </summary>
        public static void RefreshFont(System.Windows.Forms.Control parentControl)
        {
            foreach(System.Windows.Forms.Control c in parentControl.Controls)
            {
                if (c.Font.Size < 10) {
                    c.Font = new System.Drawing.Font(c.Font.FontFamily, 10, c.Font.Style);
                }

                // A DevExpress combo's drop-down list has its own appearance font, so it is set to
                // match the edit box.
                if (c is ComboBoxEdit)
                {
                    var cbe = (ComboBoxEdit)c;
                    cbe.Properties.AppearanceDropDown.Font = cbe.Font;
                }

                RefreshFont(c);
            }
        }

        /// <summary>
        /// Without includeTime only the calendar day is compared, so 09:00 and 17:30 on the same
        /// day match. With it, the full values must be equal.
        /// </summary>
        internal static bool DatesMatch(DateTime date1, DateTime date2, bool includeTime = false)
        {
            if (includeTime && (date1 == date2))
            {
                return true;
            }
            else if (!includeTime && (date1.Date == date2.Date))
            {
                return true;
            }

            return false;
        }

        public static void GenericDate_HandleKeyPress(ref DateEdit edit, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Keyboard shortcuts for a date editor. T sets today, and X or C sets
            // DateTime.MinValue, which the date editors use as the empty date.
            if ((e.KeyChar == 'T') || (e.KeyChar == 't'))
            {
                edit.EditValue = DateTime.Today;
            }
            else if ((e.KeyChar == 'X') || (e.KeyChar == 'x') || (e.KeyChar == 'C') || (e.KeyChar == 'c'))
            {
                edit.EditValue = DateTime.MinValue;
            }
            else if ((e.KeyChar == 'L') || (e.KeyChar == 'l'))
            {
                var dt = DateTime.Today;
                if (Convert.ToDateTime(edit.EditValue) != DateTime.MinValue)
                {
                    dt = Convert.ToDateTime(edit.EditValue);
                }
                edit.EditValue = dt.AddDays(7).Date;
            }
            else if ((e.KeyChar == 'N') || (e.KeyChar == 'n'))
            {
                var dt = DateTime.Today;
                if (Convert.ToDateTime(edit.EditValue) != DateTime.MinValue)
                {
                    dt = Convert.ToDateTime(edit.EditValue);
                }
                edit.EditValue = dt.AddDays(7).Date;
            }
        }

        public static void GenericDate_HandleKeyUp(ref DateEdit edit, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete clears the date to the same empty DateTime.MinValue value that X and C set.
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                edit.EditValue = DateTime.MinValue;
            }
        }


        public static string ConcatStringArray(this string[] stringArray, string separator)
        {
            // Example: ["a","b","c"] with ", " gives "a, b, c". An empty array gives "".
            if (stringArray.Length != 0)
            {
                string concattedStr = stringArray[0];
                for (int index = 1; index < stringArray.Length; ++index)
                    concattedStr += separator + stringArray[index];
                return concattedStr;
            }
            return "";
        }

        /// <summary>
        /// Sorting by a property named at run time. All four methods share ApplyOrder, and a dotted
        /// name such as "A.B" sorts by a nested property.
        /// </summary>
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "OrderBy");
        }

        public static IOrderedQueryable<T> OrderByDescending<T>(this IQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "OrderByDescending");
        }

        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "ThenBy");
        }

        public static IOrderedQueryable<T> ThenByDescending<T>(this IOrderedQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "ThenByDescending");
        }

        //http://stackoverflow.com/questions/41244/dynamic-linq-orderby
        static IOrderedQueryable<T> ApplyOrder<T>(IQueryable<T> source, string property, string methodName)
        {
            try
            {
                // Builds the lambda o => o.A.B, with each segment looked up on the type of the one
                // before it, so the key type is the last property's type.
                string[] props = property.Split('.');
                Type type = typeof(T);
                System.Linq.Expressions.ParameterExpression arg = System.Linq.Expressions.Expression.Parameter(type, "o");
                System.Linq.Expressions.Expression expr = arg;
                // Each segment of a dotted path is looked up on the type of the segment before it,
                // starting from T.
                foreach (string prop in props)
                {
                    PropertyInfo pi = type.GetProperty(prop);
                    expr = System.Linq.Expressions.Expression.Property(expr, pi);
                    type = pi.PropertyType;
                }
                Type delegateType = typeof(Func<,>).MakeGenericType(typeof(T), type);
                System.Linq.Expressions.LambdaExpression lambda = System.Linq.Expressions.Expression.Lambda(delegateType, expr, arg);

                // Picks the Queryable overload with two generic arguments and two parameters,
                // which leaves out the overload that takes a comparer. It then closes it over T
                // and the key type and calls it.
                object result = typeof(Queryable).GetMethods().Single(
                    method => method.Name == methodName
                            && method.IsGenericMethodDefinition
                            && method.GetGenericArguments().Length == 2
                            && method.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(T), type)
                    .Invoke(null, new object[] { source, lambda });
                return result as IOrderedQueryable<T>;
            }
            catch (ArgumentNullException) {
                throw new ArgumentNullException("The passed in property (\"" + property + "\") was not found in the \"" + typeof(T).Name + "\" type");
            }
        }
    }
}
