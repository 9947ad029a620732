/*
 * Holds one row of error or warning data, built by a single constructor that stores each value as
 * given, except the error flag, which becomes a Type label; every property stays settable
 * afterward.
 */
namespace DaltaRen.UI.Controls
{
    using System;

    public class GridErrorWarningRecord
    {
        public GridErrorWarningRecord(int id, bool selected, int? clientNo, string clientName, string task, string description, string employeeName, bool isErrorType, DateTime raisedOn, string raisedBy)
        {
            ID = id;
            Selected = selected;
            ClientNo = clientNo;
            ClientName = clientName;
            Task = task;
            Description = description;
            EmployeeName = employeeName;
            // The boolean is not kept: true gives "Error" and false gives "Warning", so the kind
            // is read back only from this text, and assigning Type directly can hold any other
            // string.
            Type = isErrorType ? "Error" : "Warning";
            RaisedOn = raisedOn;
            RaisedBy = raisedBy;
        }

        public int ID { get; set; }
        public bool Selected { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no client number.
        /// </summary>
        public int? ClientNo { get; set; }
        public string ClientName { get; set; }
        public string Task { get; set; }
        public string Description { get; set; }
        public string EmployeeName { get; set; }
        public string Type { get; set; }
        public DateTime RaisedOn { get; set; }
        public string RaisedBy { get; set; }
    }
}
