/*
 * Writes an Aztec BACS export as space-separated text, one line per paid employee. Amounts appear
 * with a decimal point rather than as whole hundredths. Unlike the other exporters here, it calls
 * EmployeePaid with a second argument and keeps the sort code's separators. Like them, it opens
 * the connection, runs the ordered query, creates the file only after the reader opens, and closes
 * everything in finally.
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
	/// BACS Export Specific to Aztec
	/// </summary>
	public class aztech : AbstractBACSSchedule
	{
		#region Constructors

		public aztech(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }

		public aztech(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		/// <summary>
		/// IReport ReportID
		/// </summary>
		public override int ReportId
		{
			get { return 324; }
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
			string fileName = controller.GetBACSLocation(Options.ApplicationPath, Options.CompanyID, Options.ReportPackBACSOutputLocation) + ExportFileName.ToUpper();

			string strCompanySortcode = "";
			string strCAccountNo = "";
			string strAccountType = "";

			string strReference = "";
			string strBacsRef = "";
			string strCBacsRef = "";

			try
			{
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
								// The extra false argument goes to EmployeePaid, whose handling of
								// it is in ExportController.
								if (controller.EmployeePaid(r, false))
								{
									strCompanySortcode = DataAccess.ReadDBString(r["SortCode"]);
									strCAccountNo = DataAccess.ReadDBString(r["Accountno"]);
									// The sort code is only right-padded to at least 8 characters,
									// so "12-34-56" is written unchanged with its dashes.
									strCompanySortcode = strCompanySortcode.PadRight(8, ' ');
									// Account numbers are zero-padded on the left here: "1234"
									// becomes "00001234".
									strCAccountNo = controller.GetLeft(strCAccountNo.PadLeft(8, '0'), 8);
									// The account name, BACSRef and CBacsRef are each space-padded
									// to 18 characters.
									strAccountType = controller.GetLeft(DataAccess.ReadDBString(r["AccountName"]).PadRight(18, ' '), 18);
									strBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["BACSRef"]).PadRight(18, ' '), 18);
									strCBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["CBacsRef"]).PadRight(18, ' '), 18);

									// The amount keeps two decimals and is space-padded on the
									// left to 11. So 1234.5 becomes "    1234.50", and for any
									// BankNo other than 1 a CalculatedValue of -20 becomes "
									// 20.00".
									if (DataAccess.ReadDBInteger(r["BankNo"]) == 1)
									{
										strReference = controller.GetRight(DataAccess.ReadDBDecimal(r["ActualPayTP"]).ToString("0.00").PadLeft(11, ' '), 11);
									}
									else
									{
										strReference = controller.GetRight((DataAccess.ReadDBDecimal(r["CalculatedValue"]) * -1).ToString("0.00").PadLeft(11, ' '), 11);
									}

									builder.Clear();
									builder.Append(strCompanySortcode + " ");
									builder.Append(strCAccountNo + " ");
									builder.Append(strAccountType + " ");
									builder.Append(strReference + " ");
									// CBacsRef is used whenever BACSRef is blank, with no further
									// fallback, and no separator follows this last field.
									if (strBacsRef.Trim() != "") { builder.Append(strBacsRef); }
									else { builder.Append(strCBacsRef); }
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
				// Runs on every exit, so the reader and connection are closed and progress is
				// reported even when an exception is rethrown.
				base.ReportPercentageCompleted(110);
				controller = null;
			}
		}
		#endregion

	}
}
