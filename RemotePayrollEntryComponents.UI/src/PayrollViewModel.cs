/*
 * Describes one column of a payroll view: code, names, type, display flags, the timesheet field it
 * maps to and a Values array, with optional Parent and Child links to related columns. Computed
 * properties derive presence flags, the linked columns' codes and a display Description; each new
 * instance gets a fresh Guid Id.
 */
using RemoteEntryWebModels;
using System;

namespace RemotePayrollEntryComponents.UI
{
    public class PayrollViewModel
    {
        public Guid Id { get; set; }
        public PayrollViewColumnType ColumnType { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string ExtraText { get; set; }
        public bool Shown { get; set; }
        public bool ReadOnly { get; set; }
        public PayrollViewDataType DataType { get; set; }
        public PayrollViewModel Parent { get; set; }
        public TimesheetField Field { get; set; }

        public bool HasParent
        {
            get
            {
                return Parent != null;
            }
        }
        public string ParentCode
        {
            get
            {
                // With no parent this yields an empty string rather than null.
                return HasParent ? Parent.Code : "";
            }
        }
        public PayrollViewModel Child { get; set; }
        public bool HasChild
        {
            get
            {
                return Child != null;
            }
        }
        public string ChildCode
        {
            get
            {
                return HasChild ? Child.Code : "";
            }
        }
        public string Description
        {
            get
            {
                // Alias and ExtraText must be non-null because Length is read directly. Example:
                // Alias "", Name "Gross", ExtraText "", ReadOnly true gives "Gross (Display)";
                // non-empty ExtraText takes precedence over the suffix.
                string alias = 0 < Alias.Length ? Alias : Name;
                if (0 < ExtraText.Length)
                {
                    return alias + " " + ExtraText;
                }
                else if (ReadOnly)
                {
                    return alias + " (Display)";
                }
                else
                {
                    return alias;
                }

            }
        }
        public object[] Values { get; set; }
        public PayrollViewModel()
        {
            Id = Guid.NewGuid();
        }
    }
}
