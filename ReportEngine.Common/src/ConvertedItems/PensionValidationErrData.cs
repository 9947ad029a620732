/*
 * Gathers pension validation errors for a report reached from COM. Each
 * PensionValidationErrDetailLine names an employee by code, name and NI number along with its
 * error text. PensionValidationErrData keeps these rows in an internal list that COM fills through
 * AddPensionValidationErr and reads through PensionValidationErrDetailLineArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0AA46163-03BF-4512-8DA7-895498224682")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.PensionValidationErrData")]
    public class PensionValidationErrData : ArrayList
    {
        [ComVisible(false)]
        internal List<PensionValidationErrDetailLine> PensionValidationErrDetailLines { get; set; }

        public PensionValidationErrData()
        {
            PensionValidationErrDetailLines = new List<PensionValidationErrDetailLine>();
        }

        /// <summary>
        /// A new ArrayList per read, so callers cannot change the stored list through it, though
        /// the row objects are shared.
        /// </summary>
        public ArrayList PensionValidationErrDetailLineArray
        {
            get { return new ArrayList(PensionValidationErrDetailLines.ToArray()); }
        }

        [ComVisible(true)]
        public void AddPensionValidationErr(PensionValidationErrDetailLine detailLine)
        {
            PensionValidationErrDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemovePensionValidationErr(PensionValidationErrDetailLine detailLine)
        {
            PensionValidationErrDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearPensionValidationErr()
        {
            PensionValidationErrDetailLines.Clear();
        }
    }

    [Guid("F8C1B46D-369A-49BE-9BB8-C75EF220F490")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class PensionValidationErrDetailLine
    {

        public string EmployeeCode { get; set; }
        public string Name { get; set; }
        public string NiNumber { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Starts every field at "" so a row with no error text still gives empty strings rather
        /// than null.
        /// </summary>
        public PensionValidationErrDetailLine()
        {
            EmployeeCode = "";
            Name = "";
            NiNumber = "";
            Error = "";
        }
    }
}
