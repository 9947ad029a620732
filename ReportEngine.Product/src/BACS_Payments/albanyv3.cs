/*
 * Writes the Albany BACS export as a fixed-width text file, with one line per paid employee and no
 * header or trailer. CreateBACSExport opens the operator database and runs BACSExportSQLWithOrder.
 * For each row that ExportController.EmployeePaid accepts, it formats the sort codes, account
 * numbers, amount, names and reference into padded fields. The output path is the controller's
 * BACS location plus the upper-cased ExportFileName, and the file is created only after the reader
 * has opened.
 */
namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	using System;


	using System.Data.OleDb;

	using System.IO;

	using System.Reflection;

	using System.Text;

	using ReportEngine.Common.Database;

	using ReportEngine.Common.Enums;

	using ReportEngine.Common.Logging;

	using ReportEngine.Common.Utilities;

	/// <summary>
	/// BACS Export Specific to Albany
	/// </summary>
	public class albanyv3 : AbstractBACSSchedule
	{
		#region Constructors

		public albanyv3(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }

		public albanyv3(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		/// <summary>
		/// IReport ReportID
		/// </summary>
		public override int ReportId
		{
			get { return 321; }
		}

		#endregion

		#region CreateBACSExport
		/// <summary>
		/// Create the BACS Export
		/// </summary>
		/// <param name="reportName">report name</param>
		/// <returns>true/false</returns>
		public override bool CreateBACSExport(string reportName = null)
		{
			OleDbConnection cn = null;
			OleDbDataReader r = null;

			string bacsSql = BACSExportSQLWithOrder;
			StringBuilder builder = new StringBuilder();
			ExportController controller = new ExportController();
			// FileMode.Create further down replaces any file already at this path.
			string fileName = controller.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			string strCompanySortcode = "";
			string strCompanySortCodeTo = "";
			string strCAccountNo = "";
			string strAccountNo = "";
			string strAccountType = "";
			string strReference = "";
			string strCompanyName = "";
			string strBacsRef = "";
			string strCBankRef = "";

			try
			{
				// A failed connection or query returns false before any file is touched. An open
				// reader with no paid rows still returns true and leaves an empty file.
				if (DataAccess.OpenConnection(ref cn, Options.DBPath, DBType.Operator, ""))
				{
					if (DataAccess.OpenReader(cn, ref r, bacsSql, false))
					{
						using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
						using (StreamWriter writer = new StreamWriter(stream))
						{
							while (r.Read())
							{
								builder.Clear();
								if (controller.EmployeePaid(r))
								{
									strCompanySortcode = DataAccess.ReadDBString(r["SortCode"]);
									strCAccountNo = DataAccess.ReadDBString(r["Accountno"]);
									strCompanySortcode = strCompanySortcode.PadRight(8, ' ');
									// Removes separators by position. "12-34-56" is padded to 8,
									// and characters 0-1, 3-4 and 6-7 are kept, giving "123456". A
									// shorter value gets spaces in the missing places.
									strCompanySortcode = strCompanySortcode.Substring(0, 2) + strCompanySortcode.Substring(3, 2) + strCompanySortcode.Substring(6, 2);
									strCompanySortCodeTo = controller.GetLeft(DataAccess.ReadDBString(r["CSortCode"]).PadRight(8, ' '), 8);
									strCompanySortCodeTo = strCompanySortCodeTo.Substring(0, 2) + strCompanySortCodeTo.Substring(3, 2) + strCompanySortCodeTo.Substring(6, 2);
									// Both account numbers are zero-filled on the left to 8
									// characters, so "1234" becomes "00001234".
									strCAccountNo = controller.GetRight(strCAccountNo.PadLeft(8, '0'), 8);
									strAccountNo = controller.GetRight(DataAccess.ReadDBString(r["CAccountNo"]).PadLeft(8, '0'), 8);
									strAccountType = controller.GetLeft(DataAccess.ReadDBString(r["AccountName"]).PadRight(18, ' '), 18);
									strCompanyName = controller.GetLeft(DataAccess.ReadDBString(r["CompanyName"]).PadRight(18, ' '), 18);
									strBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["BACSRef"]).PadRight(18, ' '), 18);
									strCBankRef = controller.GetLeft(DataAccess.ReadDBString(r["CBacsRef"]).PadRight(18, ' '), 18);

									// BankNo 1 takes ActualPayTP; any other value takes
									// CalculatedValue with its sign flipped. The amount is turned
									// into whole hundredths by multiplying by 100 and truncating.
									// For example, 1234.567 gives 123456, padded to "00000123456",
									// and a CalculatedValue of -50.25 gives "00000005025".
									if (DataAccess.ReadDBInteger(r["BankNo"]) == 1)
									{
										strReference = controller.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["ActualPayTP"]) * 100)).PadLeft(11, '0'), 11);
									}
									else
									{
										strReference = controller.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["CalculatedValue"]) * -100)).PadLeft(11, '0'), 11);
									}

									// create file information
									builder.Append(strCompanySortcode);
									builder.Append(strCAccountNo);
									// A fixed three-character literal sits between strCAccountNo
									// and strCompanySortCodeTo.
									builder.Append("099");
									builder.Append(strCompanySortCodeTo);
									builder.Append(strAccountNo);
									builder.Append(new String(' ', 4));
									builder.Append(strReference);
									builder.Append(strCompanyName);
									// The reference falls back from BACSRef to CBacsRef and then
									// to 18 spaces, so the field keeps a constant width.
									if (strBacsRef.Trim() != "") { builder.Append(strBacsRef); }
									else if (strCBankRef.Trim() != "") { builder.Append(strCBankRef); }
									else { builder.Append(new String(' ', 18)); }
									builder.Append(strAccountType);
									// When every value fits its width, the fields
									// 6+8+3+6+8+4+11+18+18+18 make a 100-character line.
									writer.WriteLine(builder.ToString());
								}
								stream.Flush();
							}
						}
						return true;
					}
					return false;
				}
                return false;
			}
			catch (Exception ex)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
				throw;
			}
			finally
			{
				DataAccess.CloseReader(ref r);
				DataAccess.CloseConnection(ref cn);
				// This runs on success, on a false return and on an exception alike, so progress
				// is always reported as 110 after the reader and connection are closed.
				base.ReportPercentageCompleted(110);
				controller = null;
			}
		}
		#endregion

	}

}
