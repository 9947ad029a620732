namespace DaltaRen.UI.Controls
{
    partial class DashboardControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardControl));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint("Mon 01/01", new object[] { 3D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint("Tue 02/01", new object[] { 3D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint("Wed 03/01", new object[] { 3D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint("Thu 04/01", new object[] { 1D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint("Fri 05/01", new object[] { 1D });
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint6 = new DevExpress.XtraCharts.SeriesPoint("Mon 01/01", new object[] { 3D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint7 = new DevExpress.XtraCharts.SeriesPoint("Tue 02/01", new object[] { 7D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint8 = new DevExpress.XtraCharts.SeriesPoint("Wed 03/01", new object[] { 15D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint9 = new DevExpress.XtraCharts.SeriesPoint("Thu 04/01", new object[] { 2D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint10 = new DevExpress.XtraCharts.SeriesPoint("Fri 05/01", new object[] { 2D });
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.RectangleGradientFillOptions rectangleGradientFillOptions1 = new DevExpress.XtraCharts.RectangleGradientFillOptions();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint11 = new DevExpress.XtraCharts.SeriesPoint("Mon 01/01", new object[] { 2D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint12 = new DevExpress.XtraCharts.SeriesPoint("Tue 02/01", new object[] { 0D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint13 = new DevExpress.XtraCharts.SeriesPoint("Wed 03/01", new object[] { 0D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint14 = new DevExpress.XtraCharts.SeriesPoint("Thu 04/01", new object[] { 0D });
            DevExpress.XtraCharts.SeriesPoint seriesPoint15 = new DevExpress.XtraCharts.SeriesPoint("Fri 05/01", new object[] { 0D });
            this.chartDateSummary = new DevExpress.XtraCharts.ChartControl();
            this.labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.imageIndicatorComponent1 = new DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent();
            this.labelComponent3 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleRangeBarComponent3 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent3 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.labelComponent4 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleRangeBarComponent4 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent4 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.grpErrors = new DevExpress.XtraEditors.GroupControl();
            this.picErrors = new DevExpress.XtraEditors.PictureEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.picClientProgress = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.cmdZoomOut = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListZoomOut = new System.Windows.Forms.ImageList(this.components);
            this.cmdZoomIn = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListZoomIn = new System.Windows.Forms.ImageList(this.components);
            this.cmdScrollRight = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdScrollLeft = new DaltaRen.UI.Components.BureauSimpleButton();
            this.arcScaleRangeBarComponent6 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent6 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.imageIndicatorComponent4 = new DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent();
            this.labelComponent6 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleRangeBarComponent2 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent2 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.imageIndicatorComponent2 = new DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent();
            this.labelComponent2 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.grpWarnings = new DevExpress.XtraEditors.GroupControl();
            this.picWarnings = new DevExpress.XtraEditors.PictureEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.picOverdue = new DevExpress.XtraEditors.PictureEdit();
            this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.labelComponent10 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleRangeBarComponent9 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent9 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.imageIndicatorComponent8 = new DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent();
            this.labelComponent11 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleRangeBarComponent10 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.arcScaleComponent10 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            ((System.ComponentModel.ISupportInitialize)(this.chartDateSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpErrors)).BeginInit();
            this.grpErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClientProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWarnings)).BeginInit();
            this.grpWarnings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarnings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOverdue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent10)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.Size = new System.Drawing.Size(1085, 640);
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
            this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
            // 
            // imgListSave
            // 
            this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
            this.imgListSave.Images.SetKeyName(0, "82641-save-v1.png");
            this.imgListSave.Images.SetKeyName(1, "82641-save-disabled-v1.png");
            // 
            // imgListLeftArrow
            // 
            this.imgListLeftArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLeftArrow.ImageStream")));
            this.imgListLeftArrow.Images.SetKeyName(0, "82643-left-arrow-v3.png");
            this.imgListLeftArrow.Images.SetKeyName(1, "82643-left-arrow-disabled-v3.png");
            // 
            // imgListRightArrow
            // 
            this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
            this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
            this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
            // 
            // imgListBack
            // 
            this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
            this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
            // 
            // imgListUpArrow
            // 
            this.imgListUpArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUpArrow.ImageStream")));
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-disabled-v3.png");
            // 
            // imgListDownArrow
            // 
            this.imgListDownArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDownArrow.ImageStream")));
            this.imgListDownArrow.Images.SetKeyName(0, "83643-move-task-down-v3.png");
            this.imgListDownArrow.Images.SetKeyName(1, "83643-move-task-down-disabled-v3.png");
            // 
            // imgListMarkComplete
            // 
            this.imgListMarkComplete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkComplete.ImageStream")));
            this.imgListMarkComplete.Images.SetKeyName(0, "82643-mark-task-complete-v1.png");
            this.imgListMarkComplete.Images.SetKeyName(1, "82643-mark-task-complete-disabled-v1.png");
            // 
            // imgListMarkNotRequired
            // 
            this.imgListMarkNotRequired.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkNotRequired.ImageStream")));
            this.imgListMarkNotRequired.Images.SetKeyName(0, "82643-mark-task-not-required-v1.png");
            this.imgListMarkNotRequired.Images.SetKeyName(1, "82643-mark-task-not-required-disabled-v1.png");
            // 
            // chartDateSummary
            // 
            this.chartDateSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartDateSummary.AppearanceNameSerializable = "Light";
            this.chartDateSummary.BorderOptions.Color = System.Drawing.Color.White;
            this.chartDateSummary.DataBindings = null;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chartDateSummary.Diagram = xyDiagram1;
            this.chartDateSummary.Legend.Name = "Default Legend";
            this.chartDateSummary.Location = new System.Drawing.Point(6, 21);
            this.chartDateSummary.Name = "chartDateSummary";
            series1.Name = "Companies";
            series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint1,
            seriesPoint2,
            seriesPoint3,
            seriesPoint4,
            seriesPoint5});
            series2.Name = "Tasks";
            series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint6,
            seriesPoint7,
            seriesPoint8,
            seriesPoint9,
            seriesPoint10});
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
            rectangleGradientFillOptions1.GradientMode = DevExpress.XtraCharts.RectangleGradientMode.BottomRightToTopLeft;
            sideBySideBarSeriesView1.FillStyle.Options = rectangleGradientFillOptions1;
            series2.View = sideBySideBarSeriesView1;
            series3.Name = "Overdue";
            series3.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint11,
            seriesPoint12,
            seriesPoint13,
            seriesPoint14,
            seriesPoint15});
            this.chartDateSummary.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3};
            this.chartDateSummary.Size = new System.Drawing.Size(1047, 329);
            this.chartDateSummary.TabIndex = 52;
            // 
            // labelComponent1
            // 
            this.labelComponent1.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent1.Name = "circularGauge3_Label1";
            this.labelComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(205F, 93F);
            this.labelComponent1.Size = new System.Drawing.SizeF(50F, 40F);
            this.labelComponent1.Text = "95";
            this.labelComponent1.ZOrder = -1001;
            // 
            // imageIndicatorComponent1
            // 
            this.imageIndicatorComponent1.Image = ((System.Drawing.Image)(resources.GetObject("imageIndicatorComponent1.Image")));
            this.imageIndicatorComponent1.Name = "circularGauge1_ImageIndicator1";
            this.imageIndicatorComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(123F, 125F);
            this.imageIndicatorComponent1.ZOrder = -1001;
            // 
            // labelComponent3
            // 
            this.labelComponent3.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent3.Name = "circularGauge3_Label1";
            this.labelComponent3.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(205F, 93F);
            this.labelComponent3.Size = new System.Drawing.SizeF(50F, 40F);
            this.labelComponent3.Text = "95";
            this.labelComponent3.ZOrder = -1001;
            // 
            // arcScaleRangeBarComponent3
            // 
            this.arcScaleRangeBarComponent3.ArcScale = this.arcScaleComponent3;
            this.arcScaleRangeBarComponent3.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent3.RoundedCaps = true;
            this.arcScaleRangeBarComponent3.ShowBackground = true;
            this.arcScaleRangeBarComponent3.StartOffset = 79F;
            this.arcScaleRangeBarComponent3.ZOrder = -10;
            // 
            // arcScaleComponent3
            // 
            this.arcScaleComponent3.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent3.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent3.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent3.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent3.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.arcScaleComponent3.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            this.arcScaleComponent3.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent3.EndAngle = -45F;
            this.arcScaleComponent3.MajorTickCount = 0;
            this.arcScaleComponent3.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent3.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent3.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_1;
            this.arcScaleComponent3.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleComponent3.MaxValue = 100F;
            this.arcScaleComponent3.MinorTickCount = 0;
            this.arcScaleComponent3.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent3.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_2;
            this.arcScaleComponent3.Name = "scale1";
            this.arcScaleComponent3.StartAngle = -270F;
            this.arcScaleComponent3.Value = 40F;
            // 
            // labelComponent4
            // 
            this.labelComponent4.Name = null;
            // 
            // arcScaleRangeBarComponent4
            // 
            this.arcScaleRangeBarComponent4.Name = null;
            // 
            // arcScaleComponent4
            // 
            this.arcScaleComponent4.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent4.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent4.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent4.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent4.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(0F, 0F);
            this.arcScaleComponent4.Name = null;
            // 
            // grpErrors
            // 
            this.grpErrors.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.grpErrors.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.grpErrors.Appearance.Options.UseBackColor = true;
            this.grpErrors.Appearance.Options.UseBorderColor = true;
            this.grpErrors.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.grpErrors.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.grpErrors.AppearanceCaption.Options.UseBackColor = true;
            this.grpErrors.AppearanceCaption.Options.UseForeColor = true;
            this.grpErrors.AppearanceCaption.Options.UseImage = true;
            this.grpErrors.AppearanceCaption.Options.UseTextOptions = true;
            this.grpErrors.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.grpErrors.Controls.Add(this.picErrors);
            this.grpErrors.Location = new System.Drawing.Point(21, 16);
            this.grpErrors.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.grpErrors.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpErrors.Name = "grpErrors";
            this.grpErrors.Size = new System.Drawing.Size(170, 170);
            this.grpErrors.TabIndex = 55;
            this.grpErrors.Text = "Errors";
            this.grpErrors.Click += new System.EventHandler(this.Errors_Click);
            // 
            // picErrors
            // 
            this.picErrors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picErrors.EditValue = global::DaltaRen.UI.Properties.Resources._82643_errors_80px_v1;
            this.picErrors.Location = new System.Drawing.Point(6, 24);
            this.picErrors.Name = "picErrors";
            this.picErrors.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.picErrors.Properties.Appearance.Options.UseForeColor = true;
            this.picErrors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picErrors.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.picErrors.Properties.Caption.Appearance.Options.UseForeColor = true;
            this.picErrors.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picErrors.Properties.ZoomAccelerationFactor = 1D;
            this.picErrors.Size = new System.Drawing.Size(159, 141);
            this.picErrors.TabIndex = 56;
            this.picErrors.Click += new System.EventHandler(this.Errors_Click);
            // 
            // groupControl3
            // 
            this.groupControl3.Appearance.BackColor = System.Drawing.Color.White;
            this.groupControl3.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl3.Appearance.Options.UseBackColor = true;
            this.groupControl3.Appearance.Options.UseBorderColor = true;
            this.groupControl3.Appearance.Options.UseFont = true;
            this.groupControl3.Appearance.Options.UseForeColor = true;
            this.groupControl3.Appearance.Options.UseImage = true;
            this.groupControl3.Appearance.Options.UseTextOptions = true;
            this.groupControl3.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl3.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.groupControl3.AppearanceCaption.Options.UseBackColor = true;
            this.groupControl3.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl3.Controls.Add(this.picClientProgress);
            this.groupControl3.Location = new System.Drawing.Point(588, 16);
            this.groupControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.groupControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(170, 170);
            this.groupControl3.TabIndex = 56;
            this.groupControl3.Text = "Client Progress";
            this.groupControl3.Click += new System.EventHandler(this.ClientProgress_Click);
            // 
            // picClientProgress
            // 
            this.picClientProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClientProgress.EditValue = global::DaltaRen.UI.Properties.Resources._82643_completed_payrolls_80px_v1;
            this.picClientProgress.Location = new System.Drawing.Point(6, 24);
            this.picClientProgress.Name = "picClientProgress";
            this.picClientProgress.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.picClientProgress.Properties.Appearance.Options.UseForeColor = true;
            this.picClientProgress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picClientProgress.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.picClientProgress.Properties.Caption.Appearance.Options.UseForeColor = true;
            this.picClientProgress.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picClientProgress.Properties.ZoomAccelerationFactor = 1D;
            this.picClientProgress.Size = new System.Drawing.Size(159, 141);
            this.picClientProgress.TabIndex = 59;
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 560);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1085, 80);
            this.panelControl_Bottom.TabIndex = 57;
            // 
            // groupControl4
            // 
            this.groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl4.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl4.Appearance.Options.UseBorderColor = true;
            this.groupControl4.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl4.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.groupControl4.AppearanceCaption.Options.UseBackColor = true;
            this.groupControl4.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl4.Controls.Add(this.cmdZoomOut);
            this.groupControl4.Controls.Add(this.cmdZoomIn);
            this.groupControl4.Controls.Add(this.cmdScrollRight);
            this.groupControl4.Controls.Add(this.cmdScrollLeft);
            this.groupControl4.Controls.Add(this.chartDateSummary);
            this.groupControl4.Location = new System.Drawing.Point(21, 192);
            this.groupControl4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(1056, 365);
            this.groupControl4.TabIndex = 56;
            this.groupControl4.Text = "Work Schedule";
            // 
            // cmdZoomOut
            // 
            this.cmdZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdZoomOut.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.cmdZoomOut.Appearance.Options.UseBackColor = true;
            this.cmdZoomOut.Appearance.Options.UseBorderColor = true;
            this.cmdZoomOut.Appearance.Options.UseForeColor = true;
            this.cmdZoomOut.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("cmdZoomOut.Image")));
            this.cmdZoomOut.ImageIndex = 0;
            this.cmdZoomOut.ImageList = this.imgListZoomOut;
            this.cmdZoomOut.Location = new System.Drawing.Point(1009, 270);
            this.cmdZoomOut.Name = "cmdZoomOut";
            this.cmdZoomOut.Size = new System.Drawing.Size(36, 31);
            this.cmdZoomOut.TabIndex = 56;
            this.cmdZoomOut.Click += new System.EventHandler(this.cmdZoomOut_Click);
            // 
            // imgListZoomOut
            // 
            this.imgListZoomOut.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListZoomOut.ImageStream")));
            this.imgListZoomOut.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListZoomOut.Images.SetKeyName(0, "82643-zoomed-out-v1.png");
            this.imgListZoomOut.Images.SetKeyName(1, "82643-zoomed-out-disabled-v1.png");
            // 
            // cmdZoomIn
            // 
            this.cmdZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdZoomIn.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdZoomIn.Appearance.ForeColor = System.Drawing.Color.Black;
            this.cmdZoomIn.Appearance.Options.UseBackColor = true;
            this.cmdZoomIn.Appearance.Options.UseBorderColor = true;
            this.cmdZoomIn.Appearance.Options.UseForeColor = true;
            this.cmdZoomIn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("cmdZoomIn.Image")));
            this.cmdZoomIn.ImageIndex = 0;
            this.cmdZoomIn.ImageList = this.imgListZoomIn;
            this.cmdZoomIn.Location = new System.Drawing.Point(967, 270);
            this.cmdZoomIn.Name = "cmdZoomIn";
            this.cmdZoomIn.Size = new System.Drawing.Size(36, 31);
            this.cmdZoomIn.TabIndex = 55;
            this.cmdZoomIn.Click += new System.EventHandler(this.cmdZoomIn_Click);
            // 
            // imgListZoomIn
            // 
            this.imgListZoomIn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListZoomIn.ImageStream")));
            this.imgListZoomIn.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListZoomIn.Images.SetKeyName(0, "82643-zoomed-in-v1.png");
            this.imgListZoomIn.Images.SetKeyName(1, "82643-zoomed-in-disabled-v1.png");
            // 
            // cmdScrollRight
            // 
            this.cmdScrollRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdScrollRight.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdScrollRight.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdScrollRight.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.cmdScrollRight.Appearance.Options.UseBackColor = true;
            this.cmdScrollRight.Appearance.Options.UseBorderColor = true;
            this.cmdScrollRight.Appearance.Options.UseForeColor = true;
            this.cmdScrollRight.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("cmdScrollRight.Image")));
            this.cmdScrollRight.ImageIndex = 0;
            this.cmdScrollRight.ImageList = this.imgListRightArrow;
            this.cmdScrollRight.Location = new System.Drawing.Point(1009, 307);
            this.cmdScrollRight.Name = "cmdScrollRight";
            this.cmdScrollRight.Size = new System.Drawing.Size(36, 31);
            this.cmdScrollRight.TabIndex = 54;
            this.cmdScrollRight.Click += new System.EventHandler(this.cmdScrollRight_Click);
            // 
            // cmdScrollLeft
            // 
            this.cmdScrollLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdScrollLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdScrollLeft.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdScrollLeft.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.cmdScrollLeft.Appearance.Options.UseBackColor = true;
            this.cmdScrollLeft.Appearance.Options.UseBorderColor = true;
            this.cmdScrollLeft.Appearance.Options.UseForeColor = true;
            this.cmdScrollLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdScrollLeft.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("cmdScrollLeft.Image")));
            this.cmdScrollLeft.ImageIndex = 0;
            this.cmdScrollLeft.ImageList = this.imgListLeftArrow;
            this.cmdScrollLeft.Location = new System.Drawing.Point(967, 307);
            this.cmdScrollLeft.Name = "cmdScrollLeft";
            this.cmdScrollLeft.Size = new System.Drawing.Size(36, 31);
            this.cmdScrollLeft.TabIndex = 53;
            this.cmdScrollLeft.Click += new System.EventHandler(this.cmdScrollLeft_Click);
            // 
            // arcScaleRangeBarComponent6
            // 
            this.arcScaleRangeBarComponent6.ArcScale = this.arcScaleComponent6;
            this.arcScaleRangeBarComponent6.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent6.RoundedCaps = true;
            this.arcScaleRangeBarComponent6.ShowBackground = true;
            this.arcScaleRangeBarComponent6.StartOffset = 79F;
            this.arcScaleRangeBarComponent6.ZOrder = -10;
            // 
            // arcScaleComponent6
            // 
            this.arcScaleComponent6.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent6.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent6.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent6.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent6.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.arcScaleComponent6.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            this.arcScaleComponent6.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent6.EndAngle = -45F;
            this.arcScaleComponent6.MajorTickCount = 0;
            this.arcScaleComponent6.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent6.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent6.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_1;
            this.arcScaleComponent6.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleComponent6.MaxValue = 100F;
            this.arcScaleComponent6.MinorTickCount = 0;
            this.arcScaleComponent6.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent6.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_2;
            this.arcScaleComponent6.Name = "scale1";
            this.arcScaleComponent6.StartAngle = -270F;
            this.arcScaleComponent6.Value = 40F;
            // 
            // imageIndicatorComponent4
            // 
            this.imageIndicatorComponent4.Image = ((System.Drawing.Image)(resources.GetObject("imageIndicatorComponent4.Image")));
            this.imageIndicatorComponent4.Name = "circularGauge1_ImageIndicator1";
            this.imageIndicatorComponent4.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(123F, 125F);
            this.imageIndicatorComponent4.ZOrder = -1001;
            // 
            // labelComponent6
            // 
            this.labelComponent6.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent6.Name = "circularGauge3_Label1";
            this.labelComponent6.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(205F, 93F);
            this.labelComponent6.Size = new System.Drawing.SizeF(50F, 40F);
            this.labelComponent6.Text = "95";
            this.labelComponent6.ZOrder = -1001;
            // 
            // arcScaleRangeBarComponent2
            // 
            this.arcScaleRangeBarComponent2.ArcScale = this.arcScaleComponent2;
            this.arcScaleRangeBarComponent2.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent2.RoundedCaps = true;
            this.arcScaleRangeBarComponent2.ShowBackground = true;
            this.arcScaleRangeBarComponent2.StartOffset = 79F;
            this.arcScaleRangeBarComponent2.ZOrder = -10;
            // 
            // arcScaleComponent2
            // 
            this.arcScaleComponent2.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent2.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent2.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent2.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent2.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.arcScaleComponent2.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            this.arcScaleComponent2.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent2.EndAngle = -45F;
            this.arcScaleComponent2.MajorTickCount = 0;
            this.arcScaleComponent2.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent2.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent2.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_1;
            this.arcScaleComponent2.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleComponent2.MaxValue = 100F;
            this.arcScaleComponent2.MinorTickCount = 0;
            this.arcScaleComponent2.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent2.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_2;
            this.arcScaleComponent2.Name = "scale1";
            this.arcScaleComponent2.StartAngle = -270F;
            this.arcScaleComponent2.Value = 40F;
            // 
            // imageIndicatorComponent2
            // 
            this.imageIndicatorComponent2.Image = ((System.Drawing.Image)(resources.GetObject("imageIndicatorComponent2.Image")));
            this.imageIndicatorComponent2.Name = "circularGauge1_ImageIndicator1";
            this.imageIndicatorComponent2.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(123F, 125F);
            this.imageIndicatorComponent2.ZOrder = -1001;
            // 
            // labelComponent2
            // 
            this.labelComponent2.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent2.Name = "circularGauge3_Label1";
            this.labelComponent2.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(205F, 93F);
            this.labelComponent2.Size = new System.Drawing.SizeF(50F, 40F);
            this.labelComponent2.Text = "95";
            this.labelComponent2.ZOrder = -1001;
            // 
            // grpWarnings
            // 
            this.grpWarnings.Appearance.BackColor = System.Drawing.Color.White;
            this.grpWarnings.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.grpWarnings.Appearance.Options.UseBackColor = true;
            this.grpWarnings.Appearance.Options.UseBorderColor = true;
            this.grpWarnings.Appearance.Options.UseFont = true;
            this.grpWarnings.Appearance.Options.UseForeColor = true;
            this.grpWarnings.Appearance.Options.UseImage = true;
            this.grpWarnings.Appearance.Options.UseTextOptions = true;
            this.grpWarnings.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.grpWarnings.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.grpWarnings.AppearanceCaption.Options.UseBackColor = true;
            this.grpWarnings.AppearanceCaption.Options.UseForeColor = true;
            this.grpWarnings.Controls.Add(this.picWarnings);
            this.grpWarnings.Location = new System.Drawing.Point(215, 16);
            this.grpWarnings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.grpWarnings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpWarnings.Name = "grpWarnings";
            this.grpWarnings.Size = new System.Drawing.Size(170, 170);
            this.grpWarnings.TabIndex = 56;
            this.grpWarnings.Text = "Warnings";
            this.grpWarnings.Click += new System.EventHandler(this.Warnings_Click);
            // 
            // picWarnings
            // 
            this.picWarnings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWarnings.EditValue = global::DaltaRen.UI.Properties.Resources._82643_warnings_80px_v1;
            this.picWarnings.Location = new System.Drawing.Point(5, 24);
            this.picWarnings.Name = "picWarnings";
            this.picWarnings.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.picWarnings.Properties.Appearance.Options.UseForeColor = true;
            this.picWarnings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picWarnings.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.picWarnings.Properties.Caption.Appearance.Options.UseForeColor = true;
            this.picWarnings.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picWarnings.Properties.ZoomAccelerationFactor = 1D;
            this.picWarnings.Size = new System.Drawing.Size(159, 141);
            this.picWarnings.TabIndex = 57;
            this.picWarnings.Click += new System.EventHandler(this.Warnings_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.groupControl2.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl2.Appearance.Options.UseBackColor = true;
            this.groupControl2.Appearance.Options.UseBorderColor = true;
            this.groupControl2.Appearance.Options.UseFont = true;
            this.groupControl2.Appearance.Options.UseForeColor = true;
            this.groupControl2.Appearance.Options.UseImage = true;
            this.groupControl2.Appearance.Options.UseTextOptions = true;
            this.groupControl2.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.groupControl2.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.groupControl2.AppearanceCaption.Options.UseBackColor = true;
            this.groupControl2.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl2.Controls.Add(this.picOverdue);
            this.groupControl2.Location = new System.Drawing.Point(401, 16);
            this.groupControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(170, 170);
            this.groupControl2.TabIndex = 56;
            this.groupControl2.Text = "Overdue Tasks";
            this.groupControl2.Click += new System.EventHandler(this.OverdueTasks_Click);
            // 
            // picOverdue
            // 
            this.picOverdue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOverdue.EditValue = global::DaltaRen.UI.Properties.Resources._82643_overdue_80px_v1;
            this.picOverdue.Location = new System.Drawing.Point(6, 24);
            this.picOverdue.Name = "picOverdue";
            this.picOverdue.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.picOverdue.Properties.Appearance.Options.UseForeColor = true;
            this.picOverdue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picOverdue.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.picOverdue.Properties.Caption.Appearance.Options.UseForeColor = true;
            this.picOverdue.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picOverdue.Properties.ZoomAccelerationFactor = 1D;
            this.picOverdue.Size = new System.Drawing.Size(159, 141);
            this.picOverdue.TabIndex = 58;
            this.picOverdue.Click += new System.EventHandler(this.OverdueTasks_Click);
            // 
            // circularGauge1
            // 
            this.circularGauge1.Bounds = new System.Drawing.Rectangle(6, 5, 150, 130);
            this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponent10});
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.RangeBars.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent[] {
            this.arcScaleRangeBarComponent9});
            this.circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
            this.arcScaleComponent9});
            // 
            // labelComponent10
            // 
            this.labelComponent10.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent10.Name = "circularGauge3_Label1";
            this.labelComponent10.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(105F, 93F);
            this.labelComponent10.Size = new System.Drawing.SizeF(120F, 40F);
            this.labelComponent10.Text = "0";
            this.labelComponent10.ZOrder = -1001;
            // 
            // arcScaleRangeBarComponent9
            // 
            this.arcScaleRangeBarComponent9.ArcScale = this.arcScaleComponent9;
            this.arcScaleRangeBarComponent9.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent9.RoundedCaps = true;
            this.arcScaleRangeBarComponent9.ShowBackground = true;
            this.arcScaleRangeBarComponent9.StartOffset = 79F;
            this.arcScaleRangeBarComponent9.ZOrder = -10;
            // 
            // arcScaleComponent9
            // 
            this.arcScaleComponent9.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent9.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent9.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent9.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent9.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.arcScaleComponent9.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            this.arcScaleComponent9.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent9.EndAngle = -45F;
            this.arcScaleComponent9.MajorTickCount = 0;
            this.arcScaleComponent9.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent9.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent9.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_1;
            this.arcScaleComponent9.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleComponent9.MaxValue = 100F;
            this.arcScaleComponent9.MinorTickCount = 0;
            this.arcScaleComponent9.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent9.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_2;
            this.arcScaleComponent9.Name = "scale1";
            this.arcScaleComponent9.StartAngle = -270F;
            // 
            // imageIndicatorComponent8
            // 
            this.imageIndicatorComponent8.Image = ((System.Drawing.Image)(resources.GetObject("imageIndicatorComponent8.Image")));
            this.imageIndicatorComponent8.Name = "circularGauge1_ImageIndicator1";
            this.imageIndicatorComponent8.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(123F, 125F);
            this.imageIndicatorComponent8.ZOrder = -1001;
            // 
            // labelComponent11
            // 
            this.labelComponent11.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent11.Name = "circularGauge3_Label1";
            this.labelComponent11.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(105F, 93F);
            this.labelComponent11.Size = new System.Drawing.SizeF(120F, 40F);
            this.labelComponent11.Text = "0";
            this.labelComponent11.ZOrder = -1001;
            // 
            // arcScaleRangeBarComponent10
            // 
            this.arcScaleRangeBarComponent10.ArcScale = this.arcScaleComponent10;
            this.arcScaleRangeBarComponent10.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent10.RoundedCaps = true;
            this.arcScaleRangeBarComponent10.ShowBackground = true;
            this.arcScaleRangeBarComponent10.StartOffset = 79F;
            this.arcScaleRangeBarComponent10.ZOrder = -10;
            // 
            // arcScaleComponent10
            // 
            this.arcScaleComponent10.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent10.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent10.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent10.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent10.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.arcScaleComponent10.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            this.arcScaleComponent10.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent10.EndAngle = -45F;
            this.arcScaleComponent10.MajorTickCount = 0;
            this.arcScaleComponent10.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent10.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent10.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_1;
            this.arcScaleComponent10.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleComponent10.MaxValue = 100F;
            this.arcScaleComponent10.MinorTickCount = 0;
            this.arcScaleComponent10.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent10.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style28_2;
            this.arcScaleComponent10.Name = "scale1";
            this.arcScaleComponent10.StartAngle = -270F;
            // 
            // DashboardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpErrors);
            this.Controls.Add(this.groupControl4);
            this.Controls.Add(this.panelControl_Bottom);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.grpWarnings);
            this.Controls.Add(this.groupControl2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DashboardControl";
            this.Size = new System.Drawing.Size(1085, 640);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            this.Controls.SetChildIndex(this.grpWarnings, 0);
            this.Controls.SetChildIndex(this.groupControl3, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.groupControl4, 0);
            this.Controls.SetChildIndex(this.grpErrors, 0);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDateSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpErrors)).EndInit();
            this.grpErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClientProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWarnings)).EndInit();
            this.grpWarnings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWarnings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOverdue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageIndicatorComponent8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent10)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartDateSummary;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent1;
        private DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent imageIndicatorComponent1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent3;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent4;
        private DevExpress.XtraEditors.GroupControl grpErrors;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent6;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent6;
        private DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent imageIndicatorComponent4;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent6;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent2;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent2;
        private DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent imageIndicatorComponent2;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent2;
        private DevExpress.XtraEditors.GroupControl grpWarnings;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DaltaRen.UI.Components.BureauSimpleButton cmdScrollLeft;
        private DaltaRen.UI.Components.BureauSimpleButton cmdScrollRight;
        private DaltaRen.UI.Components.BureauSimpleButton cmdZoomOut;
        private DaltaRen.UI.Components.BureauSimpleButton cmdZoomIn;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent10;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent9;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent9;
        private DevExpress.XtraGauges.Win.Base.ImageIndicatorComponent imageIndicatorComponent8;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent11;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent10;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent10;
        private DevExpress.XtraEditors.PictureEdit picErrors;
        private DevExpress.XtraEditors.PictureEdit picWarnings;
        private DevExpress.XtraEditors.PictureEdit picOverdue;
        private DevExpress.XtraEditors.PictureEdit picClientProgress;
        private System.Windows.Forms.ImageList imgListZoomOut;
        private System.Windows.Forms.ImageList imgListZoomIn;
    }
}
