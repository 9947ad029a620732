// Stand-in for the DevExpress suite (DevExpress.XtraReports, DevExpress.DataAccess.ObjectBinding): a
// report keeps its data source and prints or previews it through WinForms printing, drawing its own
// bands (report header, detail, detail reports over a list member) and their labels with the bound
// values; an object data source calls its named method to get the data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.DataAccess.ObjectBinding
{
    public class Parameter
    {
        public Parameter(string name, Type type, object value) { Name = name; Type = type; Value = value; }
        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }

    public class ParameterList : Collection<Parameter>
    {
    }

    /// <summary>How the data source's object is created: the default one uses the parameterless constructor.</summary>
    public class ObjectConstructorInfo
    {
        public static ObjectConstructorInfo Default { get; } = new ObjectConstructorInfo();
        public ObjectConstructorInfo(params Parameter[] parameters) { Parameters = parameters; }
        public Parameter[] Parameters { get; }
    }

    /// <summary>Gets report data by calling DataMember on DataSource (a type, created through Constructor, or an object).</summary>
    public class ObjectDataSource : Component, IListSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public ObjectConstructorInfo Constructor { get; set; }
        public ParameterList Parameters { get; } = new ParameterList();
        public object Result { get; private set; }

        public void Fill()
        {
            Type type = DataSource as Type ?? DataSource?.GetType();
            if (type == null) { Result = null; return; }
            if (string.IsNullOrEmpty(DataMember)) { Result = DataSource is Type ? CreateInstance(type) : DataSource; return; }
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == DataMember && m.GetParameters().All(p => Parameters.Any(x => x.Name == p.Name)))
                .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (method == null)
            {
                PropertyInfo prop = type.GetProperty(DataMember);
                if (prop == null) throw new MissingMemberException(type.FullName, DataMember);
                Result = prop.GetValue(prop.GetGetMethod().IsStatic ? null : Target(type));
                return;
            }
            object[] args = method.GetParameters().Select(p => Parameters.First(x => x.Name == p.Name).Value).ToArray();
            Result = method.Invoke(method.IsStatic ? null : Target(type), args);
        }

        private object Target(Type type) => DataSource is Type ? CreateInstance(type) : DataSource;

        private object CreateInstance(Type type)
        {
            var ctorParams = Constructor?.Parameters ?? new Parameter[0];
            return Activator.CreateInstance(type, ctorParams.Select(p => p.Value).ToArray());
        }

        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList()
        {
            if (Result == null) Fill();
            return Result is IList l ? l : Result is IEnumerable e && !(Result is string) ? e.Cast<object>().ToList() : new List<object> { Result };
        }
    }
}

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.XtraReports
{
    public interface IReport
    {
        object DataSource { get; set; }
        void PrintTo(PrintDocument document);
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report over its DataSource, printed band by band from its own layout.</summary>
    public class XtraReport : Component, DevExpress.XtraReports.IReport
    {
        public object DataSource { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Landscape { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(50, 50, 50, 50);
        public Font Font { get; set; } = new Font("Arial", 9f);
        public BandCollection Bands { get; } = new BandCollection();

        public void PrintTo(PrintDocument document)
        {
            var placed = new List<KeyValuePair<Band, Func<string, object>>>();
            int next = 0;
            document.DefaultPageSettings.Landscape = Landscape;
            document.DefaultPageSettings.Margins = Margins;
            document.BeginPrint += (s, e) => { placed.Clear(); Place(placed, Bands, Rows(DataSource), "", null); next = 0; };
            document.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                // A band taller than the page still goes on a page of its own.
                while (next < placed.Count && (y == e.MarginBounds.Top || y + placed[next].Key.HeightF <= e.MarginBounds.Bottom))
                {
                    var band = placed[next++];
                    foreach (XRControl control in band.Key.Controls)
                        e.Graphics.DrawString(control.GetText(band.Value), control.Font ?? Font, Brushes.Black,
                            new RectangleF(e.MarginBounds.Left + control.LocationFloat.X, y + control.LocationFloat.Y, control.SizeF.Width, control.SizeF.Height));
                    y += band.Key.HeightF;
                }
                e.HasMorePages = next < placed.Count;
            };
        }

        /// <summary>
        /// Lays the bands out in print order: the report header once, then for each row its detail
        /// band followed by each detail report over the row's member. Member and binding paths run
        /// from the report's data; each band gets the lookup for its row (paths under a detail
        /// report's member read its item, others the enclosing row).
        /// </summary>
        private static void Place(List<KeyValuePair<Band, Func<string, object>>> placed, BandCollection bands, IList rows, string member, Func<string, object> parent)
        {
            Func<object, Func<string, object>> lookup = row => path =>
                member == "" || path.StartsWith(member + ".") ? Value(row, member == "" ? path : path.Substring(member.Length + 1)) : parent?.Invoke(path);
            foreach (var header in bands.OfType<ReportHeaderBand>())
                placed.Add(new KeyValuePair<Band, Func<string, object>>(header, lookup(rows.Count > 0 ? rows[0] : null)));
            foreach (object row in rows)
            {
                foreach (var detail in bands.OfType<DetailBand>())
                    placed.Add(new KeyValuePair<Band, Func<string, object>>(detail, lookup(row)));
                foreach (var report in bands.OfType<DetailReportBand>())
                    Place(placed, report.Bands, Rows(Value(row, member == "" ? report.DataMember : report.DataMember.Substring(member.Length + 1))), report.DataMember, lookup(row));
            }
        }

        private static IList Rows(object data) =>
            data is IListSource source ? source.GetList() : data is IEnumerable items && !(data is string) ? items.Cast<object>().ToList() : data == null ? new List<object>() : new List<object> { data };

        /// <summary>The value at a dotted member path; null where a member is missing or null.</summary>
        private static object Value(object item, string path)
        {
            foreach (string name in path.Split('.'))
                item = item == null ? null : TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
            return item;
        }
    }

    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands) { foreach (var band in bands) Add(band); }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        public void AddRange(XRControl[] controls) { foreach (var control in controls) Add(control); }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings) { foreach (var binding in bindings) Add(binding); }
    }

    /// <summary>Binds a control property to a member path of the data, formatted with FormatString.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    /// <summary>A report control, placed in its band at LocationFloat (hundredths of an inch).</summary>
    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public DevExpress.Utils.PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public Font Font { get; set; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        /// <summary>The bound Text for the row the lookup reads, else Text.</summary>
        internal string GetText(Func<string, object> lookup)
        {
            var binding = DataBindings.FirstOrDefault(b => b.PropertyName == "Text");
            if (binding == null) return Text ?? "";
            object value = lookup(binding.DataMember);
            return value == null ? "" : string.Format(binding.FormatString ?? "{0}", value);
        }
    }

    public class XRLabel : XRControl
    {
    }

    public abstract class Band : XRControl
    {
        public float HeightF { get; set; }
        public XRControlCollection Controls { get; } = new XRControlCollection();
    }

    /// <summary>Printed once at the start of its report.</summary>
    public class ReportHeaderBand : Band
    {
    }

    /// <summary>Printed once for each row of its report.</summary>
    public class DetailBand : Band
    {
    }

    /// <summary>A report within the report over the list at DataMember of each row.</summary>
    public class DetailReportBand : Band
    {
        public string DataMember { get; set; }
        public int Level { get; set; }
        public BandCollection Bands { get; } = new BandCollection();
    }

    public class ReportPrintTool : IDisposable
    {
        private readonly DevExpress.XtraReports.IReport _report;
        public ReportPrintTool(DevExpress.XtraReports.IReport report) { _report = report; }

        public void ShowPreviewDialog()
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document, WindowState = FormWindowState.Maximized })
            {
                _report.PrintTo(document);
                dialog.ShowDialog();
            }
        }
        public void ShowRibbonPreviewDialog() => ShowPreviewDialog();
        public void Dispose() { }
    }
}
