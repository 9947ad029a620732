/*
 * Builds the SQL for a tax-year reference report covering tax, NI, pension thresholds, tax bands
 * and minimum wage data for Options.TaxYear, and passes the year to the report as its one
 * parameter. SqlStatements picks which datasets to run, and each SQL property picks its query
 * shape from the year. From 2018 the per-frequency NIBands2018Report and NILetters2018Report
 * tables are read. For 2015 to 2017 the NI thresholds come as columns of NIBands, and for 2014 and
 * earlier no NI band columns are selected. The tax band datasets share SqlWhereTaxBands, which
 * pins them to the highest TaxVersionNo for the year, as SqlWhere does for TaxData. No state is
 * kept beyond Options, so each property rebuilds its SQL on every read.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Companies
{
    /// <summary>
    /// Lists the tax, NI, pension threshold, tax band and minimum wage data held for the selected tax year.
    /// </summary>
    public class PensionTaxNI : AbstractCompany
    {
        public PensionTaxNI(ReportEngine.Common.Utilities.ReportPrerequisites preRequisites, ReportEngine.Common.Utilities.ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "PensionTaxNI"; }
        }

        public override int ReportId
        {
            get { return 826; }
        }
        
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> statements = new List<SQLStatement>();

                // Years before 2018 pass an extra true argument to SQLStatement, and
                // ObvezoTaxDataSQL switches layout at the same boundary (TaxYear > 2017). So for
                // 2017 the flag goes with the pre-2018 query, and for 2018 it goes with the new
                // one absent.
                if (Options.TaxYear < 2018)
                {
                    statements.Add(new SQLStatement(DBType.SqlServer, "TaxDataSet", this.ObvezoTaxDataSQL, true));
                }
                else
                {
                    statements.Add(new SQLStatement(DBType.SqlServer, "TaxDataSet", this.ObvezoTaxDataSQL));
                }

                statements.Add(new SQLStatement(DBType.SqlServer, "NILettersDataSet", this.NILettersSQL));
                // The minimum wage and tax band datasets start at 2017, one year before the NI
                // layout changes. A 2017 report therefore combines the older TaxData query with
                // these five datasets, while years before 2017 return only TaxDataSet and
                // NILettersDataSet.
                if (Options.TaxYear >= 2017)
                {
                    statements.Add(new SQLStatement(DBType.SqlServer, "MinWageDataSet", this.MinWageRatesSQL));
                    statements.Add(new SQLStatement(DBType.SqlServer, "UKTaxBandsDataSet", UKTaxbandsSQL));
                    statements.Add(new SQLStatement(DBType.SqlServer, "ScottishTaxBandsDataSet", ScottishTaxbandsSQL));
                    statements.Add(new SQLStatement(DBType.SqlServer, "WelshTaxBandsDataSet", WelshTaxbandsSQL));
                    statements.Add(new SQLStatement(DBType.SqlServer, "NMWBandsDataSet", MinWageBandsSQL));
                }
                return statements;
            }
        }

        /// <summary>
        /// Sets a single TaxYear parameter holding the year as text, e.g. "2019".
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            Microsoft.Reporting.WinForms.ReportParameter taxYear = new Microsoft.Reporting.WinForms.ReportParameter("TaxYear", Options.TaxYear.ToString());
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { taxYear });
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Restricts TaxData to the selected year and the highest TaxVersionNo stored for
                // it, so a year with versions 1, 2 and 3 yields only version-3 rows. If a year has
                // no TaxData rows, the subquery gives NULL and nothing matches.
                sb.Append(" TaxData.TaxYear = " + Options.TaxYear + " ");
                sb.Append(" AND TaxData.TaxVersionNo = (Select Max(TaxData.TaxVersionNo) From TaxData WHERE TaxData.TaxYear = " + Options.TaxYear + ") ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns an empty string, so this class adds no sort clause; any ordering comes from
        /// ORDER BY text inside the individual queries.
        /// </summary>
        public override string GetSortOrder()
        {
            return "";
        }

        /// <summary>
        /// Selects one year's tax, NI threshold and pension threshold figures in one of three
        /// layouts chosen by Options.TaxYear: 2018 onwards, 2015 to 2017, or 2014 and earlier.
        /// </summary>
        public virtual string ObvezoTaxDataSQL
        {
            get
            {
                string strAux;
                if (Options.TaxYear > 2017)
                {
                    // NIBands2018Report holds one row per frequency, so it is joined seven times
                    // under different aliases, and the WHERE fixes each alias to one Frequency
                    // value. This turns those rows into one row with columns suffixed _Weekly,
                    // _2Weekly, _4Weekly, _Monthly and _Annual, plus the director PT columns.
                    // Because every join is INNER, a version missing any one of the seven
                    // frequencies returns no row at all.
                    strAux = "SELECT TaxData.TaxYear, TaxData.CorrectAt, TaxData.TaxRates, TaxData.TaxBands, TaxData.StudentLoanRate, TaxData.StudentLoanLimit " +
                        ",TaxData.TaxEmergency, TaxData.TaxGPointer, TaxData.TaxKMax, TaxData.SSPLowLimit, TaxData.SSPAmount, TaxData.NICompSPPNorm, TaxData.NICompSMPSmall " + //10
                        ",TaxData.TaxVersionNo, TaxData.TaxBandsS, TaxData.TaxRatesS, TaxData.NICompSMPNorm, TaxData.StudentLoanRate2, TaxData.StudentLoanLimit2 " +
                        ",TaxData.MaxEmploymentAllowance, TaxData.ApprenticeshipLevyAllowance, TaxData.ApprenticeshipLevyRate, Taxdata.PostgraduateLoanRate,Taxdata.PostgraduateLoanLimit " +
                        ",NIBW.LEL AS [LEL_Weekly], NIBW.PT AS [PT_Weekly], NIBW.ST AS [ST_Weekly], NIBW.UEL AS [UEL_Weekly], NIBW.UST AS [UST_Weekly], NIBW.AUST AS [AUST_Weekly] " +
                        ",NIB2.LEL AS [LEL_2Weekly], NIB2.PT AS [PT_2Weekly], NIB2.ST AS [ST_2Weekly], NIB2.UEL AS [UEL_2Weekly], NIB2.UST AS [UST_2Weekly], NIB2.AUST AS [AUST_2Weekly] " +
                        ",NIB4.LEL AS [LEL_4Weekly], NIB4.PT AS [PT_4Weekly], NIB4.ST AS [ST_4Weekly], NIB4.UEL AS [UEL_4Weekly], NIB4.UST AS [UST_4Weekly], NIB4.AUST AS [AUST_4Weekly] " +
                        ",NIBM.LEL AS [LEL_Monthly], NIBM.PT AS [PT_Monthly], NIBM.ST AS [ST_Monthly], NIBM.UEL AS [UEL_Monthly], NIBM.UST AS [UST_Monthly], NIBM.AUST AS [AUST_Monthly] " +
                        ",NIBA.LEL AS [LEL_Annual], NIBA.PT AS [PT_Annual], NIBA.ST AS [ST_Annual], NIBA.UEL AS [UEL_Annual], NIBA.UST AS [UST_Annual], NIBA.AUST AS [AUST_Annual] " +
                        ",PensionData.[QELT-A] AS QELTA " +
                        ",PensionData.[QELT-W] AS QELTW" +
                        ",PensionData.[QELT-M] AS QELTM" +
                        ",PensionData.[QELT-2] AS QELT2 " +
                        ",PensionData.[QELT-4] AS QELT4" +
                        ",PensionData.[QELT-Q] AS QELTQ" +
                        ",PensionData.[QEUT-A] AS QEUTA " +
                        ",PensionData.[QEUT-W] AS QEUTW" +
                        ",PensionData.[QEUT-M] AS QEUTM" +
                        ",PensionData.[QEUT-2] AS QEUT2" +
                        ",PensionData.[QEUT-4] AS QEUT4 " +
                        ",PensionData.[QEUT-Q] AS QEUTQ" +
                        ",PensionData.[ETAE-A] AS ETAEA" +
                        ",PensionData.[ETAE-W] AS ETAEW " +
                        ",PensionData.[ETAE-M] AS ETAEM " +
                        ",PensionData.[ETAE-2] AS ETAE2" +
                        ",PensionData.[ETAE-4] AS ETAE4" +
                        ",PensionData.[ETAE-Q] AS ETAEQ" +
                        ",TaxData.SMPAmount " +
                        ",TaxData.TerminationThreshold, TaxData.SportingTestimonialThreshold, TaxData.StudentLoanRate4, TaxData.StudentLoanLimit4 " +
                        ", NIBW.FUST AS FUST_Weekly, NIB2.FUST AS FUST_2Weekly, NIB4.FUST AS FUST_4Weekly, NIBM.FUST AS FUST_Monthly, NIBA.FUST AS FUST_Annual " +
                        ", NIBDW.PT AS PT_DirWeekly, NIBDA.PT AS PT_DirAnnual " +
                        "FROM (((((((TaxData TaxData INNER JOIN PensionData PensionData ON (TaxData.PensionVersion = PensionData.PensionVersion)) " +
                        "INNER JOIN NIBands2018Report NIBW ON (TaxData.TaxYear = NIBW.TaxYear) AND (TaxData.TaxVersionNo = NIBW.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIB2 ON (TaxData.TaxYear = NIB2.TaxYear) AND (TaxData.TaxVersionNo = NIB2.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIB4 ON (TaxData.TaxYear = NIB4.TaxYear) AND (TaxData.TaxVersionNo = NIB4.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIBM ON (TaxData.TaxYear = NIBM.TaxYear) AND (TaxData.TaxVersionNo = NIBM.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIBA ON (TaxData.TaxYear = NIBA.TaxYear) AND (TaxData.TaxVersionNo = NIBA.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIBDW ON (TaxData.TaxYear = NIBDW.TaxYear) AND (TaxData.TaxVersionNo = NIBDW.TaxVersion)) " +
                        "INNER JOIN NIBands2018Report NIBDA ON (TaxData.TaxYear = NIBDA.TaxYear) AND (TaxData.TaxVersionNo = NIBDA.TaxVersion) " +
                        "WHERE (NIBW.Frequency = 'Weekly' AND NIB2.Frequency = '2 Weekly' AND NIB4.Frequency = '4 Weekly' AND NIBM.Frequency = 'Monthly' AND NIBA.Frequency = 'Annual' AND NIBDW.Frequency = 'Dir Weekly' AND NIBDA.Frequency = 'Dir Annual' )";
                }
                else
                {
                    // Before 2018, TaxData itself carries NI rates and annual thresholds, so this
                    // column list serves both older layouts and only the FROM part differs below.
                    // As in the 2018 query, the hyphenated PensionData columns are bracketed and
                    // aliased without the hyphen, e.g. [QELT-A] as QELTA.
                    strAux = " SELECT TaxData.TaxYear,TaxData.CorrectAt,TaxData.TaxRates " +
                                 ",TaxData.TaxBands,TaxData.StudentLoanRate " +
                                 ",TaxData.StudentLoanLimit " +  //5
                                 " ,TaxData.TaxEmergency,TaxData.TaxGPointer,TaxData.TaxKMax,TaxData.SSPLowLimit,TaxData.SSPAmount,TaxData.NICompSPPNorm " + //11
                                 " ,TaxData.NICompSMPSmall" +
                                 ",PensionData.[QELT-A] AS QELTA " +
                                 ",PensionData.[QELT-W] AS QELTW" +
                                 ",PensionData.[QELT-M] AS QELTM " +
                                 " ,PensionData.[QELT-2] AS QELT2" +
                                 ",PensionData.[QELT-4] AS QELT4" +
                                 ",PensionData.[QELT-Q] AS QELTQ" +
                                 ",PensionData.[QEUT-A] AS QEUTA " +
                                 " ,PensionData.[QEUT-W] AS QEUTW" +
                                 ",PensionData.[QEUT-M] AS QEUTM" +
                                 ",PensionData.[QEUT-2] AS QEUT2" +
                                 ",PensionData.[QEUT-4] AS QEUT4 " +
                                 " ,PensionData.[QEUT-Q] AS QEUTQ" +
                                 ",PensionData.[ETAE-A] AS ETAEA" +
                                 ",PensionData.[ETAE-W] AS ETAEW " +
                                 ",PensionData.[ETAE-M] AS ETAEM " +
                                 " ,PensionData.[ETAE-2] AS ETAE2" +
                                 ",PensionData.[ETAE-4] AS ETAE4" +
                                 ",PensionData.[ETAE-Q] AS ETAEQ" +
                                 ",TaxData.SMPAmount " +  // 25
                                 " ,TaxData.TaxVersionNo,TaxData.NIBandsWeekly,TaxData.NIBandsMonthly,TaxData.NIStdRateEmployee" +
                                 ", TaxData.NIStdRateEmployer " + //30
                                 " ,TaxData.TaxBandsS, TaxData.TaxRatesS,TaxData.NIReducedRateEmployee, TaxData.NIOutRateEmployee" +
                                 ", TaxData.NIOutRateEmployer " +
                                 " ,TaxData.NICompRateEmployee, TaxData.NICompRateEmployer, TaxData.NICompSMPNorm" + //38
                                 ", TaxData.StudentLoanRate2 " +
                                 ",TaxData.StudentLoanLimit2 " + //39
                                 " ,TaxData.AnnualNIUEL, TaxData.AnnualNIST, TaxData.AnnualNIPT, TaxData.MaxEmploymentAllowance, TaxData.ApprenticeshipLevyAllowance, TaxData.ApprenticeshipLevyRate ";
                    // From 2015, NIBands supplies the per-period thresholds as columns of one row,
                    // joined on tax year and version. For 2014 and earlier, no NIBands columns are
                    // selected and the query left-joins AOEData on its version number instead, so
                    // TaxData rows without AOEData still return. For example, 2015 takes this
                    // branch and 2014 the other.
                    if (Options.TaxYear > 2014)
                    {
                        strAux += ",NIBands.LELWeekly,NIBands.STWeekly,NIBands.PTWeekly,NIBands.UAPWeekly,NIBands.UELWeekly,NIBands.LELMonthly " +
                        " ,NIBands.STMonthly,NIBands.PTMonthly,NIBands.UAPMonthly,NIBands.UELMonthly,NIBands.LELAnnual,NIBands.STAnnual " +
                        " ,NIBands.PTAnnual,NIBands.UAPAnnual,NIBands.UELAnnual,NIBands.USTWeekly,NIBands.USTAnnual,NIBands.USTMonthly " +
                        " ,NIBands.AUSTWeekly, NIBands.AUSTMonthly, NIBands.AUSTAnnual " +
                        " FROM (TaxData TaxData INNER JOIN PensionData PensionData ON TaxData.PensionVersion = PensionData.PensionVersion) " +
                        " INNER JOIN NIBands NIBands ON (TaxData.TaxYear = NIBands.TaxYear) " +
                        " AND (TaxData.TaxVersionNo = NIBands.TaxVersion) ";
                    }
                    else
                    {
                        strAux += " FROM (TaxData INNER JOIN PensionData ON TaxData.PensionVersion = " +
                        " PensionData.PensionVersion) LEFT JOIN AOEData ON TaxData.AOEVersion " +
                        "= AOEData.AOEVersionNo";
                    }
                }

                return strAux;
            }
        }

        public virtual string NILettersSQL
        {
            get
            {
                // From 2018, each NI letter has separate employee and employer rows, told apart by
                // NIRate ending in 'ee' or 'er'. The self-join pairs rows whose first six NIRate
                // characters agree, giving one row per letter with both sides' standard and
                // director rates. Description is NIRate minus its last 11 characters, so NIRate
                // must be at least 11 characters long.
                if (Options.TaxYear > 2017)
                {
                    return "SELECT NILEE.TaxYear, NILEE.TaxVersion, LEFT(NILEE.NIRate, LEN(NILEE.NIRate)-11) as [Description]" +
                           ", NILEE.Rate2 AS [Threshold_EES], NILEE.Rate3 AS [UEL_EES], NILEE.Rate4 AS [Above_UEL_EES], NILER.Rate2 AS [Threshold_ERS], NILER.Rate3 AS [UEL_ERS], NILER.Rate4 AS [Above_UEL_ERS]" +
                           ", NILEE.DirRate2 AS [DirThreshold_EES], NILEE.DirRate3 AS [DirUEL_EES], NILEE.DirRate4 AS [DirAbove_UEL_EES]" +
                           ", NILER.DirRate2 AS [DirThreshold_ERS], NILER.DirRate3 AS [DirUEL_ERS], NILER.DirRate4 AS [DirAbove_UEL_ERS] " +
                           "FROM NILetters2018Report NILEE, NILetters2018Report NILER " +
                           "WHERE (Right(NILEE.NIRate, 2) = 'ee') AND (Right(NILER.NIRate, 2) = 'er') and (Left(NILEE.NIRate, 6) = left(NILER.NIRate,6))" +
                           "ORDER BY NILEE.NIRate";
                }
                else
                {
                    // Older years keep both employee and employer rates on one row, filtered here
                    // to standard-rate rows of the selected year.
                    return " SELECT EesLELtoPT " +
                              " ,EesPTtoUAP " +
                              " ,EesUAPtoUEL " +  //5
                              " ,EesAboveUEL " +
                              " ,ErsAboveUEL " +
                              " ,ErsLELtoST " +
                              " ,ErsSTtoUAP " +
                              " ,ErsUAPtoUEL " + //10
                              " ,StandardRate " +
                              " ,Description " +
                              " ,TaxYear " +  //13
                              " ,EesPTtoUEL " +
                              " ,ErsSTtoUEL " +
                              " FROM NILetters " +
                              " WHERE StandardRate = True AND TaxYear = " + Options.TaxYear;
                }
            }
        }

        protected virtual string MinWageRatesSQL
        {
            get
            {
                // The first part uses TOP 1 with a descending date to take the latest rate set
                // effective on or after the start-of-year date literal built from the tax year and
                // before now. UNION then adds every rate set dated from now onward and drops
                // duplicate rows. For example, two sets already in force since the year began plus
                // one future set return the newer of the two and the future one. If nothing has
                // taken effect since that date, only future rates return.
                return "SELECT TOP 1 ID, EffectiveDate, Under18National, Under18User, EighteenTo20National, EighteenTo20User, TwentyOneTo24National, TwentyOneTo24User, TwentyFiveAndOverNational, TwentyFiveAndOverUser, ApprenticeNational, ApprenticeUser FROM NMWAndNLWRates WHERE EffectiveDate >= #4/1/" + Options.TaxYear + "# AND  EffectiveDate < Now() ORDER BY EffectiveDate DESC UNION " +
                        "SELECT ID, EffectiveDate, Under18National, Under18User, EighteenTo20National, EighteenTo20User, TwentyOneTo24National, TwentyOneTo24User, TwentyFiveAndOverNational, TwentyFiveAndOverUser, ApprenticeNational, ApprenticeUser FROM NMWAndNLWRates WHERE EffectiveDate >= Now() ORDER BY EffectiveDate ";
            }
        }
        
        protected virtual string MinWageBandsSQL
        {
            get
            {
                // Reads every NMW band row, oldest first, with no tax year filter.
                return "SELECT EffectiveDate, Text1, Value1, Text2, Value2, Text3, Value3, Text4, Value4, Text5, Value5 FROM NMWBandsReport ORDER BY EffectiveDate";
            }
        }

        protected string UKTaxbandsSQL
        {
            get
            {
                // Keeps UK band rows for the selected year and latest version only where both band
                // and rate are present and above zero, so an unused band slot stored as NULL or 0
                // is left out. The Scottish and Welsh queries below apply the same rule to their
                // own columns.
                return "SELECT TaxBands.TaxYear, TaxBands.TaxVersionNo, TaxBands.UKTaxBand, TaxBands.UKTaxRate, TaxBands.GPointerLevel " +
                    " FROM TaxBands " +
                    " WHERE " + SqlWhereTaxBands +
                    " AND " +
                    " (TaxBands.UKTaxBand>0 and TaxBands.UKtaxBand is not null)" +
                    " AND (TaxBands.UKTaxRate Is Not Null And TaxBands.UKTaxRate>0) ";
            }
        }

        protected string ScottishTaxbandsSQL
        {
            get
            {
                return "SELECT TaxBands.TaxYear, TaxBands.TaxVersionNo, TaxBands.ScottishTaxBand, TaxBands.ScottishTaxRate, TaxBands.GPointerLevel " +
                    " FROM TaxBands " +
                    " WHERE " + SqlWhereTaxBands +
                    " AND " +
                    " (TaxBands.ScottishTaxBand>0 and TaxBands.ScottishTaxBand is not null)" +
                    " AND (TaxBands.ScottishTaxRate Is Not Null And TaxBands.ScottishTaxRate>0) ";
            }
        }

        protected string WelshTaxbandsSQL
        {
            get
            {
                return "SELECT TaxBands.TaxYear, TaxBands.TaxVersionNo, TaxBands.WelshTaxBand, TaxBands.WelshTaxRate, TaxBands.GPointerLevel " +
                    " FROM TaxBands " +
                    " WHERE " + SqlWhereTaxBands +
                    " AND " +
                    " (TaxBands.WelshTaxBand>0 and TaxBands.WelshTaxBand is not null)" +
                    " AND (TaxBands.WelshTaxRate Is Not Null And TaxBands.WelshTaxRate>0) ";
            }
        }

        public override bool PopulateCompanyData
        {
            get { return false; }
        }

        /// <summary>
        /// Shared by the three band queries: it selects the year and the highest TaxVersionNo for
        /// that year in TaxBands, chosen separately from the TaxData version used by SqlWhere.
        /// </summary>
        public virtual string SqlWhereTaxBands
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" (TaxBands.TaxYear = " + Options.TaxYear + ") ");
                sb.Append(" AND TaxBands.TaxVersionNo = (Select Max(TaxBands.TaxVersionNo) From TaxBands WHERE TaxBands.TaxYear = " + Options.TaxYear + ") ");
                return sb.ToString();
            }
        }
    }
}
