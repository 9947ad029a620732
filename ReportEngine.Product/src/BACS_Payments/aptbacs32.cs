/*
 * Writes a BACS export file that wraps one detail line per paid employee between header and
 * trailer records. CreateBACSExport reads BACSExportSQLWithOrder and counts accepted rows in
 * iBACSLineCount. On the first accepted row it writes two header lines built from that row's
 * company fields, today's date, the bank date and Options.SubmissionNo. Every accepted row then
 * writes a detail line and adds its amount to lTotalPayment. After the loop, two trailer lines
 * carry that total and the count, so the trailers depend on every detail line having been
 * processed.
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
	/// BACS Export
	/// </summary>
	public class aptbacs32 : AbstractBACSSchedule
	{
		#region Constructors

		public aptbacs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }

		public aptbacs32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		/// <summary>
		/// IReport ReportID
		/// </summary>
		public override int ReportId
		{
			get { return 322; }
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
			string strCompanySortCodeTo = "";
			string strCAccountNo = "";
			string strAccountNo = "";
			string strAccountType = "";
			string strReference = "";
			string strCompanyName = "";
			string strBacsRef = "";
			// Counts the detail lines written. The value 1 marks the row whose company fields feed
			// the header.
			int iBACSLineCount = 0;
			// Running total of the 11-digit amounts, in hundredths, used only by the two trailer
			// lines.
			long lTotalPayment = 0;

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
									iBACSLineCount++;
									// The header comes from the first paid row. If no row is paid,
									// no header is written, yet the trailers below still appear
									// with a zero total and a zero count.
									if (iBACSLineCount == 1)
									{
										//create beginning header information
										builder.Clear();
										builder.Append("0");
										// CBacsNo and CAccountNo get spaces appended before
										// GetLeft takes 6 or 8 characters, so short values are
										// filled on the right with spaces, unlike the zero-filled
										// detail accounts.
										strCAccountNo = controller.GetLeft(DataAccess.ReadDBString(r["CBacsNo"]) + controller.AddSpaces(6), 6);
										builder.Append(strCAccountNo);
										// The first date is taken from the machine clock at run
										// time and the second from Options.BankDate, both
										// formatted as yyMMdd.
										builder.Append(DateTime.Today.ToString("yyMMdd"));
										builder.Append(Options.BankDate.ToString("yyMMdd"));
										strCompanySortCodeTo = controller.GetLeft(DataAccess.ReadDBString(r["CSortCode"]).PadRight(8, ' '), 8);
										strCompanySortCodeTo = strCompanySortCodeTo.Substring(0, 2) + strCompanySortCodeTo.Substring(3, 2) + strCompanySortCodeTo.Substring(6, 2);
										builder.Append(strCompanySortCodeTo);
										strAccountNo = controller.GetLeft(DataAccess.ReadDBString(r["CAccountNo"]) + controller.AddSpaces(8), 8);
										builder.Append(strAccountNo);
										builder.Append("0");
										strCompanyName = controller.GetLeft(DataAccess.ReadDBString(r["CompanyName"]).PadRight(18, ' '), 18);
										builder.Append(strCompanyName);
										// The submission number is written as three digits, so 5
										// becomes "005".
										builder.Append(Options.SubmissionNo.ToString("000"));
										builder.Append("S");
										writer.WriteLine(builder.ToString());
										builder.Clear();
										// The second header line is the literal "199" followed by
										// the bank date.
										builder.Append("199");
										builder.Append(Options.BankDate.ToString("yyMMdd"));
										writer.WriteLine(builder.ToString());

									}

									strCompanySortcode = DataAccess.ReadDBString(r["SortCode"]);
									strCAccountNo = DataAccess.ReadDBString(r["Accountno"]);
									strCompanySortcode = strCompanySortcode.PadRight(8, ' ');
									strCompanySortcode = strCompanySortcode.Substring(0, 2) + strCompanySortcode.Substring(3, 2) + strCompanySortcode.Substring(6, 2);
									strCAccountNo = controller.GetRight(strCAccountNo.PadLeft(8, '0'), 8);
									strAccountType = controller.GetLeft(DataAccess.ReadDBString(r["AccountName"]).PadRight(18, ' '), 18);
									strBacsRef = controller.GetLeft(DataAccess.ReadDBString(r["BACSRef"]).PadRight(18, ' '), 18);

									// BankNo 1 uses ActualPayTP; any other value uses
									// CalculatedValue negated. Either way the amount is multiplied
									// by 100, truncated and zero-padded to 11, so 12.345 becomes
									// "00000001234".
									if (DataAccess.ReadDBInteger(r["BankNo"]) == 1)
									{
										strReference = controller.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["ActualPayTP"]) * 100)).PadLeft(11, '0'), 11);
                                        
                                    }
									else
									{
										strReference = controller.GetRight(Convert.ToString(Math.Truncate(DataAccess.ReadDBDecimal(r["CalculatedValue"]) * -100)).PadLeft(11, '0'), 11);
									}

									// create file information
									builder.Clear();
									builder.Append("2");
									builder.Append(strCompanySortcode);
									builder.Append(strCAccountNo);
									builder.Append("0");
									builder.Append(strAccountType);
									builder.Append(strReference);
									if (strBacsRef.Trim() != "") { builder.Append(strBacsRef); }
									else { builder.Append(new String(' ', 18)); }
									writer.WriteLine(builder.ToString());

                                    // The padded amount is parsed back to a number, so
                                    // "00000001234" adds 1234 to the total.
                                    lTotalPayment += Convert.ToInt32(strReference);
								}
								stream.Flush();
							}

							builder.Clear();
							builder.Append("317");
							// The contra line pads the total to 11 digits, so 1234 becomes
							// "00000001234".
							builder.Append(controller.GetRight(Convert.ToString(lTotalPayment).PadLeft(11, '0'), 11));
							builder.Append("CONTRA VALUE");
							writer.WriteLine(builder.ToString());
							builder.Clear();
							builder.Append("9");
							// The final line repeats the total twice at 13 digits, then a fixed
							// "0000001", then the detail count at 7 digits; three detail lines
							// give "0000003".
							builder.Append(controller.GetRight(Convert.ToString(lTotalPayment).PadLeft(13, '0'), 13));
							builder.Append(controller.GetRight(Convert.ToString(lTotalPayment).PadLeft(13, '0'), 13));
							builder.Append("0000001");
							builder.Append(iBACSLineCount.ToString("0000000"));
							writer.WriteLine(builder.ToString());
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
				// This runs on every exit path, after the reader and connection are closed, so
				// progress reaches 110 even when the export fails.
				base.ReportPercentageCompleted(110);
                controller = null;
			}
		}
		#endregion

	}
}
