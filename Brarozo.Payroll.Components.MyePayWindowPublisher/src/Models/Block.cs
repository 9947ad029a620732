/*
 * Describes one payslip line: a payment or deduction with a rate, units, a value for the period
 * and a year-to-date value. Every fill helper ends up calling Fill. FillRateFactor first works out
 * the rate from the value and the hours, then fills the block as an hourly line.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.PublisherCore;
  using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

  using Newtonsoft.Json;

  public class Block
  {
    /// <summary>
    /// True if payment, false if deduction
    /// </summary>
    public bool IsPayment { get; set; } = true;

    public string Description { get; set; } = string.Empty;

    public decimal Rate { get; set; }

    public decimal Units { get; set; }

    public string UnitDescription { get; set; }
    /// <summary>
    /// Payment Value
    /// </summary>
    public decimal Balance { get; set; }

    public decimal YTD { get; set; }

    /// <summary>
    /// valueTP is stored in Balance and valueYTD in YTD.
    /// </summary>
    public void Fill(bool isPayment, string description, decimal rate, string unitDescription,
                     decimal units, decimal valueTP, decimal valueYTD)
    {
      this.IsPayment = isPayment;
      this.Description = description;
      this.Rate = rate;
      this.UnitDescription = unitDescription;
      this.Units = units;
      this.Balance = valueTP;
      this.YTD = valueYTD;
    }
    /// <summary>
    /// A flat adjustment has zero rate, zero units and no unit description.
    /// </summary>
    public void FillAdjustment(bool isPayment, string description, decimal valueTP, decimal valueYTD) => Fill(isPayment, description, 0m, null, 0m, valueTP, valueYTD);
    /// <summary>
    /// Hourly lines always use the unit description "Hours".
    /// </summary>
    public void FillRate(bool isPayment, string description, decimal rate, decimal hours, decimal valueTP, decimal valueYTD) => Fill(isPayment, description, rate, "Hours", hours, valueTP, valueYTD);
    /// <summary>
    /// Derives the rate as valueTP divided by hours, floored to rateDecimalPlaces. For example, 100
    /// over 3 hours gives 33.333... and then 33.333. With zero or negative hours the rate stays
    /// equal to valueTP.
    /// </summary>
    public void FillRateFactor(bool isPayment, string description, decimal hours, decimal valueTP = 0m, decimal valueYTD = 0m, int rateDecimalPlaces = 3)
    {
      decimal rate = valueTP;
      if (hours > (decimal)0.0)
      {
        // For 3 places the factor is 1000. Floor rounds toward negative infinity, so -10 over 3
        // hours gives -3.334.
        decimal factor = (decimal)System.Math.Pow(10d, rateDecimalPlaces);
        rate /= hours;
        rate = System.Math.Floor(rate * factor) / factor; // 3 decimal places max thereafter floor the remainder
      }

      FillRate(isPayment, description, rate, hours, valueTP, valueYTD);
    }
  }
}
