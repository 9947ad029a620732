/*
 * Writes an Aztec BACS export as comma-separated lines, one for each employee accepted by
 * ExportController.EmployeePaid, with no header or trailer. Each line holds the sort code, account
 * number, account name, amount and reference, and ends with a fixed "99/". The file is created
 * only after the query has opened. Closing the reader and connection and reporting progress happen
 * in finally whatever the outcome.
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
	public class aztecbcs32 : AbstractBACSSchedule
	{
		#region Constructors

		public aztecbcs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }

		public aztecbcs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		/// <summary>
		/// IReport ReportID
		/// </summary>
		public override int ReportId
		{
			get { return 323; }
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
			string strAccountNo = "";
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
								if (controller.EmployeePaid(r))
								{
									strCompanySortcode = DataAccess.ReadDBString(r["SortCode"]);
									// The account number is zero-filled to 8 characters, and the
									// sort code keeps only characters 0-1, 3-4 and 6-7, so
									// "12-34-56" becomes "123456".
									strAccountNo = DataAccess.ReadDBString(r["Accountno"]);
									strCompanySortcode = strCompanySortcode.PadRight(8, ' ');
									strCompanySortcode = strCompanySortcode.Substring(0, 2) + strCompanySortcode.Substring(3, 2) + strCompanySortcode.Substring(6, 2);
									strAccountNo = controller.GetRight(strAccountNo.PadLeft(8, '0'), 8);
									// Commas in the account name become spaces so the name cannot
									// split into extra CSV fields. The name is then padded to 18,
									// so the field carries trailing spaces.
									strAccountType = controller.GetLeft(DataAccess.ReadDBString(r["AccountName"]).Replace(",", " ").PadRight(18, ' '), 18);
									strBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["BACSRef"]).PadRight(18, ' '), 18);
									strCBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["CBacsRef"]).PadRight(18, ' '), 18);

									// The amount is in hundredths with no padding. An ActualPayTP
									// of 12.34 gives "1234", and for any BankNo other than 1 a
									// CalculatedValue of -12.34 also gives "1234".
									if (DataAccess.ReadDBInteger(r["BankNo"]) == 1)
									{
										strReference = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["ActualPayTP"]) * 100));
                                        
									}
									else
									{
										strReference = Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["CalculatedValue"]) * -100));
									}

									builder.Clear();
									builder.Append(strCompanySortcode + ",");
									builder.Append(strAccountNo + ",");
									builder.Append(strAccountType + ",");
									builder.Append(strReference + ",");
									// When BACSRef is blank, CBacsRef is written even if it is
									// blank too, which gives 18 spaces between the commas.
									if (strBacsRef.Trim() != "") { builder.Append(strBacsRef + ","); }
									else { builder.Append(strCBacsRef + ","); }
									// Every line ends with this literal, right after the comma
									// that follows the reference. A sample line is
									// "123456,00001234," then the padded name, then "1234," then
									// the padded reference, then "99/".
									builder.Append("99/");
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
				// Runs after success, a false return or an exception, so progress is always
				// reported once cleanup is done.
				base.ReportPercentageCompleted(110);
				controller = null;
			}
		}
		#endregion

	}
}
