namespace Brarozo.Payroll.Components.EVC.UI
{
    partial class EmployeeSARReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.TitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.EmployeeDetailsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.FullNameCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.FullNameLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.DateOfBirthCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.DateOfBirthLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.NINumberCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.NINumberLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AddressCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.AddressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PostcodeCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PostcodeLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.MobileCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.MobileLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayrollIdCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayrollIdLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.EmployeeIdCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.EmployeeIdLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.EmployerCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.EmployerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.TaxReferenceCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.TaxReferenceLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.JobTitleCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.JobTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.StartDateCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.StartDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.PayPeriodsHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.PayPeriodsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsTaxYearCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPeriodNoCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPayFrequencyCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPayDateCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsGrossCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsTaxCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsNICaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsNetCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.PayPeriodsTaxYearLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPeriodNoLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPayFrequencyLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsPayDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsGrossLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsTaxLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsNILabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PayPeriodsNetLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.YearToDatesHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.YearToDatesLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesTaxYearCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesPayDateCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesGrossCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesTaxableCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesTaxCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesNICaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesNetCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.YearToDatesTaxYearLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesPayDateLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesGrossLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesTaxableLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesTaxLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesNILabel = new DevExpress.XtraReports.UI.XRLabel();
            this.YearToDatesNetLabel = new DevExpress.XtraReports.UI.XRLabel();
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.TitleLabel,
            this.EmployeeDetailsLabel});
            this.ReportHeader.HeightF = 70F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // TitleLabel
            // 
            this.TitleLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.SizeF = new System.Drawing.SizeF(727F, 28F);
            this.TitleLabel.Text = "Employee Verification - Subject Access Request";
            // 
            // EmployeeDetailsLabel
            // 
            this.EmployeeDetailsLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.EmployeeDetailsLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.EmployeeDetailsLabel.Name = "EmployeeDetailsLabel";
            this.EmployeeDetailsLabel.SizeF = new System.Drawing.SizeF(727F, 22F);
            this.EmployeeDetailsLabel.Text = "Employee Details";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.FullNameCaption,
            this.FullNameLabel,
            this.DateOfBirthCaption,
            this.DateOfBirthLabel,
            this.NINumberCaption,
            this.NINumberLabel,
            this.AddressCaption,
            this.AddressLabel,
            this.PostcodeCaption,
            this.PostcodeLabel,
            this.MobileCaption,
            this.MobileLabel,
            this.PayrollIdCaption,
            this.PayrollIdLabel,
            this.EmployeeIdCaption,
            this.EmployeeIdLabel,
            this.EmployerCaption,
            this.EmployerLabel,
            this.TaxReferenceCaption,
            this.TaxReferenceLabel,
            this.JobTitleCaption,
            this.JobTitleLabel,
            this.StartDateCaption,
            this.StartDateLabel});
            this.Detail.HeightF = 125F;
            this.Detail.Name = "Detail";
            // 
            // FullNameCaption
            // 
            this.FullNameCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.FullNameCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.FullNameCaption.Name = "FullNameCaption";
            this.FullNameCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.FullNameCaption.Text = "Full Name";
            // 
            // FullNameLabel
            // 
            this.FullNameLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FullName")});
            this.FullNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 0F);
            this.FullNameLabel.Name = "FullNameLabel";
            this.FullNameLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // DateOfBirthCaption
            // 
            this.DateOfBirthCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.DateOfBirthCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.DateOfBirthCaption.Name = "DateOfBirthCaption";
            this.DateOfBirthCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.DateOfBirthCaption.Text = "Date Of Birth";
            // 
            // DateOfBirthLabel
            // 
            this.DateOfBirthLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DateOfBirth", "{0:dd/MM/yyyy}")});
            this.DateOfBirthLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 20F);
            this.DateOfBirthLabel.Name = "DateOfBirthLabel";
            this.DateOfBirthLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // NINumberCaption
            // 
            this.NINumberCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.NINumberCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.NINumberCaption.Name = "NINumberCaption";
            this.NINumberCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.NINumberCaption.Text = "NI Number";
            // 
            // NINumberLabel
            // 
            this.NINumberLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "NationalInsuranceNumber")});
            this.NINumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 40F);
            this.NINumberLabel.Name = "NINumberLabel";
            this.NINumberLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // AddressCaption
            // 
            this.AddressCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.AddressCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60F);
            this.AddressCaption.Name = "AddressCaption";
            this.AddressCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.AddressCaption.Text = "Address";
            // 
            // AddressLabel
            // 
            this.AddressLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FullAddress")});
            this.AddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 60F);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // PostcodeCaption
            // 
            this.PostcodeCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PostcodeCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80F);
            this.PostcodeCaption.Name = "PostcodeCaption";
            this.PostcodeCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.PostcodeCaption.Text = "Postcode";
            // 
            // PostcodeLabel
            // 
            this.PostcodeLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PostCode")});
            this.PostcodeLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 80F);
            this.PostcodeLabel.Name = "PostcodeLabel";
            this.PostcodeLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // MobileCaption
            // 
            this.MobileCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.MobileCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F);
            this.MobileCaption.Name = "MobileCaption";
            this.MobileCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.MobileCaption.Text = "Mobile Number";
            // 
            // MobileLabel
            // 
            this.MobileLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "MobileNumber")});
            this.MobileLabel.LocationFloat = new DevExpress.Utils.PointFloat(110F, 100F);
            this.MobileLabel.Name = "MobileLabel";
            this.MobileLabel.SizeF = new System.Drawing.SizeF(230F, 18F);
            // 
            // PayrollIdCaption
            // 
            this.PayrollIdCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayrollIdCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 0F);
            this.PayrollIdCaption.Name = "PayrollIdCaption";
            this.PayrollIdCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.PayrollIdCaption.Text = "Payroll Id";
            // 
            // PayrollIdLabel
            // 
            this.PayrollIdLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayrollId")});
            this.PayrollIdLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 0F);
            this.PayrollIdLabel.Name = "PayrollIdLabel";
            this.PayrollIdLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // EmployeeIdCaption
            // 
            this.EmployeeIdCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.EmployeeIdCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 20F);
            this.EmployeeIdCaption.Name = "EmployeeIdCaption";
            this.EmployeeIdCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.EmployeeIdCaption.Text = "EVC Identifier";
            // 
            // EmployeeIdLabel
            // 
            this.EmployeeIdLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Id")});
            this.EmployeeIdLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 20F);
            this.EmployeeIdLabel.Name = "EmployeeIdLabel";
            this.EmployeeIdLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // EmployerCaption
            // 
            this.EmployerCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.EmployerCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 40F);
            this.EmployerCaption.Name = "EmployerCaption";
            this.EmployerCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.EmployerCaption.Text = "Employer";
            // 
            // EmployerLabel
            // 
            this.EmployerLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "EmployerInformation.Name")});
            this.EmployerLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 40F);
            this.EmployerLabel.Name = "EmployerLabel";
            this.EmployerLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // TaxReferenceCaption
            // 
            this.TaxReferenceCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.TaxReferenceCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 60F);
            this.TaxReferenceCaption.Name = "TaxReferenceCaption";
            this.TaxReferenceCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.TaxReferenceCaption.Text = "PAYE Reference";
            // 
            // TaxReferenceLabel
            // 
            this.TaxReferenceLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "EmployerInformation.TaxReference")});
            this.TaxReferenceLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 60F);
            this.TaxReferenceLabel.Name = "TaxReferenceLabel";
            this.TaxReferenceLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // JobTitleCaption
            // 
            this.JobTitleCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.JobTitleCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 80F);
            this.JobTitleCaption.Name = "JobTitleCaption";
            this.JobTitleCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.JobTitleCaption.Text = "Job Title";
            // 
            // JobTitleLabel
            // 
            this.JobTitleLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "EmploymentInformation.JobTitle")});
            this.JobTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 80F);
            this.JobTitleLabel.Name = "JobTitleLabel";
            this.JobTitleLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // StartDateCaption
            // 
            this.StartDateCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.StartDateCaption.LocationFloat = new DevExpress.Utils.PointFloat(350F, 100F);
            this.StartDateCaption.Name = "StartDateCaption";
            this.StartDateCaption.SizeF = new System.Drawing.SizeF(110F, 18F);
            this.StartDateCaption.Text = "Start Date";
            // 
            // StartDateLabel
            // 
            this.StartDateLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "EmploymentInformation.StartDate", "{0:dd/MM/yyyy}")});
            this.StartDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(465F, 100F);
            this.StartDateLabel.Name = "StartDateLabel";
            this.StartDateLabel.SizeF = new System.Drawing.SizeF(262F, 18F);
            // 
            // PayPeriodsReport
            // 
            this.PayPeriodsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.PayPeriodsHeader,
            this.PayPeriodsDetail});
            this.PayPeriodsReport.DataMember = "PayPeriodPayment.PayPeriods";
            this.PayPeriodsReport.Level = 0;
            this.PayPeriodsReport.Name = "PayPeriodsReport";
            // 
            // PayPeriodsHeader
            // 
            this.PayPeriodsHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.PayPeriodsLabel,
            this.PayPeriodsTaxYearCaption,
            this.PayPeriodsPeriodNoCaption,
            this.PayPeriodsPayFrequencyCaption,
            this.PayPeriodsPayDateCaption,
            this.PayPeriodsGrossCaption,
            this.PayPeriodsTaxCaption,
            this.PayPeriodsNICaption,
            this.PayPeriodsNetCaption});
            this.PayPeriodsHeader.HeightF = 62F;
            this.PayPeriodsHeader.Name = "PayPeriodsHeader";
            // 
            // PayPeriodsLabel
            // 
            this.PayPeriodsLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 14F);
            this.PayPeriodsLabel.Name = "PayPeriodsLabel";
            this.PayPeriodsLabel.SizeF = new System.Drawing.SizeF(727F, 22F);
            this.PayPeriodsLabel.Text = "Pay Periods";
            // 
            // PayPeriodsTaxYearCaption
            // 
            this.PayPeriodsTaxYearCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsTaxYearCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.PayPeriodsTaxYearCaption.Name = "PayPeriodsTaxYearCaption";
            this.PayPeriodsTaxYearCaption.SizeF = new System.Drawing.SizeF(70F, 18F);
            this.PayPeriodsTaxYearCaption.Text = "Tax Year";
            // 
            // PayPeriodsPeriodNoCaption
            // 
            this.PayPeriodsPeriodNoCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsPeriodNoCaption.LocationFloat = new DevExpress.Utils.PointFloat(70F, 40F);
            this.PayPeriodsPeriodNoCaption.Name = "PayPeriodsPeriodNoCaption";
            this.PayPeriodsPeriodNoCaption.SizeF = new System.Drawing.SizeF(60F, 18F);
            this.PayPeriodsPeriodNoCaption.Text = "Period";
            // 
            // PayPeriodsPayFrequencyCaption
            // 
            this.PayPeriodsPayFrequencyCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsPayFrequencyCaption.LocationFloat = new DevExpress.Utils.PointFloat(130F, 40F);
            this.PayPeriodsPayFrequencyCaption.Name = "PayPeriodsPayFrequencyCaption";
            this.PayPeriodsPayFrequencyCaption.SizeF = new System.Drawing.SizeF(90F, 18F);
            this.PayPeriodsPayFrequencyCaption.Text = "Frequency";
            // 
            // PayPeriodsPayDateCaption
            // 
            this.PayPeriodsPayDateCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsPayDateCaption.LocationFloat = new DevExpress.Utils.PointFloat(220F, 40F);
            this.PayPeriodsPayDateCaption.Name = "PayPeriodsPayDateCaption";
            this.PayPeriodsPayDateCaption.SizeF = new System.Drawing.SizeF(90F, 18F);
            this.PayPeriodsPayDateCaption.Text = "Pay Date";
            // 
            // PayPeriodsGrossCaption
            // 
            this.PayPeriodsGrossCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsGrossCaption.LocationFloat = new DevExpress.Utils.PointFloat(310F, 40F);
            this.PayPeriodsGrossCaption.Name = "PayPeriodsGrossCaption";
            this.PayPeriodsGrossCaption.SizeF = new System.Drawing.SizeF(85F, 18F);
            this.PayPeriodsGrossCaption.Text = "Gross";
            // 
            // PayPeriodsTaxCaption
            // 
            this.PayPeriodsTaxCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsTaxCaption.LocationFloat = new DevExpress.Utils.PointFloat(395F, 40F);
            this.PayPeriodsTaxCaption.Name = "PayPeriodsTaxCaption";
            this.PayPeriodsTaxCaption.SizeF = new System.Drawing.SizeF(80F, 18F);
            this.PayPeriodsTaxCaption.Text = "Tax";
            // 
            // PayPeriodsNICaption
            // 
            this.PayPeriodsNICaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsNICaption.LocationFloat = new DevExpress.Utils.PointFloat(475F, 40F);
            this.PayPeriodsNICaption.Name = "PayPeriodsNICaption";
            this.PayPeriodsNICaption.SizeF = new System.Drawing.SizeF(80F, 18F);
            this.PayPeriodsNICaption.Text = "NI";
            // 
            // PayPeriodsNetCaption
            // 
            this.PayPeriodsNetCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PayPeriodsNetCaption.LocationFloat = new DevExpress.Utils.PointFloat(555F, 40F);
            this.PayPeriodsNetCaption.Name = "PayPeriodsNetCaption";
            this.PayPeriodsNetCaption.SizeF = new System.Drawing.SizeF(85F, 18F);
            this.PayPeriodsNetCaption.Text = "Net";
            // 
            // PayPeriodsDetail
            // 
            this.PayPeriodsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.PayPeriodsTaxYearLabel,
            this.PayPeriodsPeriodNoLabel,
            this.PayPeriodsPayFrequencyLabel,
            this.PayPeriodsPayDateLabel,
            this.PayPeriodsGrossLabel,
            this.PayPeriodsTaxLabel,
            this.PayPeriodsNILabel,
            this.PayPeriodsNetLabel});
            this.PayPeriodsDetail.HeightF = 20F;
            this.PayPeriodsDetail.Name = "PayPeriodsDetail";
            // 
            // PayPeriodsTaxYearLabel
            // 
            this.PayPeriodsTaxYearLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.TaxYear")});
            this.PayPeriodsTaxYearLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.PayPeriodsTaxYearLabel.Name = "PayPeriodsTaxYearLabel";
            this.PayPeriodsTaxYearLabel.SizeF = new System.Drawing.SizeF(70F, 18F);
            // 
            // PayPeriodsPeriodNoLabel
            // 
            this.PayPeriodsPeriodNoLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PeriodNo")});
            this.PayPeriodsPeriodNoLabel.LocationFloat = new DevExpress.Utils.PointFloat(70F, 0F);
            this.PayPeriodsPeriodNoLabel.Name = "PayPeriodsPeriodNoLabel";
            this.PayPeriodsPeriodNoLabel.SizeF = new System.Drawing.SizeF(60F, 18F);
            // 
            // PayPeriodsPayFrequencyLabel
            // 
            this.PayPeriodsPayFrequencyLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayFrequency")});
            this.PayPeriodsPayFrequencyLabel.LocationFloat = new DevExpress.Utils.PointFloat(130F, 0F);
            this.PayPeriodsPayFrequencyLabel.Name = "PayPeriodsPayFrequencyLabel";
            this.PayPeriodsPayFrequencyLabel.SizeF = new System.Drawing.SizeF(90F, 18F);
            // 
            // PayPeriodsPayDateLabel
            // 
            this.PayPeriodsPayDateLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayPeriodDetails.PayDate", "{0:dd/MM/yyyy}")});
            this.PayPeriodsPayDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(220F, 0F);
            this.PayPeriodsPayDateLabel.Name = "PayPeriodsPayDateLabel";
            this.PayPeriodsPayDateLabel.SizeF = new System.Drawing.SizeF(90F, 18F);
            // 
            // PayPeriodsGrossLabel
            // 
            this.PayPeriodsGrossLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayPeriodDetails.GrossEarnings", "{0:0.00}")});
            this.PayPeriodsGrossLabel.LocationFloat = new DevExpress.Utils.PointFloat(310F, 0F);
            this.PayPeriodsGrossLabel.Name = "PayPeriodsGrossLabel";
            this.PayPeriodsGrossLabel.SizeF = new System.Drawing.SizeF(85F, 18F);
            // 
            // PayPeriodsTaxLabel
            // 
            this.PayPeriodsTaxLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayPeriodDetails.TaxDeduction", "{0:0.00}")});
            this.PayPeriodsTaxLabel.LocationFloat = new DevExpress.Utils.PointFloat(395F, 0F);
            this.PayPeriodsTaxLabel.Name = "PayPeriodsTaxLabel";
            this.PayPeriodsTaxLabel.SizeF = new System.Drawing.SizeF(80F, 18F);
            // 
            // PayPeriodsNILabel
            // 
            this.PayPeriodsNILabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayPeriodDetails.NationalInsuranceDeduction", "{0:0.00}")});
            this.PayPeriodsNILabel.LocationFloat = new DevExpress.Utils.PointFloat(475F, 0F);
            this.PayPeriodsNILabel.Name = "PayPeriodsNILabel";
            this.PayPeriodsNILabel.SizeF = new System.Drawing.SizeF(80F, 18F);
            // 
            // PayPeriodsNetLabel
            // 
            this.PayPeriodsNetLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PayPeriodPayment.PayPeriods.PayPeriodDetails.NetEarnings", "{0:0.00}")});
            this.PayPeriodsNetLabel.LocationFloat = new DevExpress.Utils.PointFloat(555F, 0F);
            this.PayPeriodsNetLabel.Name = "PayPeriodsNetLabel";
            this.PayPeriodsNetLabel.SizeF = new System.Drawing.SizeF(85F, 18F);
            // 
            // YearToDatesReport
            // 
            this.YearToDatesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.YearToDatesHeader,
            this.YearToDatesDetail});
            this.YearToDatesReport.DataMember = "YearToDates";
            this.YearToDatesReport.Level = 1;
            this.YearToDatesReport.Name = "YearToDatesReport";
            // 
            // YearToDatesHeader
            // 
            this.YearToDatesHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.YearToDatesLabel,
            this.YearToDatesTaxYearCaption,
            this.YearToDatesPayDateCaption,
            this.YearToDatesGrossCaption,
            this.YearToDatesTaxableCaption,
            this.YearToDatesTaxCaption,
            this.YearToDatesNICaption,
            this.YearToDatesNetCaption});
            this.YearToDatesHeader.HeightF = 62F;
            this.YearToDatesHeader.Name = "YearToDatesHeader";
            // 
            // YearToDatesLabel
            // 
            this.YearToDatesLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.YearToDatesLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 14F);
            this.YearToDatesLabel.Name = "YearToDatesLabel";
            this.YearToDatesLabel.SizeF = new System.Drawing.SizeF(727F, 22F);
            this.YearToDatesLabel.Text = "Year To Date";
            // 
            // YearToDatesTaxYearCaption
            // 
            this.YearToDatesTaxYearCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesTaxYearCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.YearToDatesTaxYearCaption.Name = "YearToDatesTaxYearCaption";
            this.YearToDatesTaxYearCaption.SizeF = new System.Drawing.SizeF(70F, 18F);
            this.YearToDatesTaxYearCaption.Text = "Tax Year";
            // 
            // YearToDatesPayDateCaption
            // 
            this.YearToDatesPayDateCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesPayDateCaption.LocationFloat = new DevExpress.Utils.PointFloat(70F, 40F);
            this.YearToDatesPayDateCaption.Name = "YearToDatesPayDateCaption";
            this.YearToDatesPayDateCaption.SizeF = new System.Drawing.SizeF(90F, 18F);
            this.YearToDatesPayDateCaption.Text = "Pay Date";
            // 
            // YearToDatesGrossCaption
            // 
            this.YearToDatesGrossCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesGrossCaption.LocationFloat = new DevExpress.Utils.PointFloat(160F, 40F);
            this.YearToDatesGrossCaption.Name = "YearToDatesGrossCaption";
            this.YearToDatesGrossCaption.SizeF = new System.Drawing.SizeF(85F, 18F);
            this.YearToDatesGrossCaption.Text = "Gross";
            // 
            // YearToDatesTaxableCaption
            // 
            this.YearToDatesTaxableCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesTaxableCaption.LocationFloat = new DevExpress.Utils.PointFloat(245F, 40F);
            this.YearToDatesTaxableCaption.Name = "YearToDatesTaxableCaption";
            this.YearToDatesTaxableCaption.SizeF = new System.Drawing.SizeF(85F, 18F);
            this.YearToDatesTaxableCaption.Text = "Taxable";
            // 
            // YearToDatesTaxCaption
            // 
            this.YearToDatesTaxCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesTaxCaption.LocationFloat = new DevExpress.Utils.PointFloat(330F, 40F);
            this.YearToDatesTaxCaption.Name = "YearToDatesTaxCaption";
            this.YearToDatesTaxCaption.SizeF = new System.Drawing.SizeF(80F, 18F);
            this.YearToDatesTaxCaption.Text = "Tax";
            // 
            // YearToDatesNICaption
            // 
            this.YearToDatesNICaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesNICaption.LocationFloat = new DevExpress.Utils.PointFloat(410F, 40F);
            this.YearToDatesNICaption.Name = "YearToDatesNICaption";
            this.YearToDatesNICaption.SizeF = new System.Drawing.SizeF(80F, 18F);
            this.YearToDatesNICaption.Text = "NI";
            // 
            // YearToDatesNetCaption
            // 
            this.YearToDatesNetCaption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.YearToDatesNetCaption.LocationFloat = new DevExpress.Utils.PointFloat(490F, 40F);
            this.YearToDatesNetCaption.Name = "YearToDatesNetCaption";
            this.YearToDatesNetCaption.SizeF = new System.Drawing.SizeF(85F, 18F);
            this.YearToDatesNetCaption.Text = "Net";
            // 
            // YearToDatesDetail
            // 
            this.YearToDatesDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.YearToDatesTaxYearLabel,
            this.YearToDatesPayDateLabel,
            this.YearToDatesGrossLabel,
            this.YearToDatesTaxableLabel,
            this.YearToDatesTaxLabel,
            this.YearToDatesNILabel,
            this.YearToDatesNetLabel});
            this.YearToDatesDetail.HeightF = 20F;
            this.YearToDatesDetail.Name = "YearToDatesDetail";
            // 
            // YearToDatesTaxYearLabel
            // 
            this.YearToDatesTaxYearLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.TaxYear")});
            this.YearToDatesTaxYearLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.YearToDatesTaxYearLabel.Name = "YearToDatesTaxYearLabel";
            this.YearToDatesTaxYearLabel.SizeF = new System.Drawing.SizeF(70F, 18F);
            // 
            // YearToDatesPayDateLabel
            // 
            this.YearToDatesPayDateLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.PayDate", "{0:dd/MM/yyyy}")});
            this.YearToDatesPayDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(70F, 0F);
            this.YearToDatesPayDateLabel.Name = "YearToDatesPayDateLabel";
            this.YearToDatesPayDateLabel.SizeF = new System.Drawing.SizeF(90F, 18F);
            // 
            // YearToDatesGrossLabel
            // 
            this.YearToDatesGrossLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.TotalGrossEarnings", "{0:0.00}")});
            this.YearToDatesGrossLabel.LocationFloat = new DevExpress.Utils.PointFloat(160F, 0F);
            this.YearToDatesGrossLabel.Name = "YearToDatesGrossLabel";
            this.YearToDatesGrossLabel.SizeF = new System.Drawing.SizeF(85F, 18F);
            // 
            // YearToDatesTaxableLabel
            // 
            this.YearToDatesTaxableLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.TotalTaxableEarnings", "{0:0.00}")});
            this.YearToDatesTaxableLabel.LocationFloat = new DevExpress.Utils.PointFloat(245F, 0F);
            this.YearToDatesTaxableLabel.Name = "YearToDatesTaxableLabel";
            this.YearToDatesTaxableLabel.SizeF = new System.Drawing.SizeF(85F, 18F);
            // 
            // YearToDatesTaxLabel
            // 
            this.YearToDatesTaxLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.TaxPaid", "{0:0.00}")});
            this.YearToDatesTaxLabel.LocationFloat = new DevExpress.Utils.PointFloat(330F, 0F);
            this.YearToDatesTaxLabel.Name = "YearToDatesTaxLabel";
            this.YearToDatesTaxLabel.SizeF = new System.Drawing.SizeF(80F, 18F);
            // 
            // YearToDatesNILabel
            // 
            this.YearToDatesNILabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.NiPaid", "{0:0.00}")});
            this.YearToDatesNILabel.LocationFloat = new DevExpress.Utils.PointFloat(410F, 0F);
            this.YearToDatesNILabel.Name = "YearToDatesNILabel";
            this.YearToDatesNILabel.SizeF = new System.Drawing.SizeF(80F, 18F);
            // 
            // YearToDatesNetLabel
            // 
            this.YearToDatesNetLabel.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "YearToDates.NetPay", "{0:0.00}")});
            this.YearToDatesNetLabel.LocationFloat = new DevExpress.Utils.PointFloat(490F, 0F);
            this.YearToDatesNetLabel.Name = "YearToDatesNetLabel";
            this.YearToDatesNetLabel.SizeF = new System.Drawing.SizeF(85F, 18F);
            // 
            // EmployeeSARReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportHeader,
            this.Detail,
            this.PayPeriodsReport,
            this.YearToDatesReport});
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            this.Name = "EmployeeSARReport";

        }

        #endregion

        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel TitleLabel;
        private DevExpress.XtraReports.UI.XRLabel EmployeeDetailsLabel;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel FullNameCaption;
        private DevExpress.XtraReports.UI.XRLabel FullNameLabel;
        private DevExpress.XtraReports.UI.XRLabel DateOfBirthCaption;
        private DevExpress.XtraReports.UI.XRLabel DateOfBirthLabel;
        private DevExpress.XtraReports.UI.XRLabel NINumberCaption;
        private DevExpress.XtraReports.UI.XRLabel NINumberLabel;
        private DevExpress.XtraReports.UI.XRLabel AddressCaption;
        private DevExpress.XtraReports.UI.XRLabel AddressLabel;
        private DevExpress.XtraReports.UI.XRLabel PostcodeCaption;
        private DevExpress.XtraReports.UI.XRLabel PostcodeLabel;
        private DevExpress.XtraReports.UI.XRLabel MobileCaption;
        private DevExpress.XtraReports.UI.XRLabel MobileLabel;
        private DevExpress.XtraReports.UI.XRLabel PayrollIdCaption;
        private DevExpress.XtraReports.UI.XRLabel PayrollIdLabel;
        private DevExpress.XtraReports.UI.XRLabel EmployeeIdCaption;
        private DevExpress.XtraReports.UI.XRLabel EmployeeIdLabel;
        private DevExpress.XtraReports.UI.XRLabel EmployerCaption;
        private DevExpress.XtraReports.UI.XRLabel EmployerLabel;
        private DevExpress.XtraReports.UI.XRLabel TaxReferenceCaption;
        private DevExpress.XtraReports.UI.XRLabel TaxReferenceLabel;
        private DevExpress.XtraReports.UI.XRLabel JobTitleCaption;
        private DevExpress.XtraReports.UI.XRLabel JobTitleLabel;
        private DevExpress.XtraReports.UI.XRLabel StartDateCaption;
        private DevExpress.XtraReports.UI.XRLabel StartDateLabel;
        private DevExpress.XtraReports.UI.DetailReportBand PayPeriodsReport;
        private DevExpress.XtraReports.UI.ReportHeaderBand PayPeriodsHeader;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsTaxYearCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPeriodNoCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPayFrequencyCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPayDateCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsGrossCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsTaxCaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsNICaption;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsNetCaption;
        private DevExpress.XtraReports.UI.DetailBand PayPeriodsDetail;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsTaxYearLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPeriodNoLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPayFrequencyLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsPayDateLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsGrossLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsTaxLabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsNILabel;
        private DevExpress.XtraReports.UI.XRLabel PayPeriodsNetLabel;
        private DevExpress.XtraReports.UI.DetailReportBand YearToDatesReport;
        private DevExpress.XtraReports.UI.ReportHeaderBand YearToDatesHeader;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxYearCaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesPayDateCaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesGrossCaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxableCaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxCaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesNICaption;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesNetCaption;
        private DevExpress.XtraReports.UI.DetailBand YearToDatesDetail;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxYearLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesPayDateLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesGrossLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxableLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesTaxLabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesNILabel;
        private DevExpress.XtraReports.UI.XRLabel YearToDatesNetLabel;
    }
}
