/*
 * The employment and tax details of an employee: identifiers, references, dates, status and
 * construction industry scheme fields. Some values are serialised through JsonNullConverter with
 * fixed arguments.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

  using Newtonsoft.Json;

  using System;
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("F9670815-2CFD-451E-AE18-1BB302881393")]
  [ClassInterface(ClassInterfaceType.None)]
  public class EmployeeDetails : IEmployeeDetails
  {
    #region Fields

    /// <summary>
    /// Both date defaults and their converters use StandardValue.NullDateLte1900, so keep each
    /// initialiser in step with its converter.
    /// </summary>
    [JsonConverter(typeof(JsonNullConverter<DateTime>), StandardValue.NullDateLte1900)]
    public DateTime LeaveDate { get; set; } = EnumHelper.GetValue<DateTime>(StandardValue.NullDateLte1900);

    [JsonConverter(typeof(JsonNullConverter<DateTime>), StandardValue.NullDateLte1900)]
    public DateTime StartDate { get; set; } = EnumHelper.GetValue<DateTime>(StandardValue.NullDateLte1900);

    #endregion

    /// <summary>
    /// EeID is the key that Employees.UpdateItemStates uses to match server results back to
    /// employees.
    /// </summary>
    public int EeID { get; set; }

    /// <summary>
    /// DeptID, CostCentreID and BranchID use JsonNullConverter with no extra argument.
    /// </summary>
    [JsonConverter(typeof(JsonNullConverter<int>))]
    public int DeptID { get; set; }

    [JsonConverter(typeof(JsonNullConverter<int>))]
    public int CostCentreID { get; set; }

    [JsonConverter(typeof(JsonNullConverter<int>))]
    public int BranchID { get; set; }

    public string EeRef { get; set; }

    public int StatusEe { get; set; }

    public int TypeEe { get; set; }

    public string TaxCode { get; set; }

    public string NINumber { get; set; }

    public string NILetter { get; set; }

    public string PassportNumber { get; set; }

    public int Frequency { get; set; }

    public bool Leaver { get; set; }

    /// <summary>
    /// SCStatus passes -1 to its converter, unlike the other integer fields.
    /// </summary>
    [JsonConverter(typeof(JsonNullConverter<int>), -1)]
    public int SCStatus { get; set; }

    public string SCReference { get; set; }

    public bool CIS { get; set; }

    public string CISTradingName { get; set; }

    public string CISPartnershipName { get; set; }

    public string CISUTR { get; set; }

    public string CISPartnershipUTR { get; set; }
  }
}
