/*
 * Fills the numbered addition and deduction columns of payslip report rows, and answers date and
 * existence queries against the company payroll database. The payslip helpers share running slot
 * counters that the caller passes by reference, so the order of calls decides which slot each item
 * lands in. PopulateAddDedsRow handles one adjustment reader row at a time and consults
 * HiddenFormula. HiddenFormula keeps one status character per formula number in the ssAlreadyDone
 * string, which lasts across calls. Each query method opens and closes its own OleDb connection,
 * and logs then rethrows any exception.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Database
{
    /// <summary>
    /// This class contains various query methods to the database.
    /// </summary>
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Reports whether a formula should be shown and whether it is hidden from the slip,
        /// caching the answer so each formula definition file is read at most once. The
        /// ssAlreadyDone string holds one character per formula number at index formulaNumber - 1:
        /// a space means not yet looked up, 'N' means not display-only, 'D' means display-only and
        /// 'H' means display-only and hidden. formulaNumber must be at least 1, because zero would
        /// index position -1; PopulateAddDedsRow only calls this when the number is above zero.
        /// </summary>
        private void HiddenFormula(int formulaNumber, out bool display, out bool hidden)
        {
            // Both outputs stay true when no definition file exists, and nothing is cached in that
            // case, so the file check runs again on the next call.
            display = true;
            hidden = true;
            try
            {
                AdjustmentFormula formulaReader;
                // Pads the cache with spaces so the index is in range. For example, formula 7 with
                // an empty cache gives seven spaces and reads index 6.
                if (ssAlreadyDone.Length < formulaNumber)
                {
                    ssAlreadyDone = ssAlreadyDone.PadRight(formulaNumber, ' ');
                }
                var formulaCache = new StringBuilder(ssAlreadyDone);
                var cachedValue = formulaCache[formulaNumber - 1];
                if (cachedValue != ' ')
                {
                    // Only a 'D' or 'H' entry gives display true, so a cached 'N' returns false
                    // for both outputs.
                    display = (cachedValue == 'H') || (cachedValue == 'D');
                    hidden = cachedValue == 'H';
                }
                else
                {
                    // The number is zero-padded to three digits, so formula 7 reads the file
                    // ppd_007.def in the ObvezoSysDBLocation folder.
                    string paddedNumber = formulaNumber.ToString().PadLeft(3, '0');
                    string definitionFile = ObvezoSysDBLocation + "\\ppd_" + paddedNumber + ".def";
                    if (File.Exists(definitionFile))
                    {
                        formulaReader = new AdjustmentFormula(definitionFile);
                        // The slot is marked 'N' first and is overwritten below only when the
                        // formula is display-only, so a file that has been read is never looked up
                        // again.
                        formulaCache[formulaNumber - 1] = 'N';
                        display = formulaReader.DisplayOnly;
                        hidden = formulaReader.HideFromSlip;
                        if (display)
                        {
                            cachedValue = 'D';                            // Display Only
                            if (hidden) cachedValue = 'H';                // Hidden Formula
                            formulaCache[formulaNumber - 1] = cachedValue;
                        }
                        // The cache is written back only after a file was read, because
                        // formulaCache is a copy of the string.
                        ssAlreadyDone = formulaCache.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged with the class and method names and then rethrown, so the
                // caller still sees the failure; the other methods here use the same pattern.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Writes one adjustment into the next free Addition or Deduction slot of addDedsRow and
        /// advances count only when something is written. Slots run from 0 to 19. Once count
        /// reaches 20, further adjustments are dropped without error. companyRow supplies the
        /// description, category and formula number. dbReader supplies the period value and the
        /// to-date value.
        /// </summary>
        private void PopulateAddDedsRow(ReportPrerequisites preRequisites, OleDbDataReader dbReader, ref int count, DataRow addDedsRow, DataRow companyRow, bool isDeduction)
        {
            if (count < 20)
            {
                bool hiddenFormulaFound = false;
                bool hiddenFormula = false;
                // A formula number of 0 or a missing one skips the hidden-formula lookup, which
                // leaves both flags false.
                int formulaNumber = DataAccess.ReadDBInteger(companyRow["FormulaNumber"], 0);
                if (formulaNumber > 0)
                {
                    HiddenFormula(formulaNumber, out hiddenFormulaFound, out hiddenFormula);
                }
                int category = DataAccess.ReadDBInteger(companyRow["Category"], 0);
                // Pension, auto-enrolment pension, attachment of earnings, salary sacrifice,
                // salary sacrifice pension, loan and display-only formulas go through the
                // visibility checks below. Every other category is always written in the else
                // branch.
                if ((category == (int)AdjustmentCategory.Pension) || (category == (int)AdjustmentCategory.AutoEnrolmentPension) || (category == (int)AdjustmentCategory.AttachmentOfEarnings) || (category == (int)AdjustmentCategory.SalarySacrifice) || (category == (int)AdjustmentCategory.SalarySacrificePension) || (category == (int)AdjustmentCategory.Loan) || hiddenFormulaFound)
                {
                    // The item is written only when the report allows payslip items, the company
                    // adjustment is not flagged HideFromPayslip, and the formula is not hidden.
                    // When any check fails, count is not advanced, so no empty slot is left
                    // behind.
                    if ((preRequisites.DisplayPayslipItems) && DataAccess.ReadDBBool(companyRow["HideFromPayslip"], false) == false && !hiddenFormula)
                    {
                        if (isDeduction)
                        {
                            addDedsRow["DeductionName" + count] = DataAccess.ReadDBString(companyRow["Description"], "", true);
                            // Deductions are stored as negated values. For example, a
                            // CalculatedValue of 50 is stored as -50.
                            addDedsRow["DeductionAmount" + count] = 0 - DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
                            // The to-date value is negated only for the Earnie and Basics
                            // products, and is kept as read for all other products.
                            addDedsRow["DeductionAmountToDate" + count] = PayrollProduct == Product.Earnie || PayrollProduct == Product.Basics ? 0 - DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0) : DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                            // The contra for pension and salary sacrifice is the positive
                            // CalculatedValue, which offsets the negated amount. For example, an
                            // amount of -50 gets a contra of 50. Every other category gets a
                            // contra of 0.
                            if ((category == (int)AdjustmentCategory.Pension) || (category == (int)AdjustmentCategory.SalarySacrifice))
                                addDedsRow["DeductionContra" + count] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
                            else
                                addDedsRow["DeductionContra" + count] = 0;
                            count++;
                        }
                        else
                        {
                            addDedsRow["AdditionName" + count] = DataAccess.ReadDBString(companyRow["Description"], "", true);
                            addDedsRow["AdditionAmount" + count] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
                            addDedsRow["AdditionAmountToDate" + count] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                            // For additions the contra carries the opposite sign, so an addition
                            // of 40 has a contra of -40.
                            if ((category == (int)AdjustmentCategory.Pension) || (category == (int)AdjustmentCategory.SalarySacrifice))
                                addDedsRow["AdditionContra" + count] = (0 - DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0));
                            else
                                addDedsRow["AdditionContra" + count] = 0;
                            count++;
                        }
                    }
                }
                else
                {
                    if (isDeduction)
                    {
                        addDedsRow["DeductionName" + count] = DataAccess.ReadDBString(companyRow["Description"], "", true);
                        // The amount is negated unless the Populate setting is T, in which case
                        // the value is stored as read. The to-date value on the next line is
                        // negated in both cases.
                        addDedsRow["DeductionAmount" + count] = (preRequisites.Populate != PopulatePrereq.T) ? 0 - DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0) : DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
                        addDedsRow["DeductionAmountToDate" + count] = 0 - DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                        count++;
                    }
                    else
                    {
                        addDedsRow["AdditionName" + count] = DataAccess.ReadDBString(companyRow["Description"], "", true);
                        addDedsRow["AdditionAmount" + count] = DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0);
                        // The addition amount is kept as read, but its to-date value is negated,
                        // unlike the visible-category additions above.
                        addDedsRow["AdditionAmountToDate" + count] = 0 - DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the NI adjustment into adjRow at a slot computed from the running counts, and
        /// into deduction slot 1 of addDedsRow. It then advances deductionsCount. A zero value or a
        /// null row does nothing and leaves the count unchanged.
        /// </summary>
        private void PopulateNIAdjustmentValues(DataRow adjRow, DataRow addDedsRow, int additionsCount, ref int deductionsCount, decimal niAdjValue)
        {
            if ((niAdjValue != 0) && (adjRow != null) && (addDedsRow != null))
            {
                //Currently Student Loans is populated the 0th index always. Therefore, Ni Adjust value has to be populated in the next
                //index to that. This ensures there will not be any conflict of index when Student Loan also has a value.
                int index = additionsCount + deductionsCount - 1;

                // The index above is additionsCount + deductionsCount - 1. For example, 2
                // additions and 1 deduction put this entry at AddsDeds slot 2.
                string DAK_NiAdjustName = "NI Adjust";
                adjRow["AddsDedsName" + index] = DAK_NiAdjustName;
                adjRow["AddsDedsAmount" + index] = niAdjValue;
                // The contra is the negated amount, so an adjustment of 12.50 gets a contra of
                // -12.50.
                adjRow["AddsDedsContra" + index] = (0 - niAdjValue);

                addDedsRow["DeductionName1"] = DAK_NiAdjustName;
                addDedsRow["DeductionAmount1"] = niAdjValue;
                addDedsRow["DeductionContra1"] = (0 - niAdjValue);
                deductionsCount++;
            }
        }

        /// <summary>
        /// Writes the student loan into adjRow and addDedsRow and advances deductionsCount only
        /// when a non-zero value is written. taxableNonTaxable chooses the sign used in addDedsRow.
        /// The amount in adjRow is always negated.
        /// </summary>
        private void PopulateStudentLoanValues(DataRow adjRow, DataRow addDedsRow, int additionsCount, ref int deductionsCount, decimal studentLoan, decimal slThisPeriod, decimal pglThisPeriod, decimal niAdjEmployee, bool taxableNonTaxable)
        {
            //Currently Student Loans is populated the 0th index always. Therefore, Student Loan value has to be populated in the next
            //index to that. This ensures there will not be any conflict of index when Ni Adjust also has a value.
            int index = additionsCount + deductionsCount - 1;

            // The slot index is taken from the counts before this entry is counted, so it follows
            // the NI adjustment and any other entry written earlier.
            string DAK_StudentLoanName = "Student Loan";
            // The studentLoan total is used only when both this-period loan values are zero;
            // otherwise the this-period student loan is used. For example, studentLoan 30 with
            // both period values 0 gives 30. A this-period value of 0 with a postgraduate value of
            // 15 gives 0, so nothing is written.
            decimal studentLoanValue = (slThisPeriod == 0 && pglThisPeriod == 0) ? studentLoan : slThisPeriod;
            if ((studentLoanValue != 0) && (adjRow != null) && (addDedsRow != null))
            {
                adjRow["AddsDedsName" + index] = DAK_StudentLoanName;
                adjRow["AddsDedsAmount" + index] = (0 - studentLoanValue);

                // A non-zero NI adjustment or postgraduate loan puts the entry at the computed
                // index in addDedsRow. Otherwise it goes into fixed deduction slot 1.
                if (((niAdjEmployee != 0) || (pglThisPeriod != 0)))
                {
                    addDedsRow["DeductionName" + index] = DAK_StudentLoanName;
                    if (taxableNonTaxable)
                    {
                        addDedsRow["DeductionAmount" + index] = 0 - studentLoanValue;
                    }
                    else
                    {
                        addDedsRow["DeductionAmount" + index] = studentLoanValue;
                    }
                }
                else
                {
                    addDedsRow["DeductionName1"] = DAK_StudentLoanName;
                    if (taxableNonTaxable)
                        addDedsRow["DeductionAmount1"] = 0 - studentLoanValue;
                    else
                        addDedsRow["DeductionAmount1"] = studentLoanValue;
                }
                deductionsCount++;
            }
        }

        /// <summary>
        /// Writes the postgraduate loan in the same way as the student loan and advances
        /// deductionsCount only when pglThisPeriod is non-zero and both rows exist. The amount in
        /// adjRow is negated.
        /// </summary>
        private void PopulatePostgraduateLoanValues(DataRow adjRow, DataRow addDedsRow, int additionsCount, ref int deductionsCount, decimal pglThisPeriod, decimal niAdjEmployee, bool taxableNonTaxable)
        {
            //Currently Student Loans is populated the 0th index always. Therefore, PostGrad Loan value has to be populated in the next
            //index to that. This ensures there will not be any conflict of index when Student Loan and Ni Adjust also has a value.
            int index = additionsCount + deductionsCount - 1;

            string DAK_PostgraduateLoanName = "Postgrad Loan";

            if (pglThisPeriod != 0 && (adjRow != null) && (addDedsRow != null))
            {
                adjRow["AddsDedsName" + index] = DAK_PostgraduateLoanName;
                adjRow["AddsDedsAmount" + index] = (0 - pglThisPeriod);

                // Only a non-zero NI adjustment moves the addDedsRow entry to the computed index.
                // Otherwise it goes into deduction slot 1, the same slot used by the student loan
                // and NI branches.
                if (niAdjEmployee != 0)
                {
                    addDedsRow["DeductionName" + index] = DAK_PostgraduateLoanName;
                    if (taxableNonTaxable)
                    {
                        addDedsRow["DeductionAmount" + index] = 0 - pglThisPeriod;
                    }
                    else
                    {
                        addDedsRow["DeductionAmount" + index] = pglThisPeriod;
                    }
                }
                else
                {
                    addDedsRow["DeductionName1"] = DAK_PostgraduateLoanName;
                    if (taxableNonTaxable)
                        addDedsRow["DeductionAmount1"] = 0 - pglThisPeriod;
                    else
                        addDedsRow["DeductionAmount1"] = pglThisPeriod;
                }

                deductionsCount++;
            }
        }

        /// <summary>
        /// Writes a non-zero tax credit into adjRow at the computed index, keeping its sign. In
        /// addDedsRow it is an addition when taxableNonTaxable is false and a deduction when it is
        /// true. In both cases the value is stored with its sign unchanged.
        /// </summary>
        private void PopulateTaxCreditValues(DataRow adjRow, DataRow addDedsRow, int additionsCount, ref int deductionsCount, decimal taxCredit, bool taxableNonTaxable)
        {
            //This index will never conflict with other Student Loans indexes. Hence, only considers the count of Additions and Deductions.
            int index = additionsCount + deductionsCount - 1;

            string DAK_TaxCreditName = "Tax Credit";

            // Zero credit or a null row writes nothing and changes no count.
            if (taxCredit != 0 && (adjRow != null) && (addDedsRow != null))
            {
                adjRow["AddsDedsName" + index] = DAK_TaxCreditName;
                adjRow["AddsDedsAmount" + index] = taxCredit;
                if (!taxableNonTaxable)
                {
                    addDedsRow["AdditionName" + index] = DAK_TaxCreditName;
                    addDedsRow["AdditionAmount" + index] = taxCredit;
                    additionsCount++;
                }
                else
                {
                    addDedsRow["DeductionName" + index] = DAK_TaxCreditName;
                    addDedsRow["DeductionAmount" + index] = taxCredit;
                    deductionsCount++;
                }
            }
        }

        /// <summary>
        /// Sums the seven this-period statutory payment columns of empPaymentRow into addition slot
        /// 1, and AddsDeds slot 1 when the row exists, then advances additionsCount. Nothing
        /// happens unless at least one of the columns is non-zero. A null adjRow or addDedsRow is
        /// skipped, but the count still advances.
        /// </summary>
        private void PopulateStatutoryPayments(DataRow adjRow, DataRow addDedsRow, ref int additionsCount, DataRow empPaymentRow)
        {
            //Add DAYPX Statutory Payments field from EmpPaymentRow
            if (DataAccess.ReadDBDecimal(empPaymentRow["SSPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["SMPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["SAPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["SPPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["ASPPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["SPBPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(empPaymentRow["SNCPPaidTP"], 0) != 0)
            {
                // The label is decided by overwriting in a fixed order, so the last non-zero
                // column in the sequence SSP, SMP, SAP, SPP, ShPP, SPBP, SNCP gives the name.
                string statutoryPayment = "";
                Decimal statutoryPaymentAmount = 0;

                // DAYPX - Check if the Statutory Component is paid this period, in which case we use this for the description
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SSPPaidTP"], 0) != 0) ? "SSP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SMPPaidTP"], 0) != 0) ? "SMP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SAPPaidTP"], 0) != 0) ? "SAP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SPPPaidTP"], 0) != 0) ? "SPP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["ASPPPaidTP"], 0) != 0) ? "ShPP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SPBPPaidTP"], 0) != 0) ? "SPBP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(empPaymentRow["SNCPPaidTP"], 0) != 0) ? "SNCP" : statutoryPayment;
                // Counts the non-zero columns, and more than one replaces the single label with a
                // general one. For example, SSP 20 alone gives "SSP" with 20, while SSP 20 and SPP
                // 10 give "Statutory Payments" with 30.
                if ((Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SSPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SMPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SAPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SPPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["ASPPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SPBPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(empPaymentRow["SNCPPaidTP"], 0)) != 0 ? 1 : 0) > 1)
                {
                    statutoryPayment = "Statutory Payments";
                }

                // The amount is the plain sum of all seven columns, including negative values.
                statutoryPaymentAmount = DataAccess.ReadDBDecimal(empPaymentRow["SSPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["SMPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["SAPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["SPPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["ASPPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["SPBPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(empPaymentRow["SNCPPaidTP"], 0);

                if (adjRow != null)
                {
                    adjRow["AddsDedsName1"] = statutoryPayment;
                    adjRow["AddsDedsAmount1"] = statutoryPaymentAmount;
                }

                if (addDedsRow != null)
                {
                    addDedsRow["AdditionName1"] = statutoryPayment;
                    addDedsRow["AdditionAmount1"] = statutoryPaymentAmount;
                }
                additionsCount++;
            }
        }

        /// <summary>
        /// Works the same as the DataRow overload but reads the columns from the current reader
        /// row. It writes to both rows without a null check, so callers must pass both rows
        /// non-null.
        /// </summary>
        private void PopulateStatutoryPayments(DataRow adjRow, DataRow addDedsRow, ref int additionsCount, OleDbDataReader dbReader)
        {
            //Add DAYPX Statutory Payments field from dbReader
            if (DataAccess.ReadDBDecimal(dbReader["SSPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["SMPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["SAPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["SPPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["ASPPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["SPBPPaidTP"], 0) != 0
                || DataAccess.ReadDBDecimal(dbReader["SNCPPaidTP"], 0) != 0)
            {
                string statutoryPayment = "";
                Decimal statutoryPaymentAmount = 0;

                // DAYPX - Check if the Statutory Component is paid this period, in which case we use this for the description
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SSPPaidTP"], 0) != 0) ? "SSP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SMPPaidTP"], 0) != 0) ? "SMP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SAPPaidTP"], 0) != 0) ? "SAP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SPPPaidTP"], 0) != 0) ? "SPP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["ASPPPaidTP"], 0) != 0) ? "ShPP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SPBPPaidTP"], 0) != 0) ? "SPBP" : statutoryPayment;
                statutoryPayment = (DataAccess.ReadDBDecimal(dbReader["SNCPPaidTP"], 0) != 0) ? "SNCP" : statutoryPayment;
                if ((Math.Abs(DataAccess.ReadDBDecimal(dbReader["SSPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["SMPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["SAPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["SPPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["ASPPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["SPBPPaidTP"], 0)) != 0 ? 1 : 0) +
                    (Math.Abs(DataAccess.ReadDBDecimal(dbReader["SNCPPaidTP"], 0)) != 0 ? 1 : 0) > 1)
                {
                    statutoryPayment = "Statutory Payments";
                }

                statutoryPaymentAmount = DataAccess.ReadDBDecimal(dbReader["SSPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["SMPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["SAPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["SPPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["ASPPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["SPBPPaidTP"], 0) +
                            DataAccess.ReadDBDecimal(dbReader["SNCPPaidTP"], 0);

                adjRow["AddsDedsName1"] = statutoryPayment;
                adjRow["AddsDedsAmount1"] = statutoryPaymentAmount;
                addDedsRow["AdditionName1"] = statutoryPayment;
                addDedsRow["AdditionAmount1"] = statutoryPaymentAmount;
                additionsCount++;
            }
        }

        /// <summary>
        /// Fills ExtraToDate slot index only when the reader's adjustment number, formatted to
        /// three digits, equals extraToDate. For example, adjustment 5 is formatted as "005".
        /// </summary>
        private void ShowExtraToDate(string extraToDate, int index, OleDbDataReader dbReader, DataRow row, DataRow companyRow)
        {
            if (DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0).ToString("000") == extraToDate)
            {
                row["ExtraToDateName" + index] = DataAccess.ReadDBString(companyRow["Description"], "", true);
                // Earnie and Basics always show the value to date. Other products show the
                // outstanding balance when ShowOutstandingBalance allows it, and the value to date
                // otherwise.
                if (PayrollProduct == Product.Earnie || PayrollProduct == Product.Basics)
                {
                    row["ExtraToDateAmount" + index] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                }
                else
                {
                    // This opens a separate database connection and query for every matching row.
                    if (ShowOutstandingBalance(DataAccess.ReadDBInteger(dbReader["AdjustmentNo"], 0)))
                    {
                        row["ExtraToDateAmount" + index] = DataAccess.ReadDBDecimal(dbReader["OutstandingBalance"], 0);
                    }
                    else
                    {
                        row["ExtraToDateAmount" + index] = DataAccess.ReadDBDecimal(dbReader["ValueToDate"], 0);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the classification of an adjustment in CompanyAdjustments and returns true for
        /// classification 0 with subclassification 4. It also returns true for classification 1
        /// with any subclassification other than 2 or 7. Every other combination, no matching row,
        /// or a connection that does not open returns false.
        /// </summary>
        private bool ShowOutstandingBalance(int adjustmentId)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            string sqlStatement = null;
            int classification;
            int subclassification;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    sqlStatement = "SELECT Classification, SubClassification FROM CompanyAdjustments WHERE AdjustmentNo = " + adjustmentId;
                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sqlStatement, false))
                    {
                        // The first matching row that qualifies returns at once. Rows that do not
                        // qualify fall through to the next one.
                        while (dbReader.Read())
                        {
                            classification = DataAccess.ReadDBInteger(dbReader["Classification"], 0);
                            subclassification = DataAccess.ReadDBInteger(dbReader["SubClassification"], 0);
                            switch (classification)
                            {
                                case 0/*ClassificationType.Loan*/:
                                    if (subclassification == 4/*SubClassificationType.Cash*/)
                                        return true;
                                    break;
                                case 1/*ClassificationType.SalarySacrifice*/:
                                    switch (subclassification)
                                    {
                                        case 2/*SubClassificationType.Pension*/:
                                            break;
                                        case 7/*SubClassificationType.Deduction*/:
                                            break;
                                        default:
                                            return true;
                                    }
                                    break;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                // The finally block closes the reader and connection on every path, including the
                // early returns inside the loop.
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
                sqlStatement = null;
            }
        }

        /// <summary>
        /// Loads the company adjustments table using SQL from the resource manager. The table is
        /// keyed on AdjustmentNo, so callers can find a row by adjustment number. It returns null
        /// when the connection does not open.
        /// </summary>
        private DataSet GetCompanyAdjustmentsDB()
        {
            OleDbConnection dbConnection = null;
            OleDbDataAdapter dbAdapter = null;
            DataSet dataSet = null;
            string sqlStatement = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    sqlStatement = EngineResourceManager.Instance.GetString("DBAdmin_GetCompanyAdjustmentsDB_Select");
                    DataAccess.FillDataSet(dbConnection, ref dbAdapter, ref dataSet, sqlStatement, "CompanyAdjustments", null, true);
                    dataSet.Tables["CompanyAdjustments"].PrimaryKey = new[] { dataSet.Tables["CompanyAdjustments"].Columns["AdjustmentNo"] };
                }
                return dataSet;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseAdapter(ref dbAdapter);
                DataAccess.CloseConnection(ref dbConnection);
                sqlStatement = null;
            }
        }

        /// <param name="frequency">The Frequency Code of the Payroll</param>
        public void GetPayrollDates(String frequency, Int32 fromPeriod, Int32 toPeriod, Int32 taxYear, out DateTime startDate, out DateTime endDate)
        {
            // Looks up the start date of fromPeriod and the end date of toPeriod, or of fromPeriod
            // when toPeriod is 0. The lookup uses the PayrollCalendar for the upper-cased
            // frequency and the tax year. Both dates stay DateTime.MinValue when the connection
            // does not open.
            OleDbConnection dbConnection = null;
            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;
            try
            {
                // For frequencies "2" and "4", only the last two digits of fromPeriod are tested,
                // and fromPeriod is moved up to the next multiple of the frequency. For example,
                // frequency "2" with period 3 becomes 4, and frequency "4" with period 6 becomes
                // 8. TryParse always succeeds for these two strings, so the divisor is never zero.
                if (frequency == "2" || frequency == "4")
                {
                    var period = fromPeriod % 100;
                    Int32 periodVal;
                    Int32.TryParse(frequency, out periodVal);
                    if (period % periodVal != 0)
                    {
                        fromPeriod += periodVal - (period % periodVal);
                    }
                }

                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // Single quotes are doubled because the frequency is placed inside a quoted
                    // SQL literal.
                    String frequencyCode = frequency.ToUpper().Replace("'", "''");
                    // Matching dates are ordered descending, so the latest one comes first.
                    String sqlStatement = "SELECT startDate FROM PayrollCalendar WHERE PayPeriod =" + fromPeriod + " AND PayFrequency='" + frequencyCode + "' AND TaxYear = '" + taxYear + "' ORDER BY startDate DESC";
                    startDate = DataAccess.SelectDate(dbConnection, sqlStatement, DateTime.MinValue, null);

                    if (toPeriod == 0)
                    {
                        sqlStatement = "SELECT endDate FROM PayrollCalendar WHERE PayPeriod =" + fromPeriod + " AND PayFrequency='" + frequencyCode + "' AND TaxYear = '" + taxYear + "' ORDER BY endDate DESC";
                        endDate = DataAccess.SelectDate(dbConnection, sqlStatement, DateTime.MinValue, null);
                    }
                    else
                    {
                        // toPeriod is clamped to the highest period in the calendar for that
                        // frequency and year. For example, 53 becomes 52 when the calendar ends at
                        // 52. A result of 0, meaning no rows, leaves toPeriod unchanged.
                        int maxPeriod = 0;
                        sqlStatement = "SELECT Max(PayPeriod) FROM PayrollCalendar WHERE PayFrequency='" + frequencyCode + "' AND TaxYear = '" + taxYear + "'";
                        maxPeriod = DataAccess.SelectNumber(dbConnection, sqlStatement, 0);
                        if (maxPeriod > 0 && toPeriod > maxPeriod)
                        {
                            toPeriod = maxPeriod;
                        }

                        sqlStatement = "SELECT endDate FROM PayrollCalendar WHERE PayPeriod =" + toPeriod + " AND PayFrequency='" + frequencyCode + "' AND TaxYear = '" + taxYear + "' ORDER BY endDate DESC";
                        endDate = DataAccess.SelectDate(dbConnection, sqlStatement, DateTime.MinValue, null);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Gets the most recent Payroll Date run
        /// </summary>
        /// <returns>Date.MinValue if Error else the most recent Payroll Date run</returns>
        public DateTime GetLastPayrollDate()
        {
            // Exceptions are logged and rethrown. DateTime.MinValue is returned only when the
            // connection fails or the stored text does not parse.
            OleDbConnection dbConnection = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, DBType.MainData, ""))
                {
                    // The newest payrollDate is read back as text and then parsed.
                    string sqlStatement = "SELECT TOP 1 payrollDate FROM EmployeePayments ORDER BY payrollDate DESC ";
                    DateTime resultDateTime;
                    string PayrollDate_String = DataAccess.SelectString(dbConnection, sqlStatement, "", null);

                    // The text is parsed with the current culture's date rules. An empty result
                    // fails the parse and gives DateTime.MinValue.
                    if (DateTime.TryParse(PayrollDate_String, out resultDateTime))
                    {
                        return resultDateTime;
                    }
                    return DateTime.MinValue;
                }
                return DateTime.MinValue;
            }

            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbConnection = null;
            }
        }

        /// <summary>
        /// Returns false as soon as both the connection and the reader open. No row is read, so the
        /// result depends only on whether those two calls succeed. It returns true when either call
        /// does not succeed.
        /// </summary>
        public bool IsReportQueryEmpty(string sql, string databasePath)
        {
            var dbReader = default(OleDbDataReader);
            var dbConnection = default(OleDbConnection);

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, databasePath, DBType.MainData, "") && DataAccess.OpenReader(dbConnection, ref dbReader, sql, false))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                // The reader is closed before the connection that it depends on.
                DataAccess.CloseReader(ref dbReader);

                DataAccess.CloseConnection(ref dbConnection);
            }
            return true;
        }

        /// <summary>
        /// Runs the count query from the resource manager against databasePath and returns true
        /// when the count is above zero. It returns false when the connection does not open.
        /// </summary>
        public bool CheckIfPayrollRan(String databasePath)
        {
            OleDbConnection dbConnection = null;
            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, databasePath, DBType.MainData, ""))
                {
                    return DataAccess.SelectCount(dbConnection, EngineResourceManager.Instance.GetString("DBAdmin_CheckPayrollRan_Select"), null) > 0;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        internal void SaveReportsToCallHomeTable(List<string> pages)
        {
        }

    }
}
#pragma warning restore 1591
