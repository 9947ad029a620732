/*
 * Defines an "Advanced Other" export that pulls company, employee, bank, cost split, pay/deduction
 * and rate data as seven separate datasets. Three come from the company database and four from the
 * HQ database. Each query is a fixed string with no WHERE clause built from the options, and only
 * RatesSQL filters rows. The AS aliases become the column names of each dataset. The employee,
 * bank, cost split, pay/deduction and rate datasets all expose an Employee_No column, so rows
 * across datasets can be tied to one employee by that value.
 */
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    /// <summary>
    ///   Advanced Other
    /// </summary>
    public class  BaseAdvancedOther : AbstractOther
    {
        /// <summary>
        /// No setup beyond the base constructor; all queries are built on demand by the properties
        /// below.
        /// </summary>
        public BaseAdvancedOther(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region IReport Members

        public override string ReportDescription
        {
            get { return "Advanced Other"; }
        }

        public override ReportType Type
        {
            // Reports the category explicitly as Other rather than relying on the base class.
            get { return ReportType.Other; }
        }

        public override int ReportId
        {
            get { return 905; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // List order is the order the statements are handed over; each dataset name is the
                // key the report reads that result under. EmployeeRecordDataSet is the only one
                // passed the extra true argument, the same way the main dataset is flagged in the
                // other reports here.
                List<SQLStatement> output = new List<SQLStatement>
                                                {
                                                    new SQLStatement(DBType.HQ, "CompanyDataSet", CompanySQL) ,
                                                new SQLStatement(DBType.Company, "EmployeeRecordDataSet", EmployeeRecordSQL, true),
                                                new SQLStatement(DBType.Company, "CompanyExtraFieldsDataSet", CompanyExtraFieldsSQL),
                                                new SQLStatement(DBType.Company, "EmployeeBanksDataSet", EmployeeBanksSQL),
                                                new SQLStatement(DBType.HQ, "CostSplitDataSet", CostSplitSQL),
                                                new SQLStatement(DBType.HQ, "PayDedsDataSet", PayDedsSQL) ,
                                                new SQLStatement(DBType.HQ, "RatesDataSet", RatesSQL)
                                                };
                return output;
            }
        }

        public override string CompanySQL
        {
            get
            {
                 // Selects every row of Company with no filter, renaming columns to the underscore
                 // names used as report fields.
                 return "SELECT        Name AS Company_Name, EnhancedHolidayEnabled AS Enhanced_Rate_Holiday_Pay_Enabled, CompanyNo AS Company_No "
                         + " FROM            Company"
                        ;

            }
        }

        private string EmployeeRecordSQL
        {
            get
            {
                // One row per employee, built by three nested LEFT OUTER JOINs. An employee with
                // no department, no Employees2 row or no EmployeeExtraData row still appears, with
                // nulls in those columns. ExtraN maps to tab (N-1)/5+1, field (N-1)%5+1; for
                // example, Extra12 becomes Tab_3_Field_2 and Extra25 becomes Tab_5_Field_5.
                // Employee_No_2 comes from Employees2 and is null when that join finds no match.
                return
                        " SELECT        Employees.EmploymentStatus AS Employment_Status, Employees.Surname, Employees.Forename1 AS Forename_1, Employees.Forename2 AS Forename_2, "
                      + " Employees.EmployeeCode AS Employee_Code, Employees.EmployeeNo AS Employee_No, Employees.AKA, Employees.NINo AS NI_Number, Employees.Title, "
                      + " Employees.DOB AS Date_of_Birth, Employees.StartDate AS Started_Date, Employees.FinishDate AS Left_Date, Employees.Male AS Is_Male, "
                      + " Employees.Address1 AS Address_1, Employees.Address2 AS Address_2, Employees.Address3 AS Address_3, Employees.Address4 AS Address_4, "
                      + " Employees.Address5 AS Address_5, Employees.PhoneNo AS Phone_No, Employees.CurrentDirector AS Current_Director, "
                      + " Employees.CurrentTaxCode AS Current_Tax_Code, Employees.Week1 AS WK1_Mth1, Employees.CurrentNIRate AS NI_Rate, "
                      + " Employees.CurrentPayFrequency AS Pay_Frequency, Employees.CurrentPayMethod AS Pay_Method, Employees.CurrentSalary AS Salary, "
                      + " Employees.HolidayAccrualBasis AS Holiday_Accrual_Basis, Employees.CurrentSalaryRounded AS Current_Salary_Rounded, "
                      + " Employees.MaritalStatus AS Marital_Status, Employees.WeeklyContractedHours AS RTI_Normal_Hours, Employees.PassportNo AS Passport_No, "
                      + " Employees.PayAnnually AS Pay_Annually, CompanyDepartments.DepartmentID AS Department_No, "
                      + " EmployeeExtraData.Extra1 AS Extra_Employee_Information_Tab_1_Field_1, EmployeeExtraData.Extra2 AS Extra_Employee_Information_Tab_1_Field_2, "
                      + " EmployeeExtraData.Extra3 AS Extra_Employee_Information_Tab_1_Field_3, EmployeeExtraData.Extra4 AS Extra_Employee_Information_Tab_1_Field_4, "
                      + " EmployeeExtraData.Extra5 AS Extra_Employee_Information_Tab_1_Field_5, EmployeeExtraData.Extra6 AS Extra_Employee_Information_Tab_2_Field_1, "
                      + " EmployeeExtraData.Extra7 AS Extra_Employee_Information_Tab_2_Field_2, EmployeeExtraData.Extra8 AS Extra_Employee_Information_Tab_2_Field_3, "
                      + " EmployeeExtraData.Extra9 AS Extra_Employee_Information_Tab_2_Field_4, EmployeeExtraData.Extra10 AS Extra_Employee_Information_Tab_2_Field_5, "
                      + " EmployeeExtraData.Extra11 AS Extra_Employee_Information_Tab_3_Field_1, EmployeeExtraData.Extra12 AS Extra_Employee_Information_Tab_3_Field_2, "
                      + " EmployeeExtraData.Extra13 AS Extra_Employee_Information_Tab_3_Field_3, EmployeeExtraData.Extra14 AS Extra_Employee_Information_Tab_3_Field_4, "
                      + " EmployeeExtraData.Extra15 AS Extra_Employee_Information_Tab_3_Field_5, EmployeeExtraData.Extra16 AS Extra_Employee_Information_Tab_4_Field_1, "
                      + " EmployeeExtraData.Extra17 AS Extra_Employee_Information_Tab_4_Field_2, EmployeeExtraData.Extra18 AS Extra_Employee_Information_Tab_4_Field_3, "
                      + " EmployeeExtraData.Extra19 AS Extra_Employee_Information_Tab_4_Field_4, EmployeeExtraData.Extra20 AS Extra_Employee_Information_Tab_4_Field_5, "
                      + " EmployeeExtraData.Extra21 AS Extra_Employee_Information_Tab_5_Field_1, EmployeeExtraData.Extra22 AS Extra_Employee_Information_Tab_5_Field_2, "
                      + " EmployeeExtraData.Extra23 AS Extra_Employee_Information_Tab_5_Field_3, EmployeeExtraData.Extra24 AS Extra_Employee_Information_Tab_5_Field_4, "
                      + " EmployeeExtraData.Extra25 AS Extra_Employee_Information_Tab_5_Field_5, Employees.HolidayRate AS Contractual_Holiday_Rate, "
                      + " Employees.HolidayAllowance AS Holiday_Entitlement_Contractual, Employees.HolidayLeft AS Holiday_Remaining_Contractual, "
                      + " Employees.HolidayPeriod AS Holiday_Peirod_Basis, Employees.HolidayDiaryValue AS Holiday_Diary_Value, "
                      + " Employees2.HolidayContractHoursPerWeek AS Holiday_Contracted_Hours_per_week, "
                      + " Employees2.HolidayContractDaysPerWeek AS Holiday_Contracted_Days_per_week, Employees2.HolidayContractTaken AS Holiday_Contractual_Taken, "
                      + " Employees2.HolidayContractType AS Holiday_Contract_Type, Employees2.HolidayOffsetBasic AS Offset_Basic_Pay_from_Holiday_Pay, "
                      + " Employees2.HolidayAvgWeeklyEarnings AS Holiday_Average_Weekly_Earnings, Employees2.HolidayEnhancedRate AS Enhanced_Holiday_Rate, "
                      + " Employees2.HolidayEnhancedEntitlement AS Holiday_Enhanced_Entitlement, Employees2.HolidayEnhancedTaken AS Holiday_Enhanced_Taken, "
                      + " Employees2.HolidayEnhancedRemaining AS Holiday_Enhanced_Remaining, CompanyDepartments.DepartmentName AS Department_Name, "
                      + " Employees.HolidayAccrued AS Holiday_Accrued_YTD, Employees2.EmployeeNo AS Employee_No_2 "
                      + " FROM            (((Employees LEFT OUTER JOIN  "
                      + "                          CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN  "
                      + "                          Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) LEFT OUTER JOIN  "
                      + "                          EmployeeExtraData ON Employees.EmployeeNo = EmployeeExtraData.EmployeeNo) "
                            ;

            }
        }

        private string CompanyExtraFieldsSQL
        {
            get
            {
                // Uses the same 25 aliases as the employee extra data columns above, so the
                // company extra field dataset and the employee dataset share column names field
                // for field. It reads every row of CompExtraFields unfiltered.
                return
                        " SELECT        Extra1 AS Extra_Employee_Information_Tab_1_Field_1, Extra2 AS Extra_Employee_Information_Tab_1_Field_2, "
                      + "  Extra3 AS Extra_Employee_Information_Tab_1_Field_3, Extra4 AS Extra_Employee_Information_Tab_1_Field_4, "
                      + "  Extra5 AS Extra_Employee_Information_Tab_1_Field_5, Extra6 AS Extra_Employee_Information_Tab_2_Field_1, "
                      + "  Extra7 AS Extra_Employee_Information_Tab_2_Field_2, Extra8 AS Extra_Employee_Information_Tab_2_Field_3,  "
                      + "  Extra9 AS Extra_Employee_Information_Tab_2_Field_4, Extra10 AS Extra_Employee_Information_Tab_2_Field_5,  "
                      + "  Extra11 AS Extra_Employee_Information_Tab_3_Field_1, Extra12 AS Extra_Employee_Information_Tab_3_Field_2,  "
                      + "  Extra13 AS Extra_Employee_Information_Tab_3_Field_3, Extra14 AS Extra_Employee_Information_Tab_3_Field_4,  "
                      + "  Extra15 AS Extra_Employee_Information_Tab_3_Field_5, Extra16 AS Extra_Employee_Information_Tab_4_Field_1,  "
                      + "  Extra17 AS Extra_Employee_Information_Tab_4_Field_2, Extra18 AS Extra_Employee_Information_Tab_4_Field_3,  "
                      + "  Extra19 AS Extra_Employee_Information_Tab_4_Field_4, Extra20 AS Extra_Employee_Information_Tab_4_Field_5,  "
                      + "  Extra21 AS Extra_Employee_Information_Tab_5_Field_1, Extra22 AS Extra_Employee_Information_Tab_5_Field_2,  "
                      + "  Extra23 AS Extra_Employee_Information_Tab_5_Field_3, Extra24 AS Extra_Employee_Information_Tab_5_Field_4,  "
                      + "  Extra25 AS Extra_Employee_Information_Tab_5_Field_5  "
                      + "  FROM            CompExtraFields"
                            ;
            }
        }

        private string EmployeeBanksSQL
        {
            get
            {
                // Driven from Employees with a left join. An employee with no bank record gives
                // one row with null bank columns, and an employee with several bank records gives
                // one row per record.
                return
                        " SELECT        EmployeeBanks.BankNo AS Employee_Bank_No, EmployeeBanks.SortCode AS Employee_Bank_Sort_Code, "
                      + " EmployeeBanks.AccountName AS Employee_Bank_Account_Name, EmployeeBanks.BACSRef AS Employee_Bank_BACS_Ref,  "
                      + " EmployeeBanks.AccountNo AS Employee_Bank_Account_No, Employees.EmployeeNo AS Employee_No "
                      + " FROM            (Employees LEFT OUTER JOIN  "
                      + " EmployeeBanks ON Employees.EmployeeNo = EmployeeBanks.EmployeeNo) "
                            ;
            }
        }

        private string CostSplitSQL
        {
            get
            {
                // One row per standard cost split. A split whose CostCentreID matches no
                // CostCentres.MyKey keeps its value with a null Account_Group_Name. Value is
                // bracketed so it is read as a column name.
                return
                        "SELECT        CostCentres.CostCentreName AS Account_Group_Name, EmployeeStdCostSplits.EmpNo AS Employee_No, EmployeeStdCostSplits.[Value] AS Cost_Split_Value "
                      + " FROM            (EmployeeStdCostSplits LEFT OUTER JOIN "
                      + "   CostCentres ON EmployeeStdCostSplits.CostCentreID = CostCentres.MyKey) "
                            ;
            }
        }

        private string PayDedsSQL
        {
            get
            {
                // One row per employee standard adjustment. The description is looked up by
                // AdjustmentNo, and an adjustment number with no company adjustment gives a null
                // Pay_Ded_Description.
                return
                        " SELECT        CompanyAdjustments.Description AS Pay_Ded_Description, EmployeeStandardAdjustments.EmployeeNo AS Employee_No, "
                      + " EmployeeStandardAdjustments.Standard AS Employee_Pay_Ded_Standard_Amount,  "
                      + " EmployeeStandardAdjustments.ValueToDate AS Employee_Pay_Ded_Value_To_Date "
                      + " FROM            (EmployeeStandardAdjustments LEFT OUTER JOIN  "
                      + " CompanyAdjustments ON EmployeeStandardAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo)"
                            ;
            }
        }

        private string RatesSQL
        {
            get
            {
                // The two RIGHT OUTER JOINs keep every EmployeeStandardRates row even when its
                // rate number has no CompanyRates entry or that rate has no narrative; the
                // narrative is then null. The WHERE drops rows whose rate is 0, and rows with a
                // null rate also fail the <> test.
                return
                        " SELECT        EmployeeStandardRates.RateNo AS Employee_Rate_No, EmployeeStandardRates.Hours AS Employee_Default_Hours, "
                      + "  EmployeeStandardRates.Rate AS Employee_Rate_Hour, CompanyRateFactorNarratives.Narrative AS Employee_Rate_Narrative,  "
                      + "  EmployeeStandardRates.EmployeeNo AS Employee_No "
                      + "  FROM            ((CompanyRateFactorNarratives RIGHT OUTER JOIN  "
                      + "  CompanyRates ON CompanyRateFactorNarratives.ID = CompanyRates.NarrativeNo) RIGHT OUTER JOIN  "
                      + "  EmployeeStandardRates ON CompanyRates.RateNo = EmployeeStandardRates.RateNo) "
                      + " WHERE employeestandardrates.rate <> 0 "
                            ;
            }
        }

        #endregion
    }
}
