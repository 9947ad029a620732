/*
 * Builds a fixed, fully filled sample of the response type so a preview can be shown without real
 * payroll data. The constructor fills every section through PopulateWithDefaultData: personal
 * details, employment and annual income, employer details, four monthly pay periods and three
 * year-to-date records. A few local values are shared across sections to keep the sample
 * consistent. The employer id string and the payroll id appear on the employee and on each pay
 * period, and the employee Guid and employer id appear on each year-to-date record.
 */
using System;
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.EVC.Models
{
	/// <summary>
	/// Declares no properties of its own; it differs from the response type only in arriving
	/// pre-filled, so any code that takes the response type can render it.
	/// </summary>
	public class EVCEmployeeSARPreview : EVCEmployeeSARResponse
	{
		public EVCEmployeeSARPreview()
		{
			// Runs after the base property initializers, so the empty objects they create are
			// replaced by the sample objects assigned here.
			PopulateWithDefaultData();
		}

		/// <summary>
		/// Calling this again on an existing instance overwrites every section with new objects,
		/// including new random pay period Ids, rather than merging with current values.
		/// </summary>
		public void PopulateWithDefaultData()
		{
			#region employerInformation
			// Held as a string and assigned as is to the employee and year-to-date EmployerId; pay
			// periods receive it through ToString.
			var employerId = "b4c05a92-a519-43fc-9b01-65176b704e13";
			#endregion
			#region employeeInformation
			// Parsed once so the same Guid is the employee Id here and, as text, the EmployeeId of
			// each year-to-date record.
			var employeeId = new Guid("bcc863d2-ce45-4b6f-9d19-0a925d630f1c");
			// Repeated on each pay period so every sample period carries the employee's payroll
			// id.
			const string payrollId = "567";
			Id = employeeId;
			EmployerId = employerId;
			Forename = "Forename";
			MiddleName = "MiddleName";
			Surname = "Sample";
			DateOfBirth = new DateTime(1984, 6, 9);
			NationalInsuranceNumber = "ab123456c";
			PostCode = "zz9 9zz";
			PayrollId = payrollId;
			MobileNumber = "07700900123";
			Address1 = "1 Example Street";
			Address2 = "Sampletown";
			Gender = Models.Gender.M;
			#endregion
			#region EVCEmploymentInformation
			// LeaveDate and MostRecentHireDate stay null to show an employment with neither date;
			// BasePayRate is read together with the Annual description.
			EmploymentInformation = new EVCEmploymentInformation()
			{
				StartDate = new DateTime(2011, 3, 6),
				LeaveDate = null,
				JobTitle = "Software Engineer",
				BasePayRate = 25000,
				BasePayRateDescription = Models.BasePayRateDescription.Annual,
				EmploymentType = "Full Time Permanent",
				MostRecentHireDate = null,
			};

			// All amounts are independent sample figures in GBP; none is derived from another.
			AnnualIncome = new EVCAnnualIncomeSAR
			{
				Currency = Currency.GBP,
				RollingGrossAnnualIncome = 25000,
				RollingNetAnnualIncome = 22000,
				RollingTaxableAnnualIncome = 24000,
				YtdGrossIncome = 20000,
				YtdNetIncome = 18000,
				YtdTaxableIncome = 19000,
				GrossBasicAnnualSalary = 24000
			};

			#endregion
			#region employerInformation
			// Matched is not set because that property always returns true.
			EmployerInformation = new EVCEmployerInformation()
			{
				Name = "bobs burger house",
				Address1 = "50 Example Road",
				Postcode = "aa1 1aa",
				TaxReference = "asd3/2323"
			};
			#endregion
			#region payPeriodPayment
			// Four monthly periods numbered 1 to 4 in one tax year, each starting on the first of
			// a month and paid on the 28th. The pay element list shrinks from seven entries in
			// period 1 to four, two and then one, so the sample holds both long and short lists.
			PayPeriodPayment = new EVCPayPeriodPaymentSAR()
			{
				Currency = Currency.GBP,
				PayDate = new DateTime(2022, 4, 28),
				PayFrequency = PayFrequency.Monthly,
				PayPeriods = new List<EVCEmployeePayPeriodSAR>()
				{
				new EVCEmployeePayPeriodSAR
				{
					// NewGuid gives each period a fresh Id on every construction, so pay period
					// Ids differ between previews while every other value stays the same.
					Id = Guid.NewGuid(),
					EmployerId = employerId.ToString() ,
					PayrollId = payrollId,
					TaxYear = 2022,
					PeriodNo = 1,
					PayPeriodDetails = new EVCEmployeePayPeriodDetailsSAR
					{
						PeriodStartDate = new DateTime(2022, 4, 1),
						PayDate = new DateTime(2022, 4, 28),
						PayFrequency = PayFrequency.Monthly,
						PayElements = new List<EVCEmployeePayPeriodPayElement>
						{
							new EVCEmployeePayPeriodPayElement()
							{
								// Hourly elements keep Value equal to Rate × Hours × Factor: 10 ×
								// 10 × 2 = 200 here and 10 × 10 × 1.5 = 150 next. Bonus and Salary
								// set Rate and Hours to 0 and hold the amount in Value alone;
								// elements with IsPayment false carry DeductionPercentage in place
								// of Rate and Hours.
								Name = "Overtime 2",
								Rate= 10,
								Hours = 10,
								Factor= 2,
								Value = 200
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Overtime 1.5",
								Rate = 10,
								Hours = 10,
								Factor = 1.5M,
								Value = 150
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Bonus",
								Rate = 0,
								Hours = 0,
								Value = 2000
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Salary",
								Rate = 0,
								Hours = 0,
								Value = 4000
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Loan",
								DeductionPercentage = 0,
								Value = 50,
								IsPayment = false
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Sickness",
								DeductionPercentage = 0,
								Value = 250,
								IsPayment = false
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "CouncilTax",
								DeductionPercentage = 5.5M,
								Value = 200,
								IsPayment = false
							},
							},
						GrossEarnings = 6000,
						NetEarnings = 3300,
						TaxDeduction = 1200,
						NationalInsuranceDeduction = 500,
						GrossEarningsYTD = 12000,
						NationalInsuranceDeductionYTD = 100,
						NetEarningsYTD = 4000,
						PeriodEndDate = new DateTime(2022, 4, 28),
						TotalTaxableEarnings = 5000,
						TotalTaxableEarningsYTD = 10000
					}
				},
				new EVCEmployeePayPeriodSAR
				{
					Id = Guid.NewGuid(),
					EmployerId = employerId.ToString() ,
					PayrollId = payrollId,
					TaxYear = 2022,
					PeriodNo = 2,
					PayPeriodDetails = new EVCEmployeePayPeriodDetailsSAR
					{
						PeriodStartDate = new DateTime(2022, 5, 1),
						PayDate = new DateTime(2022, 5, 28),
						PayFrequency = PayFrequency.Monthly,
						PayElements = new List<EVCEmployeePayPeriodPayElement>
						{
							new EVCEmployeePayPeriodPayElement()
							{
								// The same rule at a lower rate: 5 × 10 × 2 = 100.
								Name = "Overtime 2",
								Rate= 5,
								Hours = 10,
								Factor= 2,
								Value = 100
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Salary",
								Rate = 0,
								Hours = 0,
								Value = 4000
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Loan",
								DeductionPercentage = 0,
								Value = 50,
								IsPayment = false
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "CouncilTax",
								DeductionPercentage = 5.5M,
								Value = 200,
								IsPayment = false
							},
							},
						GrossEarnings = 4000,
						NetEarnings = 2450,
						TaxDeduction = 700,
						NationalInsuranceDeduction = 300,
						GrossEarningsYTD = 12000,
						NationalInsuranceDeductionYTD = 100,
						NetEarningsYTD = 4000,
						PeriodEndDate = new DateTime(2022, 4, 28),
						TotalTaxableEarnings = 5000,
						TotalTaxableEarningsYTD = 10000
					}
				},
				new EVCEmployeePayPeriodSAR
				{
					Id = Guid.NewGuid(),
					EmployerId = employerId.ToString() ,
					PayrollId = payrollId,
					TaxYear = 2022,
					PeriodNo = 3,
					PayPeriodDetails = new EVCEmployeePayPeriodDetailsSAR
					{
						PeriodStartDate = new DateTime(2022, 6, 1),
						PayDate = new DateTime(2022, 6, 28),
						PayFrequency = PayFrequency.Monthly,
						PayElements = new List<EVCEmployeePayPeriodPayElement>
						{
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "Salary",
								Rate = 0,
								Hours = 0,
								Value = 4000
							},
							new EVCEmployeePayPeriodPayElement()
							{
								Name = "CouncilTax",
								DeductionPercentage = 5.5M,
								Value = 200,
								IsPayment = false
							},
							},
						GrossEarnings = 4000,
						NetEarnings = 2500,
						TaxDeduction = 700,
						NationalInsuranceDeduction = 300,
						GrossEarningsYTD = 12000,
						NationalInsuranceDeductionYTD = 100,
						NetEarningsYTD = 4000,
						PeriodEndDate = new DateTime(2022, 4, 28),
						TotalTaxableEarnings = 5000,
						TotalTaxableEarningsYTD = 10000
					}
				},
				new EVCEmployeePayPeriodSAR
				{
					Id = Guid.NewGuid(),
					EmployerId = employerId.ToString() ,
					PayrollId = payrollId,
					TaxYear = 2022,
					PeriodNo = 4,
					PayPeriodDetails = new EVCEmployeePayPeriodDetailsSAR
					{
						PeriodStartDate = new DateTime(2022, 7, 1),
						PayDate = new DateTime(2022, 7, 28),
						PayFrequency = PayFrequency.Monthly,
						PayElements = new List<EVCEmployeePayPeriodPayElement>
						{
							new EVCEmployeePayPeriodPayElement()
							{
								// Period 4 holds a single Salary element, the shortest list in the
								// sample.
								Name = "Salary",
								Rate = 0,
								Hours = 0,
								Value = 4000
							},
							},
						GrossEarnings = 4000,
						NetEarnings = 2700,
						TaxDeduction = 700,
						NationalInsuranceDeduction = 300,
						GrossEarningsYTD = 12000,
						NationalInsuranceDeductionYTD = 100,
						NetEarningsYTD = 4000,
						PeriodEndDate = new DateTime(2022, 4, 28),
						TotalTaxableEarnings = 5000,
						TotalTaxableEarningsYTD = 10000
					}
				},
				}

			};
			#endregion
			#region yearToDates

			// Three records listed newest tax year first, one year apart, each with identical
			// amounts and linked to the sample employee and employer through the shared ids.
			this.YearToDates = new List<EVCEmployeeYearToDate>()
			{
				new EVCEmployeeYearToDate{
					DataVersion = "2.0",
					EmployeeId = employeeId.ToString(),
					EmployerId = employerId,
					PayDate = new DateTime(2024,3, 28),
					PayrollProductVersion ="24.12.34",
					TaxYear = 2014,
					TotalGrossEarnings = 25000,
					TotalTaxableEarnings = 24000,
					PensionPay = 0,
					TerminationPay = 0,
					PensionContributions = 100,
					StudentLoanPaid =1500,
					SickPay = 200,
					NiPaid = 200,
					TaxPaid = 400,
					NetPay = 20000
				},
				new EVCEmployeeYearToDate{
					DataVersion = "2.0",
					EmployeeId = employeeId.ToString(),
					EmployerId = employerId,
					PayDate = new DateTime(2023,3, 28),
					PayrollProductVersion ="24.12.34",
					TaxYear = 2013,
					TotalGrossEarnings = 25000,
					TotalTaxableEarnings = 24000,
					PensionPay = 0,
					TerminationPay = 0,
					PensionContributions = 100,
					StudentLoanPaid =1500,
					SickPay = 200,
					NiPaid = 200,
					TaxPaid = 400,
					NetPay = 20000
				},
				new EVCEmployeeYearToDate{
					DataVersion = "2.0",
					EmployeeId = employeeId.ToString(),
					EmployerId = employerId,
					PayDate = new DateTime(2022,3, 28),
					PayrollProductVersion ="24.12.34",
					TaxYear = 2012,
					TotalGrossEarnings = 25000,
					TotalTaxableEarnings = 24000,
					PensionPay = 0,
					TerminationPay = 0,
					PensionContributions = 100,
					StudentLoanPaid =1500,
					SickPay = 200,
					NiPaid = 200,
					TaxPaid = 400,
					NetPay = 20000
				}

			};
			#endregion
		}
	}
}
