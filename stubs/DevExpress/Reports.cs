// Stand-in for the DevExpress suite (DevExpress.XtraReports, DevExpress.DataAccess.ObjectBinding): a
// report keeps its data source and prints or previews it through WinForms printing, as a plain
// listing of the bound object's values; an object data source calls its named method to get the data.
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
    /// <summary>A report over its DataSource, printed as the listing of the bound values.</summary>
    public class XtraReport : Component, DevExpress.XtraReports.IReport
    {
        public object DataSource { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Landscape { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(50, 50, 50, 50);
        public Font Font { get; set; } = new Font("Arial", 9f);

        /// <summary>The report's lines: each value of the data, nested objects and lists indented.</summary>
        public virtual IList<string> GetLines()
        {
            var lines = new List<string>();
            if (!string.IsNullOrEmpty(DisplayName ?? Name)) { lines.Add(DisplayName ?? Name); lines.Add(""); }
            object data = DataSource is IListSource ls ? ls.GetList() : DataSource;
            if (data is IList list && list.Count == 1 && DataSource is IListSource) data = list[0];
            Write(lines, data, "", 0);
            return lines;
        }

        private static void Write(List<string> lines, object value, string indent, int depth)
        {
            if (value == null || depth > 6) return;
            if (value is IEnumerable items && !(value is string))
            {
                int n = 0;
                foreach (object item in items) { lines.Add(indent + "#" + (++n)); Write(lines, item, indent + "  ", depth + 1); }
                return;
            }
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(value))
            {
                object v;
                try { v = p.GetValue(value); } catch (Exception) { continue; }
                if (v == null || v is string || v.GetType().IsPrimitive || v is decimal || v is DateTime || v.GetType().IsEnum || v is Guid)
                    lines.Add(indent + p.DisplayName + ": " + (v is DateTime d ? d.ToShortDateString() : Convert.ToString(v)));
                else { lines.Add(indent + p.DisplayName + ":"); Write(lines, v, indent + "  ", depth + 1); }
            }
        }

        public void PrintTo(PrintDocument document)
        {
            IList<string> lines = null;
            int next = 0;
            document.DefaultPageSettings.Landscape = Landscape;
            document.DefaultPageSettings.Margins = Margins;
            document.BeginPrint += (s, e) => { lines = GetLines(); next = 0; };
            document.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top, h = Font.GetHeight(e.Graphics);
                while (next < lines.Count && y + h <= e.MarginBounds.Bottom) { e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y); y += h; }
                e.HasMorePages = next < lines.Count;
            };
        }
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
