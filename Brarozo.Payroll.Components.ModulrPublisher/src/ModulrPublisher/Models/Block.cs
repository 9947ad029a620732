/*
 * Holds one line item with a payment flag, a description, a rate, units with a unit label, a
 * this-period value kept in Balance and a year-to-date value. Every Fill variant ends in Fill.
 * FillAdjustment sets rate and units to zero and leaves the unit label null. FillRate labels the
 * units "Hours". FillRateFactor derives the rate from the period value before it calls FillRate.
 */
using System;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class Block
    {
        /// <summary>
        /// A new block is a payment with an empty description until one of the Fill methods sets
        /// it.
        /// </summary>
        public bool IsPayment { get; set; } = true;
        public string Description { get; set; } = string.Empty;

        public Block() { }
        public decimal Rate { get; set; }
        public decimal Units { get; set; }
        public string UnitDescription { get; set; }
        public decimal Balance { get; set; }
        public decimal YTD { get; set; }

        public void Fill(
            bool isPayment,
            string description,
            decimal rate,
            string unitDescription,
            decimal units,
            decimal valueTP,
            decimal valueYTD)
        {
            IsPayment = isPayment;
            Description = description;
            Rate = rate;
            UnitDescription = unitDescription;
            Units = units;
            Balance = valueTP;
            YTD = valueYTD;
        }

        public void FillAdjustment(bool isPayment, string description, decimal valueTP, decimal valueYTD)
        {
            Fill(
                isPayment,
                description,
                0,
                null,
                0,
                valueTP,
                valueYTD);
        }

        public void FillRate(
            bool isPayment,
            string description,
            decimal rate,
            decimal hours,
            decimal valueTP,
            decimal valueYTD)
        {
            Fill(
                isPayment,
                description,
                rate,
                "Hours",
                hours,
                valueTP,
                valueYTD);
        }

        public void FillRateFactor(
            bool isPayment,
            string description,
            decimal hours,
            decimal valueTP = 0,
            decimal valueYTD = 0,
            int rateDecimalPlaces = 3)
        {
            // When hours is zero or negative, the rate stays equal to the period value, which
            // avoids a division by zero.
            var rate = valueTP;

            if (hours > 0)
            {
                // Math.Pow works on doubles, so for example 10^3 gives 1000.0, which is converted
                // back to decimal for the scaling.
                decimal exp = Convert.ToDecimal(Math.Pow(10, rateDecimalPlaces));
                rate = rate / hours;
                // Math.Floor truncates instead of rounding. For example, valueTP 100 over 3 hours
                // with 3 places gives 33.3333…, times 1000 is 33333.33, floored to 33333, then
                // divided back to 33.333. Negative values move down, so -33.3333 becomes -33.334.
                rate = Math.Floor(rate * exp) / exp;
            }

            FillRate(
                isPayment, description,
                rate,
                hours,
                valueTP,
                valueYTD);
        }
    }
}
