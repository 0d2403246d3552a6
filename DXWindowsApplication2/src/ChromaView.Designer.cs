namespace DXWindowsApplication2
{
    partial class ChromaView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromaView));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chart = new AxTeeChart.AxTChart();
            this.cieChart = new AxTeeChart.AxTChart();
            this.CIESet = new DevExpress.XtraGrid.GridControl();
            this.cieView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.SeriesName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.SpctrometerName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.XYZgridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.X = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.Y = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.Z = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.xx = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.yy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.zz = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.CRIgridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.RA = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R12 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R13 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R14 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.R15 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.LabgridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.L = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.a = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.b = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.othergridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.CCT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DW = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.Whiteness = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.State = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cieChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CIESet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cieView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.chart);
            this.layoutControl1.Controls.Add(this.cieChart);
            this.layoutControl1.Controls.Add(this.CIESet);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(5);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(948, 252, 250, 350);
            this.layoutControl1.Padding = new System.Windows.Forms.Padding(5);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(832, 576);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // chart
            // 
            this.chart.Enabled = true;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Margin = new System.Windows.Forms.Padding(0);
            this.chart.Name = "chart";
            this.chart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("chart.OcxState")));
            this.chart.Size = new System.Drawing.Size(485, 407);
            this.chart.TabIndex = 4;
            this.chart.OnMouseDown += new AxTeeChart.ITChartEvents_OnMouseDownEventHandler(this.chart_OnMouseDown);
            this.chart.OnMouseMove += new AxTeeChart.ITChartEvents_OnMouseMoveEventHandler(this.chart_OnMouseMove);
            this.chart.OnMouseUp += new AxTeeChart.ITChartEvents_OnMouseUpEventHandler(this.chart_OnMouseUp);
            // 
            // cieChart
            // 
            this.cieChart.Enabled = true;
            this.cieChart.Location = new System.Drawing.Point(485, 0);
            this.cieChart.Margin = new System.Windows.Forms.Padding(0);
            this.cieChart.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.cieChart.Name = "cieChart";
            this.cieChart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cieChart.OcxState")));
            this.cieChart.Size = new System.Drawing.Size(347, 407);
            this.cieChart.TabIndex = 5;
            this.cieChart.OnAfterDraw += new System.EventHandler(this.cieChart_OnAfterDraw);
            // 
            // CIESet
            // 
            this.CIESet.Location = new System.Drawing.Point(10, 417);
            this.CIESet.MainView = this.cieView;
            this.CIESet.Margin = new System.Windows.Forms.Padding(0);
            this.CIESet.Name = "CIESet";
            this.CIESet.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.CIESet.Size = new System.Drawing.Size(812, 149);
            this.CIESet.TabIndex = 6;
            this.CIESet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cieView});
            // 
            // cieView
            // 
            this.cieView.Appearance.Empty.BackColor = System.Drawing.Color.LemonChiffon;
            this.cieView.Appearance.Empty.Options.UseBackColor = true;
            this.cieView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.XYZgridBand,
            this.CRIgridBand,
            this.LabgridBand,
            this.othergridBand});
            this.cieView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.State,
            this.SpctrometerName,
            this.SeriesName,
            this.X,
            this.Y,
            this.Z,
            this.xx,
            this.yy,
            this.zz,
            this.RA,
            this.R1,
            this.R2,
            this.R3,
            this.R4,
            this.R5,
            this.R6,
            this.R7,
            this.R8,
            this.R9,
            this.R10,
            this.R11,
            this.R12,
            this.R13,
            this.R14,
            this.R15,
            this.DC,
            this.CCT,
            this.DW,
            this.Whiteness,
            this.L,
            this.a,
            this.b});
            this.cieView.GridControl = this.CIESet;
            this.cieView.Name = "cieView";
            this.cieView.OptionsView.ShowGroupPanel = false;
            this.cieView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.cieView_FocusedRowChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridBand1.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand1.Caption = "Info.";
            this.gridBand1.Columns.Add(this.SeriesName);
            this.gridBand1.Columns.Add(this.SpctrometerName);
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 150;
            // 
            // SeriesName
            // 
            this.SeriesName.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.SeriesName.AppearanceCell.ForeColor = System.Drawing.SystemColors.Control;
            this.SeriesName.AppearanceCell.Options.UseFont = true;
            this.SeriesName.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.SeriesName.AppearanceHeader.Options.UseForeColor = true;
            this.SeriesName.Caption = "Series Name";
            this.SeriesName.FieldName = "SeriesName";
            this.SeriesName.Name = "SeriesName";
            this.SeriesName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SeriesName.OptionsColumn.ReadOnly = true;
            this.SeriesName.Visible = true;
            // 
            // SpctrometerName
            // 
            this.SpctrometerName.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.SpctrometerName.AppearanceCell.ForeColor = System.Drawing.SystemColors.Control;
            this.SpctrometerName.AppearanceCell.Options.UseFont = true;
            this.SpctrometerName.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.SpctrometerName.AppearanceHeader.Options.UseForeColor = true;
            this.SpctrometerName.Caption = "Spectrometer";
            this.SpctrometerName.FieldName = "SpectrometerName";
            this.SpctrometerName.Name = "SpctrometerName";
            this.SpctrometerName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SpctrometerName.OptionsColumn.ReadOnly = true;
            this.SpctrometerName.Visible = true;
            // 
            // XYZgridBand
            // 
            this.XYZgridBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.XYZgridBand.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.XYZgridBand.AppearanceHeader.Options.UseFont = true;
            this.XYZgridBand.AppearanceHeader.Options.UseForeColor = true;
            this.XYZgridBand.Caption = "CIE Tristimulus Values";
            this.XYZgridBand.Columns.Add(this.X);
            this.XYZgridBand.Columns.Add(this.Y);
            this.XYZgridBand.Columns.Add(this.Z);
            this.XYZgridBand.Columns.Add(this.xx);
            this.XYZgridBand.Columns.Add(this.yy);
            this.XYZgridBand.Columns.Add(this.zz);
            this.XYZgridBand.MinWidth = 20;
            this.XYZgridBand.Name = "XYZgridBand";
            this.XYZgridBand.Width = 450;
            // 
            // X
            // 
            this.X.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.X.AppearanceCell.Options.UseFont = true;
            this.X.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.X.AppearanceHeader.Options.UseForeColor = true;
            this.X.Caption = "X";
            this.X.FieldName = "X";
            this.X.Name = "X";
            this.X.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.X.OptionsColumn.ReadOnly = true;
            this.X.Visible = true;
            // 
            // Y
            // 
            this.Y.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.Y.AppearanceCell.Options.UseFont = true;
            this.Y.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.Y.AppearanceHeader.Options.UseForeColor = true;
            this.Y.Caption = "Y";
            this.Y.FieldName = "Y";
            this.Y.Name = "Y";
            this.Y.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Y.OptionsColumn.ReadOnly = true;
            this.Y.Visible = true;
            // 
            // Z
            // 
            this.Z.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.Z.AppearanceCell.Options.UseFont = true;
            this.Z.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.Z.AppearanceHeader.Options.UseForeColor = true;
            this.Z.Caption = "Z";
            this.Z.FieldName = "Z";
            this.Z.Name = "Z";
            this.Z.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Z.OptionsColumn.ReadOnly = true;
            this.Z.Visible = true;
            // 
            // xx
            // 
            this.xx.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.xx.AppearanceCell.Options.UseFont = true;
            this.xx.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.xx.AppearanceHeader.Options.UseForeColor = true;
            this.xx.Caption = "x";
            this.xx.FieldName = "x";
            this.xx.Name = "xx";
            this.xx.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.xx.OptionsColumn.ReadOnly = true;
            this.xx.Visible = true;
            // 
            // yy
            // 
            this.yy.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.yy.AppearanceCell.Options.UseFont = true;
            this.yy.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.yy.AppearanceHeader.Options.UseForeColor = true;
            this.yy.Caption = "y";
            this.yy.FieldName = "y";
            this.yy.Name = "yy";
            this.yy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.yy.OptionsColumn.ReadOnly = true;
            this.yy.Visible = true;
            // 
            // zz
            // 
            this.zz.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.zz.AppearanceCell.Options.UseFont = true;
            this.zz.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.zz.AppearanceHeader.Options.UseForeColor = true;
            this.zz.Caption = "z";
            this.zz.FieldName = "z";
            this.zz.Name = "zz";
            this.zz.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.zz.OptionsColumn.ReadOnly = true;
            this.zz.Visible = true;
            // 
            // CRIgridBand
            // 
            this.CRIgridBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CRIgridBand.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.CRIgridBand.AppearanceHeader.Options.UseFont = true;
            this.CRIgridBand.AppearanceHeader.Options.UseForeColor = true;
            this.CRIgridBand.Caption = "CRI";
            this.CRIgridBand.Columns.Add(this.RA);
            this.CRIgridBand.Columns.Add(this.DC);
            this.CRIgridBand.Columns.Add(this.R1);
            this.CRIgridBand.Columns.Add(this.R2);
            this.CRIgridBand.Columns.Add(this.R3);
            this.CRIgridBand.Columns.Add(this.R4);
            this.CRIgridBand.Columns.Add(this.R5);
            this.CRIgridBand.Columns.Add(this.R6);
            this.CRIgridBand.Columns.Add(this.R7);
            this.CRIgridBand.Columns.Add(this.R8);
            this.CRIgridBand.Columns.Add(this.R9);
            this.CRIgridBand.Columns.Add(this.R10);
            this.CRIgridBand.Columns.Add(this.R11);
            this.CRIgridBand.Columns.Add(this.R12);
            this.CRIgridBand.Columns.Add(this.R13);
            this.CRIgridBand.Columns.Add(this.R14);
            this.CRIgridBand.Columns.Add(this.R15);
            this.CRIgridBand.MinWidth = 20;
            this.CRIgridBand.Name = "CRIgridBand";
            this.CRIgridBand.Width = 1275;
            // 
            // RA
            // 
            this.RA.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.RA.AppearanceCell.Options.UseFont = true;
            this.RA.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.RA.AppearanceHeader.Options.UseForeColor = true;
            this.RA.Caption = "RA";
            this.RA.FieldName = "RA";
            this.RA.Name = "RA";
            this.RA.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.RA.Visible = true;
            // 
            // DC
            // 
            this.DC.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.DC.AppearanceCell.Options.UseFont = true;
            this.DC.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.DC.AppearanceHeader.Options.UseForeColor = true;
            this.DC.Caption = "DC";
            this.DC.FieldName = "DC";
            this.DC.Name = "DC";
            this.DC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.DC.Visible = true;
            // 
            // R1
            // 
            this.R1.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R1.AppearanceCell.Options.UseFont = true;
            this.R1.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R1.AppearanceHeader.Options.UseForeColor = true;
            this.R1.Caption = "R1";
            this.R1.FieldName = "R1";
            this.R1.Name = "R1";
            this.R1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R1.Visible = true;
            // 
            // R2
            // 
            this.R2.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R2.AppearanceCell.Options.UseFont = true;
            this.R2.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R2.AppearanceHeader.Options.UseForeColor = true;
            this.R2.Caption = "R2";
            this.R2.FieldName = "R2";
            this.R2.Name = "R2";
            this.R2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R2.Visible = true;
            // 
            // R3
            // 
            this.R3.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R3.AppearanceCell.Options.UseFont = true;
            this.R3.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R3.AppearanceHeader.Options.UseForeColor = true;
            this.R3.Caption = "R3";
            this.R3.FieldName = "R3";
            this.R3.Name = "R3";
            this.R3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R3.Visible = true;
            // 
            // R4
            // 
            this.R4.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R4.AppearanceCell.Options.UseFont = true;
            this.R4.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R4.AppearanceHeader.Options.UseForeColor = true;
            this.R4.Caption = "R4";
            this.R4.FieldName = "R4";
            this.R4.Name = "R4";
            this.R4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R4.Visible = true;
            // 
            // R5
            // 
            this.R5.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R5.AppearanceCell.Options.UseFont = true;
            this.R5.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R5.AppearanceHeader.Options.UseForeColor = true;
            this.R5.Caption = "R5";
            this.R5.FieldName = "R5";
            this.R5.Name = "R5";
            this.R5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R5.Visible = true;
            // 
            // R6
            // 
            this.R6.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R6.AppearanceCell.Options.UseFont = true;
            this.R6.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R6.AppearanceHeader.Options.UseForeColor = true;
            this.R6.Caption = "R6";
            this.R6.FieldName = "R6";
            this.R6.Name = "R6";
            this.R6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R6.Visible = true;
            // 
            // R7
            // 
            this.R7.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R7.AppearanceCell.Options.UseFont = true;
            this.R7.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R7.AppearanceHeader.Options.UseForeColor = true;
            this.R7.Caption = "R7";
            this.R7.FieldName = "R7";
            this.R7.Name = "R7";
            this.R7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R7.Visible = true;
            // 
            // R8
            // 
            this.R8.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R8.AppearanceCell.Options.UseFont = true;
            this.R8.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R8.AppearanceHeader.Options.UseForeColor = true;
            this.R8.Caption = "R8";
            this.R8.FieldName = "R8";
            this.R8.Name = "R8";
            this.R8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R8.Visible = true;
            // 
            // R9
            // 
            this.R9.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R9.AppearanceCell.Options.UseFont = true;
            this.R9.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R9.AppearanceHeader.Options.UseForeColor = true;
            this.R9.Caption = "R9";
            this.R9.FieldName = "R9";
            this.R9.Name = "R9";
            this.R9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R9.Visible = true;
            // 
            // R10
            // 
            this.R10.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R10.AppearanceCell.Options.UseFont = true;
            this.R10.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R10.AppearanceHeader.Options.UseForeColor = true;
            this.R10.Caption = "R10";
            this.R10.FieldName = "R10";
            this.R10.Name = "R10";
            this.R10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R10.Visible = true;
            // 
            // R11
            // 
            this.R11.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R11.AppearanceCell.Options.UseFont = true;
            this.R11.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R11.AppearanceHeader.Options.UseForeColor = true;
            this.R11.Caption = "R11";
            this.R11.FieldName = "R11";
            this.R11.Name = "R11";
            this.R11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R11.Visible = true;
            // 
            // R12
            // 
            this.R12.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R12.AppearanceCell.Options.UseFont = true;
            this.R12.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R12.AppearanceHeader.Options.UseForeColor = true;
            this.R12.Caption = "R12";
            this.R12.FieldName = "R12";
            this.R12.Name = "R12";
            this.R12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R12.Visible = true;
            // 
            // R13
            // 
            this.R13.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R13.AppearanceCell.Options.UseFont = true;
            this.R13.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R13.AppearanceHeader.Options.UseForeColor = true;
            this.R13.Caption = "R13";
            this.R13.FieldName = "R13";
            this.R13.Name = "R13";
            this.R13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R13.Visible = true;
            // 
            // R14
            // 
            this.R14.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R14.AppearanceCell.Options.UseFont = true;
            this.R14.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R14.AppearanceHeader.Options.UseForeColor = true;
            this.R14.Caption = "R14";
            this.R14.FieldName = "R14";
            this.R14.Name = "R14";
            this.R14.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R14.Visible = true;
            // 
            // R15
            // 
            this.R15.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.R15.AppearanceCell.Options.UseFont = true;
            this.R15.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.R15.AppearanceHeader.Options.UseForeColor = true;
            this.R15.Caption = "R15";
            this.R15.FieldName = "R15";
            this.R15.Name = "R15";
            this.R15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.R15.Visible = true;
            // 
            // LabgridBand
            // 
            this.LabgridBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.LabgridBand.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.LabgridBand.AppearanceHeader.Options.UseFont = true;
            this.LabgridBand.AppearanceHeader.Options.UseForeColor = true;
            this.LabgridBand.Caption = "CIE 1976";
            this.LabgridBand.Columns.Add(this.L);
            this.LabgridBand.Columns.Add(this.a);
            this.LabgridBand.Columns.Add(this.b);
            this.LabgridBand.MinWidth = 20;
            this.LabgridBand.Name = "LabgridBand";
            this.LabgridBand.Width = 225;
            // 
            // L
            // 
            this.L.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.L.AppearanceCell.Options.UseFont = true;
            this.L.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.L.AppearanceHeader.Options.UseForeColor = true;
            this.L.Caption = "L*";
            this.L.FieldName = "L";
            this.L.Name = "L";
            this.L.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.L.OptionsColumn.ReadOnly = true;
            this.L.Visible = true;
            // 
            // a
            // 
            this.a.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.a.AppearanceCell.Options.UseFont = true;
            this.a.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.a.AppearanceHeader.Options.UseForeColor = true;
            this.a.Caption = "a*";
            this.a.FieldName = "a";
            this.a.Name = "a";
            this.a.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.a.OptionsColumn.ReadOnly = true;
            this.a.Visible = true;
            // 
            // b
            // 
            this.b.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.b.AppearanceCell.Options.UseFont = true;
            this.b.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.b.AppearanceHeader.Options.UseForeColor = true;
            this.b.Caption = "b*";
            this.b.FieldName = "b";
            this.b.Name = "b";
            this.b.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.b.OptionsColumn.ReadOnly = true;
            this.b.Visible = true;
            // 
            // othergridBand
            // 
            this.othergridBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.othergridBand.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.othergridBand.AppearanceHeader.Options.UseFont = true;
            this.othergridBand.AppearanceHeader.Options.UseForeColor = true;
            this.othergridBand.Caption = "Others";
            this.othergridBand.Columns.Add(this.CCT);
            this.othergridBand.Columns.Add(this.DW);
            this.othergridBand.Columns.Add(this.Whiteness);
            this.othergridBand.MinWidth = 20;
            this.othergridBand.Name = "othergridBand";
            this.othergridBand.Width = 225;
            // 
            // CCT
            // 
            this.CCT.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.CCT.AppearanceCell.Options.UseFont = true;
            this.CCT.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.CCT.AppearanceHeader.Options.UseForeColor = true;
            this.CCT.Caption = "CCT";
            this.CCT.FieldName = "CCT";
            this.CCT.Name = "CCT";
            this.CCT.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.CCT.Visible = true;
            // 
            // DW
            // 
            this.DW.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.DW.AppearanceCell.Options.UseFont = true;
            this.DW.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.DW.AppearanceHeader.Options.UseForeColor = true;
            this.DW.Caption = "DW";
            this.DW.FieldName = "DW";
            this.DW.Name = "DW";
            this.DW.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.DW.Visible = true;
            // 
            // Whiteness
            // 
            this.Whiteness.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.Whiteness.AppearanceCell.Options.UseFont = true;
            this.Whiteness.AppearanceHeader.ForeColor = System.Drawing.Color.Gray;
            this.Whiteness.AppearanceHeader.Options.UseForeColor = true;
            this.Whiteness.Caption = "Whiteness";
            this.Whiteness.FieldName = "Whiteness";
            this.Whiteness.Name = "Whiteness";
            this.Whiteness.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Whiteness.Visible = true;
            // 
            // State
            // 
            this.State.Caption = "State";
            this.State.ColumnEdit = this.repositoryItemCheckEdit1;
            this.State.FieldName = "State";
            this.State.Name = "State";
            this.State.Visible = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(832, 576);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chart;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(120, 40);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(485, 407);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cieChart;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(485, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(5, 5);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(347, 407);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.CIESet;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 407);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(120, 40);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem3.Size = new System.Drawing.Size(832, 169);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // ChromaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ChromaView";
            this.Size = new System.Drawing.Size(832, 576);
            this.SizeChanged += new System.EventHandler(this.ChromaView_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cieChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CIESet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cieView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl CIESet;
        private AxTeeChart.AxTChart cieChart;
        private AxTeeChart.AxTChart chart;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView cieView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn SeriesName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn SpctrometerName;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand XYZgridBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn Y;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn X;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn Z;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn xx;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn yy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn zz;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand CRIgridBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn RA;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn DC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R11;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R12;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R13;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R14;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn R15;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand LabgridBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn L;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn a;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn b;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand othergridBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn CCT;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn DW;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn Whiteness;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn State;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
