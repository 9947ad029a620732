/*
 * Base for company-level reports that are built and printed through the advanced report Engine.
 * PerformPreProcessing first runs the base checks. When PopulateCompanyData is true, it then has a
 * DatabaseAdmin build the factor and adjustment narratives and copy the nominal list and cost
 * nominals tables, reporting rising progress as it goes. PrepareAdvancedReport must run before
 * PrintAdvancedReport: it chooses the report file, loads margins, and creates the Engine from this
 * report's SqlWhere and sort order, and PrintAdvancedReport then prints through that Engine. The
 * many SQL properties are fixed query strings that subclasses can list as datasets; by default
 * only the company query is listed.
 */
namespace ReportEngine.Product.ReportClasses.Companies
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using ReportEngine.Common.Database;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.ReportClasses.AdvancedReports;
    using ReportEngine.Common.ReportClasses.Base;
    using ReportEngine.Common.Utilities;
    using ReportEngine.Product.Factories;
    using AdvancedReportEngine;

    #endregion

    /// <summary>
    /// The companies report class.
    /// </summary>
    public abstract class AbstractCompany : AbstractReport
    {
        #region Public Properties

        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // By default only the company rows are fetched, under the dataset name
                // CompanyDataSet. Subclasses such as AccountsListing replace this list with their
                // own datasets.
                return new List<SQLStatement> { new SQLStatement(DBType.DBASE, "CompanyDataSet", this.CompanySQL), };
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Type.
        /// </summary>
        public override ReportType Type
        {
            get
            {
                // Marks company reports as advanced; PrepareAdvancedReport in this class builds
                // them with the Engine.
                return ReportType.Advanced;
            }
        }

        /// <summary>
        /// Gets SqlWhere.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                // This empty filter is what PrepareAdvancedReport passes to the Engine, so company
                // datasets are not narrowed by a row filter unless a subclass overrides it.
                return string.Empty;
            }
        }

        #endregion

        #region Implementaion

        /// <summary>
        /// Gets SortOrder.
        /// </summary>
        /// <returns>
        /// Returns SortOrder.
        /// </returns>
        public override string GetSortOrder()
        {
            // Also passed to the Engine, as the sort order; the empty value adds no ordering here.
            return string.Empty;
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                // Returns the override text held by the base report. Concrete subclasses such as
                // AccountsListing and AllCompanies replace it with a fixed title.
                return this.ReportDescriptionOverride;
            }
        }

        #endregion

        #region Database SQL

        /// <summary>
        /// Gets a value indicating whether PopulateCompanyData.
        /// </summary>
        public virtual bool PopulateCompanyData
        {
            get
            {
                // Controls whether PerformPreProcessing builds the narrative tables and copies the
                // nominal tables. A subclass returning false skips those four steps but keeps the
                // base check, the progress updates and the true or false result.
                return true;
            }
        }

        /// <summary>
        /// Gets CompanySQL.
        /// </summary>
        public virtual string CompanySQL
        {
            get
            {
                // Reads the listed columns from every Company row, since there is no WHERE clause.
                // CMSRef comes back under the alias CMSEmpRef, so any consumer must use that name.
                string companySql = "SELECT CompanyNo, Name, Address1, Address2, Address3, Address4, Address5, " +
                                    "PreferencesString, TaxDistrictName, TaxAccountNumber, CurrentTaxYear, " +
                                    "TaxDistrictNo, TaxEmployerRef,NoEmployees, DSSECONCode, IROSTitle, " +
                                    "IROSSurname, IROSForename, IROSEMail, IROSTelephone, IROSID, IROSSender, " +
                                    "IROSRole, IROSInBound, IROSUseDefaults, CMSRef as CMSEmpRef, AnnualScheme, NoEmployeesCurrent, " +
                                    "FileLocation, ReportOptionsString, DSSFloppyDrive, DSSPermit, PartPayMethod, PartPayDayStart, PartPayPeriod, ReEnrolmentDate, NestEmpRefNum, CeasedTrading FROM Company";


                return companySql;

            }
        }

        /// <summary>
        /// Gets CompanyAdjustmentsSQL.
        /// </summary>
        public virtual string CompanyAdjustmentsSQL
        {
            get
            {
                // Returns every adjustment definition in CompanyAdjustments, with no filter or
                // ordering. Each row includes its category, calculation basis, payslip visibility
                // and the HiLimit and LoLimit range columns.
                string companyAdjustmentsSql = " SELECT AdjustmentNo, Description, Category, Type, DefaultValue, CalculationBasis,  " +
                                              " ReportGroup, ClearDown, RangeSetting, HideFromPayslip, Pension, BenefitInKind, CSA, CSA60PEP, HiLimit, LoLimit " +
                                              " FROM CompanyAdjustments ";

                return companyAdjustmentsSql;
            }
        }

        /// <summary>
        /// Gets RTIEYUValuesSQL.
        /// </summary>
        public virtual string RTIEYUValuesSQL
        {
            get
            {
                // Pulls all rows of EYUReportData unfiltered. Columns come in parallel groups
                // prefixed YTD, NEW and EYU. The NI letter, NI band, employer and employee NI
                // columns repeat with the suffixes 2, 3 and 4.
                string rtieyuSql = " SELECT EmployeeCode, EmployeeName, YTDTaxCode, YTDTaxableGross, YTDStudentLoan, YTDTaxPaid, YTDSSP, YTDSMP, YTDOSPP, YTDSAP, YTDASPP, YTDNILetter, " +
                                " YTDNI1A, YTDNI1B, YTDNI1C, YTDNI1D, YTDEmployersNI, YTDEmployeesNI, NEWTaxCode, NEWTaxableGross, NEWStudentLoan, NEWTaxPaid, NEWSSP, " +
                                " NEWSMP, NEWOSPP, NEWSAP, NEWASPP, NEWNILetter, NEWNI1A, NEWNI1B, NEWNI1C, NEWEmployersNI, NEWNI1D, EYUTaxCode, NEWEmployeesNI, " +
                                " EYUTaxableGross, EYUStudentLoan, EYUTaxPaid, EYUSSP, EYUOSPP, EYUSMP, EYUSAP, EYUASPP, EYUNILetter, EYUNI1A, EYUNI1B, EYUNI1C, EYUNI1D, " +
                                " EYUEmployersNI, EYUEmployeesNI, YTDNILetter2, YTDNI1A2, YTDNI1B2, YTDNI1C2, YTDNI1D2, YTDEmployersNI2, YTDEmployeesNI2, NEWNILetter2, " +
                                " NEWNI1A2, NEWNI1B2, NEWNI1C2, NEWNI1D2, NEWEmployersNI2, NEWEmployeesNI2, EYUNILetter2, EYUNI1A2, EYUNI1B2, EYUNI1C2, EYUNI1D2, " +
                                " EYUEmployersNI2, EYUEmployeesNI2, YTDNI1A3, YTDNILetter3, YTDNI1B3, YTDNI1C3, YTDNI1D3, YTDEmployersNI3, YTDEmployeesNI3, NEWNILetter3, " +
                                " NEWNI1A3, NEWNI1B3, NEWNI1C3, NEWNI1D3, NEWEmployersNI3, NEWEmployeesNI3, EYUNILetter3, EYUNI1A3, EYUNI1B3, EYUNI1C3, EYUNI1D3, " +
                                " EYUEmployersNI3, EYUEmployeesNI3, YTDNILetter4, YTDNI1A4, YTDNI1B4, YTDNI1C4, YTDNI1D4, YTDEmployersNI4, YTDEmployeesNI4, NEWNILetter4, " +
                                " NEWNI1A4, NEWNI1B4, NEWNI1C4, NEWNI1D4, NEWEmployersNI4, NEWEmployeesNI4, EYUNILetter4, EYUNI1A4, EYUNI1B4, EYUNI1C4, EYUNI1D4, " +
                                " EYUEmployersNI4, EYUEmployeesNI4, YTDTaxWeek1, NEWTaxWeek1, EYUTaxWeek1, YTDNiableGr, YTDNiableGr2, YTDNiableGr3, YTDNiableGr4, NewNiableGr, " +
                                " NewNiableGr2, NewNiableGr3, NewNiableGr4, EYUNIableGr, EYUNIableGr2, EYUNIableGr3, EYUNIableGr4, YTDGrossPension, NEWGrossPension, " +
                                " EYUGrossPension, YTDNetPension, NEWNetPension, EYUNetPension, YTDTrivCom, NEWTrivCom, EYUTrivCom, YTDBenefitsTaxed, NEWBenefitsTaxed, " +
                                " EYUBenefitsTaxed, EYUAnnualPensionAmount, EYURecentlyBereaved, EYUEnabledAPRB, ValuesColumnOnly, PensionDeathBenefit, FlexAccessingPension, " +
                                " SeriousIllHealth, EYUFlexDrawdownNonTaxable, EYUFlexDrawdownTaxable, NEWFlexDrawdownNonTaxable, YTDFlexDrawdownNonTaxable, NEWFlexDrawdownTaxable, " +
                                " YTDFlexDrawdownTaxable, EYUPostgradLoan, NEWPostgradLoan, YTDPostgradLoan " +
                                " FROM EYUReportData ";

                return rtieyuSql;
            }
        }

        /// <summary>
        /// Gets CostNominalsSQL.
        /// </summary>
        public string CostNominalsSQL
        {
            get
            {
                // Mid(CostNominals.Element, 2, 3) takes up to three characters starting at the
                // second (counting from 1), so an Element of "A045" yields sortorder "045". Both
                // outer joins are LEFT, so every CostNominals row is returned even when its cost
                // centre or nominal is missing; those columns are then null.
                string s = " SELECT CostNominals.Element, CostNominals.CostCentre, NominalList.NominalDescription, NominalList.Nominal, " +
                          "Mid(CostNominals.Element, 2, 3) AS sortorder, " +
                          " CostCentres.CostCentreName, CostCentres.Archived " +
                          " FROM " +
                          " ((CostNominals LEFT OUTER JOIN " +
                          " CostCentres ON CostNominals.CostCentre = CostCentres.MyKey) LEFT OUTER JOIN " +
                          " NominalList ON CostNominals.Nominal = NominalList.ID) ";

                return s;
            }
        }

        /// <summary>
        /// Gets FactorNarrativesSQL.
        /// </summary>
        public string FactorNarrativesSQL
        {
            get
            {
                // Reads the twelve factor name columns. When PopulateCompanyData is true,
                // PerformPreProcessing calls CreateFactorNarratives on a DatabaseAdmin before the
                // report is prepared.
                const string NarrativeSql = "SELECT FactorName1, FactorName2, FactorName3, FactorName4, FactorName5, FactorName6, " +
                                                "FactorName7, FactorName8, FactorName9, FactorName10, FactorName11, FactorName12 " +
                                                "FROM FactorNarratives";
                return NarrativeSql;
            }
        }

        /// <summary>
        /// Gets CostNominalsSortOrderSQL.
        /// </summary>
        public string CostNominalsSortOrderSQL
        {
            get
            {
                // First drops rows whose extracted characters are empty, then orders by CInt so
                // the order is numeric rather than textual. For example, Elements "A5" and "A10"
                // give "5" and "10"; numeric order puts 5 first, where text order would put "10"
                // first. CInt requires every remaining extracted value to be numeric.
                const string CostNominalsSortOrderSql = "SELECT Mid(Element, 2, 3) AS sortorder, Element FROM CostNominals WHERE (Mid(Element, 2, 3) <> '') ORDER BY CInt(Mid(Element, 2, 3))";
                return CostNominalsSortOrderSql;
            }
        }

        #region All Adjustment Narrative SQL

        /// <summary>
        /// Gets AdjustmentNarrativesSQL.
        /// </summary>
        public string AdjustmentNarrativesSQL
        {
            get
            {
                // Adjustment names are split across five tables of 100 columns each. This one
                // holds names 1 to 100, and AdjustmentNarratives1 to AdjustmentNarratives4 in the
                // properties below hold 101 to 500.
                const string AdjustmentNarrativesSql = " SELECT AdjustmentName1, AdjustmentName2, AdjustmentName3, AdjustmentName4, AdjustmentName5,  " +
                                                      " AdjustmentName6, AdjustmentName7, AdjustmentName8,  " +
                                                      " AdjustmentName9, AdjustmentName10, AdjustmentName11, AdjustmentName12, AdjustmentName13, AdjustmentName14, AdjustmentName15, AdjustmentName16,  " +
                                                      " AdjustmentName17, AdjustmentName18, AdjustmentName19, AdjustmentName20, AdjustmentName21, AdjustmentName22, AdjustmentName23, AdjustmentName24,  " +
                                                      " AdjustmentName25, AdjustmentName26, AdjustmentName27, AdjustmentName28, AdjustmentName29, AdjustmentName30, AdjustmentName31, AdjustmentName32,  " +
                                                      " AdjustmentName33, AdjustmentName34, AdjustmentName35, AdjustmentName36, AdjustmentName37, AdjustmentName38, AdjustmentName39, AdjustmentName40,  " +
                                                      " AdjustmentName41, AdjustmentName42, AdjustmentName43, AdjustmentName44, AdjustmentName45, AdjustmentName46, AdjustmentName47, AdjustmentName48,  " +
                                                      " AdjustmentName49, AdjustmentName50, AdjustmentName51, AdjustmentName52, AdjustmentName53, AdjustmentName54, AdjustmentName55, AdjustmentName56,  " +
                                                      " AdjustmentName57, AdjustmentName58, AdjustmentName59, AdjustmentName60, AdjustmentName61, AdjustmentName62, AdjustmentName63, AdjustmentName64,  " +
                                                      " AdjustmentName65, AdjustmentName66, AdjustmentName67, AdjustmentName68, AdjustmentName69, AdjustmentName70, AdjustmentName71, AdjustmentName72,  " +
                                                      " AdjustmentName73, AdjustmentName74, AdjustmentName76, AdjustmentName75, AdjustmentName77, AdjustmentName78, AdjustmentName79, AdjustmentName80,  " +
                                                      " AdjustmentName81, AdjustmentName82, AdjustmentName83, AdjustmentName84, AdjustmentName85, AdjustmentName86, AdjustmentName88, AdjustmentName87,  " +
                                                      " AdjustmentName89, AdjustmentName90, AdjustmentName91, AdjustmentName92, AdjustmentName93, AdjustmentName94, AdjustmentName95, AdjustmentName96,  " +
                                                      " AdjustmentName97, AdjustmentName98, AdjustmentName99, AdjustmentName100  FROM AdjustmentNarratives ";

                return AdjustmentNarrativesSql;
            }
        }

        /// <summary>
        /// Gets AdjustmentNarratives1SQL.
        /// </summary>
        public string AdjustmentNarratives1SQL
        {
            get
            {
                // Second block, names 101 to 200. Each block is a separate single-table query, so
                // a consumer needing all 500 names must read all five datasets.
                const string AdjustmentNarratives1Sql = "SELECT AdjustmentName101, AdjustmentName102, AdjustmentName103, AdjustmentName104, AdjustmentName105, AdjustmentName106, AdjustmentName107, AdjustmentName108, AdjustmentName109, AdjustmentName110, " +
                                                        "AdjustmentName111, AdjustmentName112, AdjustmentName113, AdjustmentName114, AdjustmentName115, AdjustmentName116, AdjustmentName117, AdjustmentName118, AdjustmentName119, AdjustmentName120, " +
                                                        "AdjustmentName121, AdjustmentName122, AdjustmentName123, AdjustmentName124, AdjustmentName125, AdjustmentName126, AdjustmentName127, AdjustmentName128, AdjustmentName129, AdjustmentName130, " +
                                                        "AdjustmentName131, AdjustmentName132, AdjustmentName133, AdjustmentName134, AdjustmentName135, AdjustmentName136, AdjustmentName137, AdjustmentName138, AdjustmentName139, AdjustmentName140, " +
                                                        "AdjustmentName141, AdjustmentName142, AdjustmentName143, AdjustmentName144, AdjustmentName145, AdjustmentName146, AdjustmentName147, AdjustmentName148, AdjustmentName149, AdjustmentName150, " +
                                                        "AdjustmentName151, AdjustmentName152, AdjustmentName153, AdjustmentName154, AdjustmentName155, AdjustmentName156, AdjustmentName157, AdjustmentName158, AdjustmentName159, AdjustmentName160, " +
                                                        "AdjustmentName161, AdjustmentName162, AdjustmentName163, AdjustmentName164, AdjustmentName165, AdjustmentName166, AdjustmentName167, AdjustmentName168, AdjustmentName169, AdjustmentName170, " +
                                                        "AdjustmentName171, AdjustmentName172, AdjustmentName173, AdjustmentName174, AdjustmentName175, AdjustmentName176, AdjustmentName177, AdjustmentName178, AdjustmentName179, AdjustmentName180, " +
                                                        "AdjustmentName181, AdjustmentName182, AdjustmentName183, AdjustmentName184, AdjustmentName185, AdjustmentName186, AdjustmentName187, AdjustmentName188, AdjustmentName189, AdjustmentName190, " +
                                                        "AdjustmentName191, AdjustmentName192, AdjustmentName193, AdjustmentName194, AdjustmentName195, AdjustmentName196, AdjustmentName197, AdjustmentName198, AdjustmentName199, AdjustmentName200 FROM AdjustmentNarratives1";
                return AdjustmentNarratives1Sql;
            }
        }

        /// <summary>
        /// Gets AdjustmentNarratives2SQL.
        /// </summary>
        public string AdjustmentNarratives2SQL
        {
            get
            {
                // Names 201 to 300, read from AdjustmentNarratives2.
                const string AdjustmentNarratives2Sql = "SELECT AdjustmentName201, AdjustmentName202, AdjustmentName203, AdjustmentName204, AdjustmentName205, AdjustmentName206, AdjustmentName207, AdjustmentName208, AdjustmentName209, AdjustmentName210, " +
                                                        "AdjustmentName211, AdjustmentName212, AdjustmentName213, AdjustmentName214, AdjustmentName215, AdjustmentName216, AdjustmentName217, AdjustmentName218, AdjustmentName219, AdjustmentName220, " +
                                                        "AdjustmentName221, AdjustmentName222, AdjustmentName223, AdjustmentName224, AdjustmentName225, AdjustmentName226, AdjustmentName227, AdjustmentName228, AdjustmentName229, AdjustmentName230, " +
                                                        "AdjustmentName231, AdjustmentName232, AdjustmentName233, AdjustmentName234, AdjustmentName235, AdjustmentName236, AdjustmentName237, AdjustmentName238, AdjustmentName239, AdjustmentName240, " +
                                                        "AdjustmentName241, AdjustmentName242, AdjustmentName243, AdjustmentName244, AdjustmentName245, AdjustmentName246, AdjustmentName247, AdjustmentName248, AdjustmentName249, AdjustmentName250, " +
                                                        "AdjustmentName251, AdjustmentName252, AdjustmentName253, AdjustmentName254, AdjustmentName255, AdjustmentName256, AdjustmentName257, AdjustmentName258, AdjustmentName259, AdjustmentName260, " +
                                                        "AdjustmentName261, AdjustmentName262, AdjustmentName263, AdjustmentName264, AdjustmentName265, AdjustmentName266, AdjustmentName267, AdjustmentName268, AdjustmentName269, AdjustmentName270, " +
                                                        "AdjustmentName271, AdjustmentName272, AdjustmentName273, AdjustmentName274, AdjustmentName275, AdjustmentName276, AdjustmentName277, AdjustmentName278, AdjustmentName279, AdjustmentName280, " +
                                                        "AdjustmentName281, AdjustmentName282, AdjustmentName283, AdjustmentName284, AdjustmentName285, AdjustmentName286, AdjustmentName287, AdjustmentName288, AdjustmentName289, AdjustmentName290, " +
                                                        "AdjustmentName291, AdjustmentName292, AdjustmentName293, AdjustmentName294, AdjustmentName295, AdjustmentName296, AdjustmentName297, AdjustmentName298, AdjustmentName299, " +
                                                        "AdjustmentName300 FROM AdjustmentNarratives2 ";
                return AdjustmentNarratives2Sql;

            }
        }

        /// <summary>
        /// Gets AdjustmentNarratives3SQL.
        /// </summary>
        public string AdjustmentNarratives3SQL
        {
            get
            {
                // Names 301 to 400, read from AdjustmentNarratives3.
                const string AdjustmentNarratives3Sql = "SELECT AdjustmentName301, AdjustmentName302, AdjustmentName303, AdjustmentName304, AdjustmentName305, AdjustmentName306, AdjustmentName307, AdjustmentName308, AdjustmentName309, AdjustmentName310, " +
                                                        "AdjustmentName311, AdjustmentName312, AdjustmentName313, AdjustmentName314, AdjustmentName315, AdjustmentName316, AdjustmentName317, AdjustmentName318, AdjustmentName319, AdjustmentName320, " +
                                                        "AdjustmentName321, AdjustmentName322, AdjustmentName323, AdjustmentName324, AdjustmentName325, AdjustmentName326, AdjustmentName327, AdjustmentName328, AdjustmentName329, AdjustmentName330, " +
                                                        "AdjustmentName331, AdjustmentName332, AdjustmentName333, AdjustmentName334, AdjustmentName335, AdjustmentName336, AdjustmentName337, AdjustmentName338, AdjustmentName339, AdjustmentName340, " +
                                                        "AdjustmentName341, AdjustmentName342, AdjustmentName343, AdjustmentName344, AdjustmentName345, AdjustmentName346, AdjustmentName347, AdjustmentName348, AdjustmentName349, AdjustmentName350, " +
                                                        "AdjustmentName351, AdjustmentName352, AdjustmentName353, AdjustmentName354, AdjustmentName355, AdjustmentName356, AdjustmentName357, AdjustmentName358, AdjustmentName359, AdjustmentName360, " +
                                                        "AdjustmentName361, AdjustmentName362, AdjustmentName363, AdjustmentName364, AdjustmentName365, AdjustmentName366, AdjustmentName367, AdjustmentName368, AdjustmentName369, AdjustmentName370, " +
                                                        "AdjustmentName371, AdjustmentName372, AdjustmentName373, AdjustmentName374, AdjustmentName375, AdjustmentName376, AdjustmentName377, AdjustmentName378, AdjustmentName379, AdjustmentName380, " +
                                                        "AdjustmentName381, AdjustmentName382, AdjustmentName383, AdjustmentName384, AdjustmentName385, AdjustmentName386, AdjustmentName387, AdjustmentName388, AdjustmentName389, AdjustmentName390, " +
                                                        "AdjustmentName391, AdjustmentName392, AdjustmentName393, AdjustmentName394, AdjustmentName395, AdjustmentName396, AdjustmentName397, AdjustmentName398, AdjustmentName399, AdjustmentName400 " +
                                                        "FROM AdjustmentNarratives3 ";
                return AdjustmentNarratives3Sql;

            }
        }

        /// <summary>
        /// Gets AdjustmentNarratives4SQL.
        /// </summary>
        public string AdjustmentNarratives4SQL
        {
            get
            {
                // Names 401 to 500, read from AdjustmentNarratives4; this is the last block.
                const string AdjustmentNarratives4Sql = "SELECT AdjustmentName401, AdjustmentName402, AdjustmentName403, AdjustmentName404, AdjustmentName405, AdjustmentName406, AdjustmentName407, AdjustmentName408, AdjustmentName409, AdjustmentName410, " +
                                                        "AdjustmentName411, AdjustmentName412, AdjustmentName413, AdjustmentName414, AdjustmentName415, AdjustmentName416, AdjustmentName417, AdjustmentName418, AdjustmentName419, AdjustmentName420, " +
                                                        "AdjustmentName421, AdjustmentName422, AdjustmentName423, AdjustmentName424, AdjustmentName425, AdjustmentName426, AdjustmentName427, AdjustmentName428, AdjustmentName429, AdjustmentName430, " +
                                                        "AdjustmentName431, AdjustmentName432, AdjustmentName433, AdjustmentName434, AdjustmentName435, AdjustmentName436, AdjustmentName437, AdjustmentName438, AdjustmentName439, AdjustmentName440, " +
                                                        "AdjustmentName441, AdjustmentName442, AdjustmentName443, AdjustmentName444, AdjustmentName445, AdjustmentName446, AdjustmentName447, AdjustmentName448, AdjustmentName449, AdjustmentName450, " +
                                                        "AdjustmentName451, AdjustmentName452, AdjustmentName453, AdjustmentName454, AdjustmentName455, AdjustmentName456, AdjustmentName457, AdjustmentName458, AdjustmentName459, AdjustmentName460, " +
                                                        "AdjustmentName461, AdjustmentName462, AdjustmentName463, AdjustmentName464, AdjustmentName465, AdjustmentName466, AdjustmentName467, AdjustmentName468, AdjustmentName469, AdjustmentName470, " +
                                                        "AdjustmentName471, AdjustmentName472, AdjustmentName473, AdjustmentName474, AdjustmentName475, AdjustmentName476, AdjustmentName477, AdjustmentName478, AdjustmentName479, AdjustmentName480, " +
                                                        "AdjustmentName481, AdjustmentName482, AdjustmentName483, AdjustmentName484, AdjustmentName485, AdjustmentName486, AdjustmentName487, AdjustmentName488, AdjustmentName489, AdjustmentName490, " +
                                                        "AdjustmentName491, AdjustmentName492, AdjustmentName493, AdjustmentName494, AdjustmentName495, AdjustmentName496, AdjustmentName497, AdjustmentName498, AdjustmentName499, AdjustmentName500 " +
                                                        "FROM AdjustmentNarratives4 ";
                return AdjustmentNarratives4Sql;

            }
        }
        #endregion

        /// <summary>
        /// Gets LicenseeSQL.
        /// </summary>
        public virtual string LicenseeSQL
        {
            get
            {
                // Returns the licence code and user name from every Licensee row. It is virtual,
                // so a subclass can change the column list.
                const string LicenseeSql = "SELECT LicenceCode, UserFullName FROM Licensee";
                return LicenseeSql;

            }
        }

        /// <summary>
        /// Gets CompanyArchivedSQL.
        /// </summary>
        public virtual string CompanyArchivedSQL
        {
            get
            {
                // The company ID is read from Options each time the property is read, so a changed
                // CompanyID yields a new query. With an ID of 7 the text is "SELECT Archived FROM
                // Companies WHERE Companies.ID=7", so the ID is expected to be numeric.
                string CompanyArchivedSql = "SELECT Archived FROM Companies WHERE Companies.ID=" +
                                           this.Options.CompanyID;
                return CompanyArchivedSql;
            }
        }

        /// <summary>
        /// Gets FPSSQL.
        /// </summary>
        public virtual string FPSSQL
        {
            get
            {
                // The INNER JOIN returns only FPSReportData rows whose EmployeeNo matches an
                // employee. Each row gains that employee's CurrentPayFrequency alongside the
                // period PayFrequency held in the report data.
                string FPSSql = " SELECT Employees.CurrentPayFrequency, FPSReportData.TaxYear, FPSReportData.Period, FPSReportData.PayFrequency, FPSReportData.EmployeeNo,  " +
                               " FPSReportData.EmployeeCode, FPSReportData.Surname, FPSReportData.Initials, FPSReportData.TaxPaid, FPSReportData.EmployeeNI, FPSReportData.EmployerNI,  " +
                               " FPSReportData.StudentLoan, FPSReportData.EmpStatus, FPSReportData.TaxPaidYTD, FPSReportData.EmployeeNIYTD, FPSReportData.EmployerNIYTD, FPSReportData.StudentLoanYTD,  " +
                               " FPSReportData.UGLoanTP, FPSReportData.UGLoanYTD, FPSReportData.PGLoanTP, FPSReportData.PGLoanYTD  FROM  " +
                               " (Employees INNER JOIN  " +
                               " FPSReportData ON Employees.EmployeeNo = FPSReportData.EmployeeNo) ";


                return FPSSql;
            }
        }

        #endregion

        #region Variable Execution methods.

        /// <summary>
        /// Perform the pre-processing.
        /// </summary>
        /// <returns>
        /// Returns true if pre-processing was successful, otherwise returns false.
        /// </returns>
        public override bool PerformPreProcessing()
        {
            // The DatabaseAdmin is constructed even when the base check that follows fails and the
            // method returns early.
            var db = new DatabaseAdmin(this.Options);
            // The base call sits outside the try below, so an exception it throws propagates to
            // the caller instead of producing the message box.
            if (base.PerformPreProcessing() == false)
            {
                // Reporting 70 here matches the failure exit at the end, so the progress value is
                // the same however pre-processing fails.
                this.ReportPercentageCompleted(70);
                return false;
            }

            try
            {
                // The four database steps run in a fixed order. If one throws, the later ones are
                // skipped and control goes to the catch.
                if (this.PopulateCompanyData)
                {
                    db.CreateFactorNarratives();
                    // Progress rises through 57, 60, 65 and finally 68. A failure partway through
                    // leaves the last value reached until the failure exit sets 70.
                    this.ReportPercentageCompleted(57);
                    // Unlike the other steps, this one receives the report options, so the
                    // adjustment narratives it builds can depend on them.
                    db.CreateAdjustmentNarratives(this.Options);
                    this.ReportPercentageCompleted(60);

                    #region ''Create Secondary table attributes''
                    // The table copies run only after both narrative steps have completed, since
                    // an exception in either skips them.
                    db.CopyNominalListTable();
                    this.ReportPercentageCompleted(65);
                    db.CopyCostNominalsTable();
                    #endregion
                }

                // Reached both after the company data steps and when PopulateCompanyData is false,
                // so 68 is the success value either way.
                this.ReportPercentageCompleted(68);
                return true;
            }
            catch (Exception ex)
            {
                // Errors from the database steps are shown to the user in a modal message box that
                // includes the exception text. The exception is not rethrown; the method falls
                // through to the failure exit.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Shared failure exit: sets progress to 70 and returns false, as the early base-check
            // failure does.
            this.ReportPercentageCompleted(70);
            return false;

        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractCompany"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id.
        /// </param>
        public AbstractCompany(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractCompany"/> class.
        /// </summary>
        public AbstractCompany()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Overridden Base.cs class.
        /// Prepares advanced report.
        /// </summary>
        /// <param name="reportName">
        /// Reportname.
        /// </param>
        /// <returns>
        /// returns bool.
        /// </returns>
        public override bool PrepareAdvancedReport(string reportName)
        {
            // The match ignores case because of ToLower, so "Report.RDLX" also matches. A null
            // reportName would throw here.
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                // For "Payroll.rdlx" the candidate is "Payroll.rdlxe". If that file exists it
                // replaces the given name; otherwise the original name is kept.
                string reportNameExtended = reportName + "e";
                if (File.Exists(reportNameExtended))
                {
                    reportName = reportNameExtended;
                }
            }

            // Margins are loaded before the Engine is created from this instance.
            this.LoadMargins();

            // The Engine receives this report together with its current SqlWhere and GetSortOrder
            // results, which are both empty in this class unless a subclass overrides them. The
            // last argument is null.
            this.AdvancedReportEngine = new Engine(this, reportName, this.SqlWhere, this.GetSortOrder(), null);

            // Stores the prepared report on the instance alongside the Engine, which
            // PrintAdvancedReport uses later.
            this.AdvancedReport = this.AdvancedReportEngine.PrepareReport(this.EarnieReportParameters, 0, "ALL");

            // Always returns true; a failure inside the Engine can only surface as an exception.
            return true;
        }

        /// <summary>
        /// Overridden.
        /// Prints the advanced report.
        /// </summary>
        protected override void PrintAdvancedReport()
        {
            // Depends on PrepareAdvancedReport having set AdvancedReportEngine. Called before
            // that, this class has assigned no Engine to print with.
            this.AdvancedReportEngine.PrintReport();
        }
        #endregion

        /// <summary>
        /// Make Additional Page.
        /// </summary>
        /// <param name="type">
        /// Report Type.
        /// </param>
        /// <param name="preReq">
        /// Report Pre Requisites.
        /// </param>
        /// <param name="options">
        /// Options.
        /// </param>
        /// <param name="reportName">
        /// Report Name.
        /// </param>
        /// <returns>
        /// Returns.
        /// </returns>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            // Extra pages are delegated to ReportFactory with the caller's type, prerequisites,
            // options and name, so the page may be any report type the factory supports.
            return ReportFactory.Make(type, preReq, options, reportName);
        }
    }
}
