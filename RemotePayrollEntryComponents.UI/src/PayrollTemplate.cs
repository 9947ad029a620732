/*
 * Models for payroll column templates: a list of templates with its own Id, and templates holding
 * a name, group, creation timestamp and columns. Every constructor assigns a new Guid, so each
 * fresh instance has a distinct Id.
 */
using System;
using System.Collections.Generic;

namespace RemotePayrollEntryComponents.UI
{
    public class PayrollTemplatesModel:List<PayrollTemplateModel>
    {
        public Guid Id { get; set; }
        public PayrollTemplatesModel()
        {
            Id = Guid.NewGuid();
        }
    }
    public class PayrollTemplateModel
    {
        public Guid Id;
        public string Name;
        public long TimeStamp;
        public string Group;
        public List<PayrollTemplateColumnModel> Columns = new List<PayrollTemplateColumnModel>();

        public PayrollTemplateModel()
        {
            Id = Guid.NewGuid();
            // Ticks are 100-nanosecond units of local time, not UTC, so the value depends on the
            // machine's clock and time zone.
            TimeStamp = DateTime.Now.Ticks;
        }
    }

    public class PayrollTemplateColumnModel
    {
        public Guid Id;
        public string Code;
        public int Order;
        public string Name;
        public string Alias;
        public string ExtraText;
        public PayrollViewColumnType ColumnType;
        public PayrollTemplateColumnModel()
        {
            Id = Guid.NewGuid();
        }
    }
}
