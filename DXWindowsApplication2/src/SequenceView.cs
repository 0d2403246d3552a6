/*
 * Records time trends of spectrometer readings on a TeeChart ActiveX chart inside a DevExpress
 * user control, and handles the chart's zoom, pan, point readout and note gestures. The edit
 * dialog fills two tables, one of single wavelengths and one of wavelength ranges.
 * SetSequenceSeries turns each table row into a chart series, a seriesTable row bound to the main
 * form's grid, and a series info; these three are kept parallel by position and keyed by the chart
 * series index. Each ChartRefresh call adds one point per series at an accumulated time, reading
 * counts from the spectrum view by spectrometer position, and stops the main form's timer once the
 * sample count or the elapsed seconds reach their target. Any axis change starts a one-shot timer
 * that moves notes and flags, which are stored in axis units, back onto the chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using System.Resources;
using DevExpress.XtraGrid.Columns;
using System.Collections;
using SolbeRa.MorphoControl;
using Microsoft.CSharp;
using System.IO;
using DevExpress.XtraGrid.Views.Base;

namespace DXWindowsApplication2 {
    internal partial class SequenceView : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it
        /// unless other code adds components.
        /// </summary>
        private IContainer components = null;        

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, when disposing is true. The
            // base call runs in both cases, so the control and its child controls are always
            // released.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes every component registered in it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequenceView));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.memo = new DevExpress.XtraEditors.MemoEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.chart = new AxTeeChart.AxTChart();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.layoutControl2);
            this.layoutControl1.Controls.Add(this.chart);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(913, 632);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControl2
            // 
            this.layoutControl2.BackColor = System.Drawing.Color.LemonChiffon;
            this.layoutControl2.Controls.Add(this.progress);
            this.layoutControl2.Controls.Add(this.memo);
            this.layoutControl2.Controls.Add(this.pictureEdit1);
            this.layoutControl2.Location = new System.Drawing.Point(2, 590);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1169, 315, 250, 350);
            this.layoutControl2.Root = this.Root;
            this.layoutControl2.Size = new System.Drawing.Size(909, 40);
            this.layoutControl2.TabIndex = 5;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // progress
            // 
            this.progress.EditValue = "100";
            this.progress.Location = new System.Drawing.Point(831, 19);
            this.progress.MaximumSize = new System.Drawing.Size(0, 15);
            this.progress.MinimumSize = new System.Drawing.Size(0, 15);
            this.progress.Name = "progress";
            this.progress.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progress.Properties.Appearance.Font = new System.Drawing.Font("Arial", 7F);
            this.progress.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.progress.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progress.Properties.ShowTitle = true;
            this.progress.Size = new System.Drawing.Size(76, 15);
            this.progress.StyleController = this.layoutControl2;
            this.progress.TabIndex = 6;
            // 
            // memo
            // 
            this.memo.EditValue = resources.GetString("memo.EditValue");
            this.memo.Location = new System.Drawing.Point(41, 2);
            this.memo.Margin = new System.Windows.Forms.Padding(0);
            this.memo.Name = "memo";
            this.memo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.memo.Properties.Appearance.Options.UseBackColor = true;
            this.memo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memo.Properties.ReadOnly = true;
            this.memo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memo.Size = new System.Drawing.Size(786, 36);
            this.memo.StyleController = this.layoutControl2;
            this.memo.TabIndex = 5;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(2, 2);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(35, 36);
            this.pictureEdit1.StyleController = this.layoutControl2;
            this.pictureEdit1.TabIndex = 4;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(909, 40);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.pictureEdit1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(39, 40);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.memo;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(39, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(790, 40);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem5.AppearanceItemCaption.ForeColor = System.Drawing.Color.Gray;
            this.layoutControlItem5.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem5.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem5.Control = this.progress;
            this.layoutControlItem5.CustomizationFormText = "Process";
            this.layoutControlItem5.Location = new System.Drawing.Point(829, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(54, 34);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(80, 40);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "Process";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(46, 14);
            // 
            // chart
            // 
            this.chart.Enabled = true;
            this.chart.Location = new System.Drawing.Point(2, 2);
            this.chart.Margin = new System.Windows.Forms.Padding(0);
            this.chart.Name = "chart";
            this.chart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("chart.OcxState")));
            this.chart.Size = new System.Drawing.Size(909, 584);
            this.chart.TabIndex = 4;
            this.chart.OnMouseDown += new AxTeeChart.ITChartEvents_OnMouseDownEventHandler(this.chart_OnMouseDown);
            this.chart.OnMouseMove += new AxTeeChart.ITChartEvents_OnMouseMoveEventHandler(this.chart_OnMouseMove);
            this.chart.OnMouseUp += new AxTeeChart.ITChartEvents_OnMouseUpEventHandler(this.chart_OnMouseUp);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(913, 632);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chart;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(913, 588);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.layoutControl2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 588);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(913, 44);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // SequenceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SequenceView";
            this.Size = new System.Drawing.Size(913, 632);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }
        #region 字段
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// The TeeChart ActiveX chart that holds every series. A series' index in this chart is
        /// also its ID in seriesTable and in the series infos.
        /// </summary>
        private AxTeeChart.AxTChart chart;
        private LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.MemoEdit memo;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.ProgressBarControl progress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        /// <summary>
        /// Owner of the bound grids, the toolbar buttons, the context menus, the timer and
        /// MorphoControl. Most methods here reach into it.
        /// </summary>
        private Form1 mainForm;
        /// <summary>
        /// Supplies the spectrometer list, the wavelength arrays and the series names at start-up,
        /// and the counts for each position on every ChartRefresh call.
        /// </summary>
        public SpectrumView spectrumForm;
        /// <summary>
        /// Null until SetSpectrumViewName creates it. SetSpectrometerList checks for null, but the
        /// other callers do not.
        /// </summary>
        private EditWavelength editWavelenthForm;
        private Zoom zoom;
        public AxisControl axisControl;
        private string spectrumViewName;
        /// <summary>
        /// Number of positions in spectrometersList. ChartRefresh asks the spectrum view for counts
        /// once per position.
        /// </summary>
        public int countOfWorkedSpectrometers;
        /// <summary>
        /// Spectrometer indices as MorphoControl knows them. A spectrometer's position in this
        /// list, not its index, is the key used by the spec…List groups and by
        /// spectrumForm.GetCounts.
        /// </summary>
        private IList<int> spectrometersList;
        /// <summary>
        /// One copied wavelength array per spectrometer position, in the same order as
        /// spectrometersList.
        /// </summary>
        private List<double[]> wavelengthList;
        private IList<string> spectrometerSNList;
        private IList<string> informationList;
        private IList<string> seriesNameList;
        private int selectedPageIndex;
        /// <summary>
        /// Pattern index passed to every MorphoControl getter. It is 0 by default and -1 after
        /// ClearSpectrumInfo.
        /// </summary>
        private int spectrumViewMeasurementPatternIndex;
        /// <summary>
        /// Parallel by position to the rows of seriesTable. Every insert and removal must touch
        /// both at the same position.
        /// </summary>
        private IList<ISeriesInfo> seriesInfoList;
        /// <summary>
        /// seriesWavelengthList[j][k] is the chart index of the k-th point series of group j.
        /// Groups are indexed like specIndexWavelengthList.
        /// </summary>
        private IList<IList<int>> seriesWavelengthList;
        private IList<IList<int>> seriesRangeList;
        /// <summary>
        /// Group j holds the spectrometer position stored at entry j. A position appears at most
        /// once, because SetSequenceSeries adds a group only when IndexOf misses.
        /// </summary>
        private IList<int> specIndexWavelengthList;
        /// <summary>
        /// Sample index into the counts array, one per point series, in the same [j][k] layout as
        /// seriesWavelengthList.
        /// </summary>
        private IList<IList<int>> specWavelengthIndexList;
        /// <summary>
        /// Every recorded value of each point series, in [j][k] order. It grows by one per
        /// ChartRefresh.
        /// </summary>
        private IList<IList<IList<double>>> specWavelengthIndexCountsList;
        private IList<int> specIndexRangeList;
        /// <summary>
        /// Start and end sample indices of each range series, taken from the range table's
        /// StartIndex and EndIndex. They are public, so other code can read the ranges.
        /// </summary>
        public IList<IList<int>> specWavelengthRangeStartIndexList;
        public IList<IList<int>> specWavelengthRangeEndIndexList;
        /// <summary>
        /// Every recorded range average, in the same [j][k] layout as seriesRangeList.
        /// </summary>
        private IList<IList<IList<double>>> specWavelengthRangeCountsList;
        /// <summary>
        /// Filled by the edit form through GetSequenceWavelengthTable and read by
        /// SetSequenceSeries.
        /// </summary>
        private System.Data.DataTable sequenceWavelengthTable;
        private System.Data.DataTable sequenceRangeTable;
        /// <summary>
        /// Bound to mainForm.SequenceSet, so each change to its rows shows in the grid at once.
        /// </summary>
        public System.Data.DataTable seriesTable;
        /// <summary>
        /// Bound to mainForm.DataListSet. It lists the samples of the series last shown by
        /// RefreshDataList.
        /// </summary>
        private System.Data.DataTable dataListTable;
        /// <summary>
        /// Accumulated X position of the newest sample. It grows by timeInterval on each
        /// ChartRefresh and returns to 0 only in DetectStopState.
        /// </summary>
        private double timeWavelength;
        /// <summary>
        /// Step added to timeWavelength per tick. SetContinueDetect and SetSequenceDetectInterval
        /// reset it to sequenceDeteInterval.
        /// </summary>
        private int timeInterval;
        /// <summary>
        /// True between a chart mouse-down and the next mouse-up. Moves made without a press are
        /// ignored.
        /// </summary>
        private bool zoomMouseDown;
        /// <summary>
        /// Press position in axis units. Line mode and drag mode also overwrite it while the mouse
        /// moves.
        /// </summary>
        private double zoomMouseX;
        private double zoomMouseY;
        /// <summary>
        /// Counts colours handed out. GetColor cycles on it modulo 6.
        /// </summary>
        private int colorIndex;
        private int sequenceDetectTime;
        private int sequenceTimeNumberDetect;
        private int sequenceMultiNumberDetect;
        /// <summary>
        /// Samples taken since the last start or mode change. In number mode it drives the progress
        /// bar.
        /// </summary>
        private int sequenceMulitiIndex;
        /// <summary>
        /// Configured step between samples. Free mode also uses it as the margin past the newest
        /// point.
        /// </summary>
        private int sequenceDeteInterval;
        private bool continueDetect;
        /// <summary>
        /// Factor by which times mode multiplies the X maximum when the newest point reaches it.
        /// </summary>
        private int expandTimes;
        private double fixedStart;
        private double fixedEnd;
        /// <summary>
        /// Set to true in InitData and returned by EidtWavelength after the dialog closes.
        /// </summary>
        public bool ok;
        /// <summary>
        /// Set by SetStopDetect and consumed by DetectStopState, so one stop clears the chart once.
        /// </summary>
        private bool stopDetectState;
        /// <summary>
        /// Kind of the next note: 0 for a text note, 1 to 3 for a flag using image memoIndex - 1.
        /// </summary>
        private int memoIndex;
        /// <summary>
        /// {position list, entry} of the note right-clicked last. It stays null until the first
        /// right-click, and DeleteMemo reads it.
        /// </summary>
        private int[] selectMemoIndex;
        /// <summary>
        /// Row of the series last shown by RefreshSeriesInfo. DrawMemo and DrawLine read this
        /// series.
        /// </summary>
        private int datalistIndex;
        private IList<TextBox> memoTextList;
        private IList<IList<Label>> memoFlagList;
        /// <summary>
        /// Four lists of {x, y, id} in axis units: list 0 for text notes and lists 1 to 3 for the
        /// three flag kinds.
        /// </summary>
        private IList<IList<double[]>> memoAxisList;
        private System.Windows.Forms.Timer memoTimer;
        private ZoomState zoomState = ZoomState.unzoom;
        private SeriesState seriesState = SeriesState.allSeires;
        private SequenceDetect sequenceDetect = SequenceDetect.interval;
        private XChandeMode xchangeMode = XChandeMode.free;
        /// <summary>
        /// Next note id. It is never reset, so ids stay unique while the control lives.
        /// </summary>
        private int flagIndex = 0;
        /// <summary>
        /// One flag shared by all flags. A press on any flag lets moves over that flag drag it
        /// until a mouse-up.
        /// </summary>
        private bool memoMoveState = false;
        #endregion
        public int SelectedPageIndex
        {
            get { return selectedPageIndex; }
            set { selectedPageIndex = value; }
        }
        public int SpectrumViewMeasurementPatternIndex
        {
            get { return spectrumViewMeasurementPatternIndex; }
            set { spectrumViewMeasurementPatternIndex = value; }
        }
        /// <summary>
        /// InitTables binds this table instance to mainForm.SequenceSet. Assigning another table
        /// here changes only the field; the grid keeps the old one.
        /// </summary>
        public System.Data.DataTable SeriesTable
        {
            get { return seriesTable; }
            set { seriesTable = value; }
        }
        /// <summary>
        /// Like SeriesTable: the grid stays bound to the table created in InitTables, whatever is
        /// assigned here.
        /// </summary>
        public System.Data.DataTable DataListTable
        {
            get { return dataListTable; }
            set { dataListTable = value; }
        }
        /// <summary>
        /// InitializeComponent must run first because InitData builds Zoom and AxisControl on the
        /// chart. InitTables needs mainForm, which InitData sets.
        /// </summary>
        public SequenceView(Form1 f, SpectrumView s)
        {
            InitializeComponent();
            InitData(f, s);
            InitTables();
            // Switching off the default look-and-feel and choosing the flat style lets the bar use
            // the start and end colours below. They run from the panel's LemonChiffon to orange.
            this.progress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progress.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.progress.Properties.BorderStyle = BorderStyles.NoBorder;
            this.progress.Properties.StartColor = System.Drawing.Color.LemonChiffon;
            this.progress.Properties.EndColor = System.Drawing.Color.Orange;

            // The chart shares its context menu with the main form.
            this.chart.ContextMenuStrip = this.mainForm.chartControl;
        }
        private void InitData(Form1 f, SpectrumView s)
        {
            // Note lists are created before anything else so AddMemo and the repositioning timer
            // always find them.
            memoTextList = new List<TextBox>();
            memoFlagList = new List<IList<Label>>();
            // Three flag lists, one per flag kind, with memoIndex 1 to 3 mapping to slots 0 to 2.
            // The four position lists are slot 0 for text notes and slots 1 to 3 for flags.
            for (int i = 0; i < 3; i++)
                memoFlagList.Add(new List<Label>());
            memoAxisList = new List<IList<double[]>>();
            for (int i = 0; i < 4; i++)
                memoAxisList.Add(new List<double[]>());
            // Default detection settings: a 500 step, 100 samples in number mode, and an X growth
            // factor of 2 in times mode.
            timeInterval = 500;
            sequenceMulitiIndex = 0;
            sequenceDeteInterval = 500;
            sequenceDetectTime = 100000;
            sequenceTimeNumberDetect = 100;
            sequenceMultiNumberDetect = 100;
            expandTimes = 2;
            fixedStart = 0;
            // 10^5, that is 100000, is the default fixed-mode end.
            fixedEnd = Math.Pow(10, 5);

            // Zoom and AxisControl wrap the chart built by InitializeComponent, which is why the
            // constructor calls that first.
            zoom = new Zoom(this.chart);
            axisControl = new AxisControl(this.chart);
            colorIndex = 0;
            // The per-series lists start empty. SetSequenceSeries fills them and ClearSpectrumInfo
            // replaces them.
            seriesInfoList = new List<ISeriesInfo>();
            ok = true;
            stopDetectState = false;
            seriesWavelengthList = new List<IList<int>>();
            seriesRangeList = new List<IList<int>>();
            specIndexWavelengthList = new List<int>();
            specWavelengthIndexList = new List<IList<int>>();
            specWavelengthIndexCountsList = new List<IList<IList<double>>>();
            specIndexRangeList = new List<int>();
            specWavelengthRangeStartIndexList = new List<IList<int>>();
            specWavelengthRangeEndIndexList = new List<IList<int>>();
            specWavelengthRangeCountsList = new List<IList<IList<double>>>();

            wavelengthList = new List<double[]>();
            spectrometersList = new List<int>();
            spectrometerSNList = new List<string>();
            informationList = new List<string>();
            seriesNameList = new List<string>();

            memoTimer = new System.Windows.Forms.Timer();
            memoTimer.Enabled = false;
            // Used as a one-shot deferral: it is started after any axis change and stops itself on
            // the first tick. The tick arrives through the message loop, so notes are repositioned
            // after the current handler has returned and the new axis range is in place.
            memoTimer.Interval = 1;
            memoTimer.Tick += new EventHandler(memoTimer_Tick);

            // mainForm must be set before SetSpectrometerList below, because that call reads
            // serial numbers and names through mainForm.MorphoControl.
            mainForm = f;
            spectrumForm = s;
            spectrumViewName = spectrumForm.GetSpectrumViewName();
            // Runs while the measurement pattern index still has its default of 0.
            SetSpectrometerList(spectrumForm.GetSpectrometerList(), spectrumForm.GetWavelengthList(), spectrumForm.GetActiveSeriesNameList());
            countOfWorkedSpectrometers = spectrometersList.Count;
            // Builds the pool of default series names that GetSeriesName draws from.
            InitSeriesNameList();
        }
        /// <summary>
        /// Set this before SetSpectrometerList or SetSequenceSeries so their MorphoControl lookups
        /// use the right pattern.
        /// </summary>
        public void SetSpectrumViewIndex(int index)
        {
            spectrumViewMeasurementPatternIndex = index;
        }
        public void SetSpectrumViewName(String s)
        {
            spectrumViewName = s;
            // The edit form exists only after this call. SetSeriesName, ClearSpectrumInfo and
            // EidtWavelength use it, so this must run first.
            editWavelenthForm = new EditWavelength(this);

            editWavelenthForm.SetSpectrometerIndexList(spectrometersList);

            editWavelenthForm.SetWavelengthList(wavelengthList);
            editWavelenthForm.SetInformationList(informationList, seriesNameList);

            editWavelenthForm.SetSpectrumViewName(spectrumViewName);
        }
        /// <summary>
        /// index is a position in seriesNameList, that is, a spectrometer position. The edit form
        /// must already exist.
        /// </summary>
        public void SetSeriesName(int index, string s)
        {
            seriesNameList[index] = s;
            editWavelenthForm.SetSeriesName(index, s);
        }
        /// <summary>
        /// Empties the view for reuse: the edit form's data, both definition tables, seriesTable
        /// with its infos, every index list and the data list. colorIndex and the name pool are
        /// kept, so later series continue the colour cycle and the numbering.
        /// </summary>
        public void ClearSpectrumInfo()
        {
            editWavelenthForm.ClearSequenceInfo();


            // The definition tables keep their instances; only their rows go, so references held
            // elsewhere still point to live tables.
            sequenceWavelengthTable.Rows.Clear();
            sequenceRangeTable.Rows.Clear();

            seriesInfoList.Clear();
            seriesTable.Rows.Clear();

            // These lists are replaced with new instances rather than cleared. Other code holding
            // the old ones keeps their old contents.
            seriesWavelengthList = new List<IList<int>>();
            seriesRangeList = new List<IList<int>>();
            specIndexWavelengthList = new List<int>();
            specWavelengthIndexList = new List<IList<int>>();
            specWavelengthIndexCountsList = new List<IList<IList<double>>>();
            specIndexRangeList = new List<int>();
            specWavelengthRangeStartIndexList = new List<IList<int>>();
            specWavelengthRangeEndIndexList = new List<IList<int>>();
            specWavelengthRangeCountsList = new List<IList<IList<double>>>();

            wavelengthList = new List<double[]>();
            spectrometersList = new List<int>();
            spectrometerSNList = new List<string>();
            informationList = new List<string>();
            seriesNameList = new List<string>();

            // Removes from the highest index down to 2, keeping series 0 and 1. Going downward
            // stops the chart's renumbering from skipping series. Series 1 is the one threshold
            // mode switches off.
            for (int k = chart.SeriesCount - 1; k > 1; k--)
                chart.RemoveSeries(k);
            // -1 marks that no measurement pattern is assigned.
            spectrumViewMeasurementPatternIndex = -1;

            // Blank strings clear the main form's panel. An empty name also keeps
            // SetMainformSeriesInfo away from its int.Parse branch.
            SetMainformSeriesInfo("", "", "", "", "", "", "", "");
            this.dataListTable.Clear();
        }
        /// <summary>
        /// Takes effect at the next ChartRefresh that runs in times mode.
        /// </summary>
        public void SetExpandTimes(int t)
        {
            expandTimes = t;
        }
        public void SetFixedStart(double s)
        {
            fixedStart = s;
            // In other modes the value is only stored and takes effect when SetXChangeMode
            // switches to fixed.
            if (xchangeMode == XChandeMode.fix)
                this.chart.Axis.Bottom.Minimum = fixedStart;
        }
        /// <summary>
        /// Stored always; the axis moves now only in fixed mode, as with SetFixedStart.
        /// </summary>
        public void SetFixedEnd(double e)
        {
            fixedEnd = e;
            if (xchangeMode == XChandeMode.fix)
                this.chart.Axis.Bottom.Maximum = fixedEnd;
        }
        public void SetContinueDetect(bool b)
        {
            // Restarting or stopping resets the sample count and the step to the configured
            // interval.
            continueDetect = b;
            sequenceMulitiIndex = 0;
            timeInterval = sequenceDeteInterval;
        }
        /// <summary>
        /// This only raises a flag. DetectStopState does the clearing and lowers the flag, so the
        /// clearing runs once per stop.
        /// </summary>
        public void SetStopDetect()
        {
            stopDetectState = true;
            SetContinueDetect(false);
        }
        /// <summary>
        /// Does nothing unless SetStopDetect raised the flag since the last call.
        /// </summary>
        public void DetectStopState()
        {
            if (stopDetectState)
            {
                // Returns the view to 0 to 1000, empties every trend series and restarts the time
                // axis at 0.
                this.axisControl.SetXRange(0, 1000);
                // Only the chart series are emptied. The recorded values in
                // specWavelengthIndexCountsList and specWavelengthRangeCountsList, and the
                // timestamps in timerBuffer, keep their contents.
                for (int i = 0; i < seriesWavelengthList.Count; i++)
                {
                    for (int j = 0; j < seriesWavelengthList[i].Count; j++)
                    {
                        this.chart.Series(seriesWavelengthList[i][j]).Clear();
                    }
                }
                for (int i = 0; i < seriesRangeList.Count; i++)
                {
                    for (int j = 0; j < seriesRangeList[i].Count; j++)
                    {
                        this.chart.Series(seriesRangeList[i][j]).Clear();
                    }
                }
                timeWavelength = 0;
                stopDetectState = false;
            }
        }
        public bool GetContinueDetect()
        {
            return continueDetect;
        }
        /// <summary>
        /// Target sample count for number mode. ChartRefresh divides by it, so zero cannot be used
        /// there.
        /// </summary>
        public void SetSequenceMultiNumber(int number)
        {
            sequenceMultiNumberDetect = number;
        }
        public void SetSequenceDetectInterval(int interval)
        {
            sequenceDeteInterval = interval;
            // The next tick advances the time axis by the new interval.
            this.timeInterval = sequenceDeteInterval;
        }
        /// <summary>
        /// Stores the duration for time mode and restarts its clock.
        /// </summary>
        public void SetSequenceDetectTime(int time)
        {
            sequenceDetectTime = time;
            sequenceTimeNumberDetect = (int)(time / sequenceDeteInterval);
            // After these two lines sequenceTimeNumberDetect equals time. ChartRefresh compares it
            // with elapsed whole seconds.
            sequenceTimeNumberDetect = time;
            // Restarts the reference point for time mode, truncated to whole seconds like the
            // comparison in ChartRefresh.
            nowTime = System.Convert.ToDateTime(DateTime.Now.ToString());
        }
        /// <summary>
        /// Changing the mode restarts the sample count, so number mode starts over from 0 %.
        /// </summary>
        public void SetSequenceDetectMode(SequenceDetect s)
        {
            sequenceDetect = s;
            sequenceMulitiIndex = 0;
        }
        /// <summary>
        /// Only fixed mode moves the axis at once. Free and times modes adjust it at the next
        /// ChartRefresh.
        /// </summary>
        public void SetXChangeMode(XChandeMode c)
        {
            xchangeMode = c;
            if (xchangeMode == XChandeMode.fix)
            {
                this.axisControl.SetXRange(fixedStart, fixedEnd);
            }
        }
        /// <summary>
        /// ToString drops the milliseconds, so elapsed time is measured in whole seconds.
        /// </summary>
        public DateTime nowTime = System.Convert.ToDateTime(DateTime.Now.ToString());
        /// <summary>
        /// Builds the four tables and binds two of them to the main form's grids. It needs
        /// mainForm, so it runs after InitData.
        /// </summary>
        private void InitTables()
        {
            //定义新的表结构

            //波长或者波长块表
            this.sequenceWavelengthTable = new System.Data.DataTable("sequenceWavelengthTable");
            // All columns are text, including indices. Readers convert them with Convert.ToInt32
            // before use.
            this.sequenceWavelengthTable.Columns.Add("SpectrometerSN", typeof(System.String));
            this.sequenceWavelengthTable.Columns.Add("SpectrometerIndex", typeof(System.String));
            this.sequenceWavelengthTable.Columns.Add("SpectrumView", typeof(System.String));
            this.sequenceWavelengthTable.Columns.Add("SeriesName", typeof(System.String));
            this.sequenceWavelengthTable.Columns.Add("Wavelength", typeof(System.String));
            this.sequenceWavelengthTable.Columns.Add("WavelengthIndex", typeof(System.String));

            // Start and End are the values shown to the user. StartIndex and EndIndex are the
            // sample indices that ChartRefresh averages over, end excluded.
            this.sequenceRangeTable = new System.Data.DataTable("sequenceRangeTable");
            this.sequenceRangeTable.Columns.Add("SpectrometerSN", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("SpectrometerIndex", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("SpectrumView", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("SeriesName", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("Start", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("End", typeof(System.String));
            this.sequenceRangeTable.Columns.Add("StartIndex", typeof(String));
            this.sequenceRangeTable.Columns.Add("EndIndex", typeof(String));
            //曲线管理表
            this.seriesTable = new System.Data.DataTable("seriesTable");
            // Int values such as the chart index and spectrometer index are stored as text by the
            // DataTable.
            this.seriesTable.Columns.Add("ID", typeof(System.String));
            this.seriesTable.Columns.Add("Name", typeof(System.String));
            this.seriesTable.Columns.Add("Width", typeof(System.String));
            // Visible holds a boolean and Color a System.Drawing.Color. Readers cast them back
            // with (Boolean) and (Color).
            this.seriesTable.Columns.Add("Visible", typeof(System.Object));
            this.seriesTable.Columns.Add("Color", typeof(System.Object));
            this.seriesTable.Columns.Add("Start", typeof(System.String));
            this.seriesTable.Columns.Add("End", typeof(System.String));
            this.seriesTable.Columns.Add("Type", typeof(System.String));
            this.seriesTable.Columns.Add("SpectrometerSN", typeof(System.String));
            this.seriesTable.Columns.Add("SpectrometerIndex", typeof(System.String));
            // ID is the key: a duplicate series ID throws ConstraintException on insert. IDs are
            // stored as text and converted with Convert.ToInt32 where they are read.
            this.seriesTable.PrimaryKey = new System.Data.DataColumn[] { this.seriesTable.Columns[0] };

            // From here on the grid shows seriesTable, and focus changes in it call back into this
            // view.
            mainForm.SequenceSet.DataSource = seriesTable;
            this.dataListTable = new System.Data.DataTable("DataListTable");
            this.dataListTable.Columns.Add("No", typeof(System.String));
            this.dataListTable.Columns.Add("Wavelength", typeof(System.String));
            this.dataListTable.Columns.Add("Value", typeof(System.String));
            // "No" is the key. RefreshDataList fills it with the running index, which stays
            // unique.
            this.dataListTable.PrimaryKey = new System.Data.DataColumn[] { this.dataListTable.Columns[0] };

            mainForm.DataListSet.DataSource = dataListTable;
        }
        public System.Data.DataTable GetSequenceWavelengthTable()
        {
            return this.sequenceWavelengthTable;
        }
        public System.Data.DataTable GetSequenceRangeTable()
        {
            return this.sequenceRangeTable;
        }
        public string GetSpectrumViewName()
        {
            return spectrumViewName;
        }

        /// <summary>
        /// True once at least one trend series exists, that is, once SetSequenceSeries has produced
        /// rows.
        /// </summary>
        public bool IsCanDetect()
        {
            if (seriesTable.Rows.Count > 0)
                return true;
            else
                return false;
        }
        IList<string> seriesNameDefaultList;
        /// <summary>
        /// Fills the pool with "000" to "999", 1000 names. GetSeriesName consumes it from the
        /// front.
        /// </summary>
        private void InitSeriesNameList()
        {
            seriesNameDefaultList = new List<string>();
            int k = 1000;
            for (int i = 0; i < k; i++)
            {
                seriesNameDefaultList.Add(GetString(i));
            }
        }
        /// <summary>
        /// The head is dropped and the new head returned, so the first call gives "001". Names run
        /// "001" to "998". Once only two entries remain, every call returns "000".
        /// </summary>
        private string GetSeriesName()
        {
            if (seriesNameDefaultList.Count > 2)
            {
                seriesNameDefaultList.RemoveAt(0);
                return seriesNameDefaultList[0];
            }
            return "000";
        }
        /// <summary>
        /// Left-pads with zeros to at least three digits: 7 gives "007" and 42 gives "042". 1234
        /// stays as it is.
        /// </summary>
        private string GetString(int index)
        {
            String s;
            s = index.ToString();
            for (int i = s.Length; i < 3; i++)
                s = "0" + s;
            return s;
        }
        /// <summary>
        /// Returns the colour for the next series from a cycle of six, so the seventh series
        /// repeats the first colour. Values are COLORREF, as AddSequenceSeries unpacks them.
        /// </summary>
        private uint GetColor()
        {
            uint c = 0;
            switch (colorIndex % 6)
            {
                case 0:
                    c = 2003662;
                    break;
                case 1:
                    c = 632934;
                    break;
                case 2:
                    c = 1789128;
                    break;
                case 3:
                    c = 13151546;
                    break;
                case 4:
                    c = 4638583;
                    break;
                case 5:
                    c = 1522328;
                    break;

            }
            // Incremented on each call, so each call moves to the next colour.
            colorIndex++;
            return c;
        }

        /// <summary>
        /// Flips the visibility of the series selected in the grid. Nothing happens when no row
        /// matches.
        /// </summary>
        public void ChangeSeriesActive()
        {
            int rowIndex = GetSelectSeriesRowIndex();
            if (rowIndex > -1)
            {
                DataRow r = seriesTable.Rows[rowIndex];
                // The ID is the chart series index, so it addresses the chart directly.
                int k = Convert.ToInt32(r["ID"]);
                // Toggles the table and the chart together so the grid and the plot agree.
                if ((Boolean)r["Visible"])
                {
                    r["Visible"] = false;
                    this.chart.Series(k).Active = false;
                }
                else
                {
                    r["Visible"] = true;
                    this.chart.Series(k).Active = true;
                }
            }
        }
        /// <summary>
        /// Changes only the chart, leaving the Visible column alone. EndFlashSeries can then
        /// restore the series from that column.
        /// </summary>
        public void ChangeSeriesActive(bool active)
        {
            // Used for flashing a series: only the chart changes, so EndFlashSeries can restore
            // the user's choice.
            int rowIndex = GetSelectSeriesRowIndex();
            if (rowIndex > -1)
            {
                DataRow r = seriesTable.Rows[rowIndex];
                int k = Convert.ToInt32(r["ID"]);
                this.chart.Series(k).Active = active;
            }
        }
        /// <summary>
        /// index is a chart series index. A negative index is ignored.
        /// </summary>
        public void ChangeSeriesActive(int index, bool active)
        {
            if (index > -1)
                this.chart.Series(index).Active = active;
        }
        /// <summary>
        /// Restores the chart visibility of series index from its row's Visible value. Nothing
        /// happens if no row has that ID.
        /// </summary>
        public void EndFlashSeries(int index)
        {
            int rowIndex = GetSelectSeriesRowIndex(index.ToString());
            if (rowIndex > -1)
            {
                DataRow r = seriesTable.Rows[rowIndex];
                // The Visible column holds the state the user chose, so the chart returns to it
                // whatever was shown in between.
                this.chart.Series(index).Active = (Boolean)r["Visible"];
            }
        }


        /// <summary>
        /// 从趋势曲线的所有索引集合中，移除此曲线索引
        /// 从曲线管理表中，移除此曲线索引
        /// 被移除的曲线序号之后的序号全部向前一位
        /// </summary>
        private void RemoveSeries(int k)
        {
            // seriesTable rows and seriesInfoList are parallel by position. Both are removed at
            // the same position, and IDs above k are shifted to mirror the chart's renumbering.
            this.chart.RemoveSeries(k);
            // Each chart index belongs to one group only, so the search stops at the first group
            // that holds it.
            for (int i = 0; i < seriesWavelengthList.Count; i++)
            {
                if (seriesWavelengthList[i].Contains(k))
                {
                    seriesWavelengthList[i].Remove(k);
                    break;
                }
            }
            for (int i = 0; i < seriesRangeList.Count; i++)
            {
                if (seriesRangeList[i].Contains(k))
                {
                    seriesRangeList[i].Remove(k);
                    break;
                }
            }

            // The chart renumbers every series above k after the removal, so each stored index
            // above k drops by one to stay matched. Removing 4 turns stored 5 and 6 into 4 and 5.
            for (int i = 0; i < seriesWavelengthList.Count; i++)
            {
                for (int j = 0; j < seriesWavelengthList[i].Count; j++)
                {
                    if (seriesWavelengthList[i][j] > k)
                        seriesWavelengthList[i][j]--;
                }
            }
            for (int i = 0; i < seriesRangeList.Count; i++)
            {
                for (int j = 0; j < seriesRangeList[i].Count; j++)
                {
                    if (seriesRangeList[i][j] > k)
                        seriesRangeList[i][j]--;
                }
            }
            int count = seriesTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // Locates the row by ID and removes it, along with the info at the same position.
                DataRow r = seriesTable.Rows[i];
                if (Convert.ToInt32(r["ID"]) == k)
                {
                    seriesTable.Rows.RemoveAt(i);
                    seriesInfoList.RemoveAt(i);
                    break;
                }
            }
            // One row has been removed, so one row fewer remains to renumber.
            count = count - 1;
            for (int i = 0; i < count; i++)
            {
                DataRow r = seriesTable.Rows[i];
                int j = Convert.ToInt32(r["ID"]);
                if (j > k)
                {
                    r["ID"] = j - 1;
                    seriesInfoList[i].SetSeriesIndex(j - 1);
                }
            }
        }
        /// <summary>
        /// Finds the seriesTable row of the series selected in the main form's grid.
        /// </summary>
        private int GetSelectSeriesRowIndex()
        {
            int row = -1;
            // The selected ID comes back as text and is compared with each row's ID as text.
            string id = mainForm.GetSelectSequenceSeriesID();
            // The loop is bounded by seriesInfoList but reads seriesTable rows, relying on both
            // having the same length. -1 means no match.
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow r = seriesTable.Rows[i];
                if (r["ID"].ToString().Equals(id))
                {
                    row = i;
                    break;
                }
            }
            return row;
        }
        /// <summary>
        /// Same search as the overload above, with the ID supplied as text by the caller.
        /// </summary>
        private int GetSelectSeriesRowIndex(string id)
        {
            int row = -1;
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow r = seriesTable.Rows[i];
                if (r["ID"].ToString().Equals(id))
                {
                    row = i;
                    break;
                }
            }
            return row;
        }
        /// <summary>
        /// Pushes one edited grid cell of series index to the chart or its info. s names the
        /// change: "Wd" for width, "Color" or "Name". Any other value changes nothing.
        /// </summary>
        public void SeriesViewCellValueChanged(string s, int index)
        {
            int count = seriesTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow r = seriesTable.Rows[i];
                if (Convert.ToInt32(r["ID"]) == index)
                {
                    switch (s)
                    {
                        case "Wd":
                            // The new width is read back from the row's Width column, which the
                            // grid has already updated.
                            this.chart.Series(index).Pen.Width = Convert.ToInt32(r["Width"]);
                            break;
                        case "Color":
                            Color c = (Color)r["Color"];
                            UInt32 sr = Convert.ToUInt32(c.R);
                            UInt32 sg = Convert.ToUInt32(c.G);
                            UInt32 sb = Convert.ToUInt32(c.B);
                            // The colour is packed with blue highest and red lowest, Windows
                            // COLORREF order (0x00BBGGRR). R=255, G=0, B=0 gives 255; R=0, G=0,
                            // B=255 gives 16711680.
                            UInt32 dColor = sb * 256 * 256 + sg * 256 + sr;
                            this.chart.Series(index).Color = dColor;
                            break;
                        case "Name":
                            // Only the info is renamed; the chart series keeps its title.
                            seriesInfoList[i].SetSeriesName(r["Name"].ToString());
                            break;
                    }
                    break;
                }
            }

        }
        //显示曲线信息
        public void RefreshSeriesInfo()
        {
            // Shows the details and data list of the series selected in the grid.
            int row = GetSelectSeriesRowIndex();
            // With no selected row, the panel is cleared only once the grid is empty. Otherwise
            // the previous details stay.
            if (row < 0)
            {
                // Checks the row count of the grid view on the main form, not seriesTable.
                if (mainForm.sequenceView.RowCount == 0)
                {
                    SetMainformSeriesInfo("", "", "", "", "", "", "", "");
                    dataListTable.Clear();
                }
                return;
            }
            // Remembered so DrawMemo and DrawLine read the same series as the data list.
            datalistIndex = row;
            SetMainformSeriesInfo(seriesInfoList[row].GetSpectrometerName(),
                              seriesInfoList[row].GetSpectrometerSeiralNumber(),
                              seriesInfoList[row].GetSeriesName(),
                              seriesInfoList[row].GetAverage().ToString(),
                              seriesInfoList[row].GetWindowsOfBox().ToString(),
                              seriesInfoList[row].GetIntegrationTime().ToString(),
                              seriesInfoList[row].GetWavelengthRangeStart(),
                              seriesInfoList[row].GetWavelengthRangeEnd());
            // The data list is rebuilt from the same info the panel shows.
            RefreshDataList(row);
        }
        /// <summary>
        /// Copies every point and range series from the chart into its info, then refreshes the
        /// data list. ChartRefresh calls this when recording ends.
        /// </summary>
        public void RefreshActiveSeriesInfo()
        {
            for (int i = 0; i < seriesWavelengthList.Count; i++)
            {
                for (int j = 0; j < seriesWavelengthList[i].Count; j++)
                {
                    // Chart points are copied into the series info so the data list and line
                    // readout reflect what was recorded.
                    int count = this.chart.Series(seriesWavelengthList[i][j]).XValues.Count;
                    double[] x = new double[count];
                    double[] y = new double[count];
                    for (int k = 0; k < count; k++)
                    {
                        x[k] = this.chart.Series(seriesWavelengthList[i][j]).XValues[k];
                        y[k] = this.chart.Series(seriesWavelengthList[i][j]).YValues[k];
                    }
                    // The chart index is used as the ID to find the info's position. Series 3 with
                    // ID "3" in row 0 stores into seriesInfoList[0].
                    seriesInfoList[GetSelectSeriesRowIndex(seriesWavelengthList[i][j].ToString())].SetXYValues(x, y);
                }
            }
            for (int i = 0; i < seriesRangeList.Count; i++)
            {
                for (int j = 0; j < seriesRangeList[i].Count; j++)
                {
                    int count = this.chart.Series(seriesRangeList[i][j]).XValues.Count;
                    double[] x = new double[count];
                    double[] y = new double[count];
                    for (int k = 0; k < count; k++)
                    {
                        x[k] = this.chart.Series(seriesRangeList[i][j]).XValues[k];
                        y[k] = this.chart.Series(seriesRangeList[i][j]).YValues[k];
                    }
                    seriesInfoList[GetSelectSeriesRowIndex(seriesRangeList[i][j].ToString())].SetXYValues(x, y);
                }
            }
            // The data list is rebuilt only if a row is selected; otherwise it keeps its content.
            int selectedRow = GetSelectSeriesRowIndex();
            if (selectedRow > -1)
                RefreshDataList(selectedRow);
        }
        /// <summary>
        /// Rebuilds the data list from the info at position index: one row per sample, numbered
        /// from 0, with values as text at two decimals.
        /// </summary>
        private void RefreshDataList(int index)
        {
            double[] w = seriesInfoList[index].GetWavelength();
            double[] c = seriesInfoList[index].GetCounts();

            // Clear removes every row, so the running number restarts at 0 and the key stays
            // unique.
            dataListTable.Clear();
            // A null wavelength array leaves the list empty. The counts are assumed to be at least
            // as long.
            if (w != null)
            {
                int count = w.Length;
                for (int i = 0; i < count; i++)
                    dataListTable.Rows.Add(new object[] { i, w[i].ToString("0.00"), c[i].ToString("0.00") });
            }
        }
        /// <summary>
        /// Writes the eight details into the main form's panel. All values arrive as text.
        /// </summary>
        private void SetMainformSeriesInfo(string sname, string sn, string sename, string ave, string bxr, string intTime, string wstart, string wend)
        {
            mainForm.specName.Text = sname;
            mainForm.specSN.Text = sn;
            mainForm.seriesName.Text = sename;
            mainForm.specAverage.Text = ave;
            mainForm.specBox.Text = bxr;

            // For this one spectrometer name, the integration time is snapped to a multiple of 5
            // using its last digit. 122 gives 120, 123 gives 125, and 129 gives 125. intTime must
            // parse as an integer here, or int.Parse throws.
            if (sname == "PG2000-pro")
            {
                int int_time = int.Parse(intTime);
                int j = int_time % 10;
                if (j > 2.5 || j > 7.5)
                {
                    // Last digits 3 to 9 land on the ten plus 5, and 0 to 2 on the ten, so every
                    // result ends in 0 or 5.
                    mainForm.specIntTime.Text = (int_time + (5 - j)).ToString();
                }
                else
                {
                    mainForm.specIntTime.Text = (int_time - j).ToString();
                }

            }
            else
            {
                mainForm.specIntTime.Text = intTime;
            }

            mainForm.waveStart.Text = wstart;
            mainForm.waveEnd.Text = wend;
        }

        public void SaveSeries(string filename)
        {

            // StreamWriter(path) overwrites an existing file and writes UTF-8. Each line is the
            // timestamp, a space, the second data-list column, a tab, then the third.
            StreamWriter s = new StreamWriter(filename);
            // One line is written per data-list row. If the list has more rows than timestamps
            // were recorded, the timestamp lookup throws.
            int count = dataListTable.Rows.Count;
            // The trailing ';' leaves an empty last element. The i-th timestamp is paired with the
            // i-th data-list row.
            string[] timeWavelengthList = timerBuffer.ToString().Split(new char[] { ';' });
            for (int i = 0; i < count; i++)
            {
                DataRow r = dataListTable.Rows[i];
                // The timestamp comes from the buffer and the two values from the data list at the
                // same position.
                s.WriteLine(timeWavelengthList[i] + " " + r[1].ToString() + "\t" + r[2].ToString());
            }
            // Close flushes the writer and releases the file. An exception before it leaves the
            // file open until the writer is collected.
            s.Close();
        }
        /// <summary>
        /// Timestamps appended by ChartRefresh, 24 characters each: 23 for the "yyyy-MM-dd
        /// HH/mm/ss.fff" stamp and 1 for ';'. The 18432-character start capacity holds 768 ticks
        /// before it grows.
        /// </summary>
        public StringBuilder timerBuffer = new StringBuilder(18 * 1024);
        /// <summary>
        /// Only this call empties the buffer. ClearSpectrumInfo and DetectStopState leave it alone.
        /// </summary>
        public void ClearTimerBuffer()
        {
            timerBuffer.Clear();
        }
        /// <summary>
        /// Copies the current data list to the clipboard: w selects the wavelength column and v the
        /// value column. An empty list copies nothing.
        /// </summary>
        public void CopyToClipboard(int id, bool w, bool v)
        {
            // The values are parsed back from the list's text, so they carry only two decimals.
            int r = dataListTable.Rows.Count;
            if (r > 0)
            {
                double[] wavelength = new double[r];
                double[] value = new double[r];
                for (int i = 0; i < r; i++)
                {
                    DataRow dRow = dataListTable.Rows[i];
                    // Parsing and formatting both use the current culture, so the round trip is
                    // consistent.
                    wavelength[i] = Convert.ToDouble(dRow[1]);
                    value[i] = Convert.ToDouble(dRow[2]);
                }
                // When neither flag is set, nothing is copied.
                if (w && v)
                {
                    Copy(wavelength, value);
                }
                else if (w)
                {
                    Copy(wavelength);
                }
                else if (v)
                {
                    Copy(value);
                }
            }
        }
        /// <summary>
        /// Joins one column into CRLF-separated lines at two decimals. {1.5, 2} becomes
        /// "1.50\r\n2.00".
        /// </summary>
        private void Copy(double[] d)
        {
            int r = d.Length;
            // Needs at least one element, which CopyToClipboard ensures by checking the row count.
            // Lines are joined with CRLF.
            string s = d[0].ToString("0.00");
            for (int i = 1; i < r; i++)
                s += "\r\n" + d[i].ToString("0.00");
            // Clipboard.SetText must run on an STA thread, as the UI thread of a Windows Forms
            // program is.
            System.Windows.Forms.Clipboard.SetText(s);
        }
        /// <summary>
        /// w and c must be the same length. The loop runs over w's length and reads c at the same
        /// positions.
        /// </summary>
        private void Copy(double[] w, double[] c)
        {
            int r = w.Length;
            // Columns are separated by a tab and rows by CRLF, a layout spreadsheets paste as two
            // columns.
            string s = w[0].ToString("0.00") + "\t" + c[0].ToString("0.00");
            for (int i = 1; i < r; i++)
                s += "\r\n" + w[i].ToString("0.00") + "\t" + c[i].ToString("0.00");
            System.Windows.Forms.Clipboard.SetText(s);
        }
        /// <summary>
        /// Returns the live list, so callers see, and can change, the same infos this view uses.
        /// </summary>
        public IList<ISeriesInfo> GetSeriesInfoList()
        {
            return seriesInfoList;
        }
        /// <summary>
        /// Rebuilds the per-position lists from sl, with serial numbers and display names read
        /// through MorphoControl under the current pattern index. sname must be at least as long as
        /// sl.
        /// </summary>
        public void SetSpectrometerList(IList<int> sl, IList<double[]> wl, IList<string> sname)
        {
            // These lists are cleared in place, so the same instances handed to the edit form
            // receive the new contents.
            spectrometersList.Clear();
            spectrometerSNList.Clear();
            informationList.Clear();
            wavelengthList.Clear();
            seriesNameList.Clear();

            countOfWorkedSpectrometers = sl.Count;
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                spectrometersList.Add(sl[i]);
                spectrometerSNList.Add(mainForm.MorphoControl.GetSerialNumber(spectrumViewMeasurementPatternIndex, spectrometersList[i]));
                // Each entry reads as the spectrometer name with its serial number in parentheses.
                informationList.Add(mainForm.MorphoControl.GetSpectrometerName(spectrumViewMeasurementPatternIndex, spectrometersList[i]) + "(" +
                    mainForm.MorphoControl.GetSerialNumber(spectrumViewMeasurementPatternIndex, spectrometersList[i]) + ")");
                seriesNameList.Add(sname[i]);
                // Each wavelength array is copied, so later changes to the caller's arrays do not
                // reach this view.
                int l = wl[i].Length;
                double[] d = new double[l];
                for (int j = 0; j < l; j++)
                    d[j] = wl[i][j];
                wavelengthList.Add(d);
            }
            // When the edit form does not exist yet, SetSpectrumViewName hands it these lists on
            // creation.
            if (editWavelenthForm != null)
            {
                editWavelenthForm.SetSpectrometerIndexList(spectrometersList);
                editWavelenthForm.SetWavelengthList(wavelengthList);
                editWavelenthForm.SetInformationList(informationList, seriesNameList);
            }
        }
        /// <summary>
        /// 设置取值间隔. 
        /// </summary>

        private void SetInterval(int interval)
        {
            timeInterval = interval;
        }
        /// <summary>
        /// Replaces the point-series sample index list with an empty one.
        /// </summary>
        private void GetCountsIndexList()
        {
            specWavelengthIndexList = new List<IList<int>>();
        }

        /// <summary>
        /// Shows the edit dialog modally and returns ok once it closes. SetSpectrumViewName must
        /// have created the form first.
        /// </summary>
        public bool EidtWavelength()
        {
            editWavelenthForm.ShowDialog();
            return ok;
        }
        /// <summary>
        /// 根据波长表和波长块表建立趋势曲线
        /// One chart series, one seriesTable row and one series info per row of the two tables
        /// that the edit form fills. The earlier trend series go first; series 0 to 2 stay.
        /// </summary>
        public void SetSequenceSeries()
        {
            // Every list is emptied in place before rebuilding, so the indices stored later match
            // the fresh chart series.
            for (int k = chart.SeriesCount - 1; k > 2; k--)
                chart.RemoveSeries(k);
            seriesInfoList.Clear();
            seriesTable.Rows.Clear();
            seriesWavelengthList.Clear();
            seriesRangeList.Clear();
            specIndexWavelengthList.Clear();
            specWavelengthIndexList.Clear();
            specWavelengthIndexCountsList.Clear();
            specIndexRangeList.Clear();
            specWavelengthRangeStartIndexList.Clear();
            specWavelengthRangeEndIndexList.Clear();
            specWavelengthRangeCountsList.Clear();

            // The tables name the spectrometer by its index; the lists by its position i among the
            // working spectrometers, grouped at position j of specIndex…List, as ChartRefresh(i,
            // value) reads them. A spectrometer that no longer works gets no trend.
            foreach (DataRow r in sequenceWavelengthTable.Rows)
            {
                // Converts the table's spectrometer index into its position among the working
                // spectrometers.
                int i = spectrometersList.IndexOf(Convert.ToInt32(r["SpectrometerIndex"]));
                if (i < 0)
                    continue;
                // The first row for a spectrometer opens a new group. Rows for positions 1, 0, 1
                // give specIndexWavelengthList {1, 0}, with two series in group 0 and one in group
                // 1.
                int j = specIndexWavelengthList.IndexOf(i);
                if (j < 0)
                {
                    j = specIndexWavelengthList.Count;
                    specIndexWavelengthList.Add(i);
                    specWavelengthIndexList.Add(new List<int>());
                    specWavelengthIndexCountsList.Add(new List<IList<double>>());
                    seriesWavelengthList.Add(new List<int>());
                }
                // The sample index, the empty value list and the chart index are added together,
                // so they stay parallel at k.
                specWavelengthIndexList[j].Add(Convert.ToInt32(r["WavelengthIndex"]));
                specWavelengthIndexCountsList[j].Add(new List<double>());
                // A single wavelength serves as both its start and its end in the series row.
                seriesWavelengthList[j].Add(AddSequenceSeries(i, "Wavelength", r["Wavelength"].ToString(), r["Wavelength"].ToString()));
            }
            foreach (DataRow r in sequenceRangeTable.Rows)
            {
                int i = spectrometersList.IndexOf(Convert.ToInt32(r["SpectrometerIndex"]));
                if (i < 0)
                    continue;
                int j = specIndexRangeList.IndexOf(i);
                if (j < 0)
                {
                    j = specIndexRangeList.Count;
                    specIndexRangeList.Add(i);
                    specWavelengthRangeStartIndexList.Add(new List<int>());
                    specWavelengthRangeEndIndexList.Add(new List<int>());
                    specWavelengthRangeCountsList.Add(new List<IList<double>>());
                    seriesRangeList.Add(new List<int>());
                }
                // Start and end indices are stored side by side. ChartRefresh averages from start
                // up to, but not including, end.
                specWavelengthRangeStartIndexList[j].Add(Convert.ToInt32(r["StartIndex"]));
                specWavelengthRangeEndIndexList[j].Add(Convert.ToInt32(r["EndIndex"]));
                specWavelengthRangeCountsList[j].Add(new List<double>());
                seriesRangeList[j].Add(AddSequenceSeries(i, "Range", r["Start"].ToString(), r["End"].ToString()));
            }
        }
        /// <summary>
        /// Adds the chart series of one trend of the spectrometer at position i of spectrometersList,
        /// with its seriesTable row and series info, and returns its chart index.
        /// </summary>
        private int AddSequenceSeries(int i, string type, string start, string end)
        {
            // AddSeries returns the new series' index, which becomes the ID in seriesTable and in
            // the info.
            int k = chart.AddSeries();
            uint c = GetColor();
            chart.Series(k).Color = c;
            // Takes the next name from the pool: the first series gets "001", the second "002".
            string name = GetSeriesName();
            int p = spectrumViewMeasurementPatternIndex;
            int s = spectrometersList[i];
            // The colour is COLORREF (0x00BBGGRR), as SeriesViewCellValueChanged packs it.
            Color color = Color.FromArgb((int)(c & 0xFF), (int)((c >> 8) & 0xFF), (int)((c >> 16) & 0xFF));
            ISeriesInfo info = new SeriesInfo();
            info.SetSeriesParaInfo(name, "None", k);
            info.SetSpectrometerIndex(s);
            info.SetSpectrometerInfos(mainForm.MorphoControl.GetSpectrometerName(p, s), spectrometerSNList[i], start, end);
            // Average, box-car window and integration time are read from MorphoControl now. Later
            // changes there do not update the info.
            info.SetSpectrometerParas(mainForm.MorphoControl.GetAverage(p, s), mainForm.MorphoControl.GetWindowsOfBox(p, s), mainForm.MorphoControl.GetIntegrationTime(p, s), "ms");
            info.SetSeriesWidth(chart.Series(k).Pen.Width);
            info.SetSeriesColor(c);
            // The info comes first: adding the row moves the grid's focus, and the focus handler
            // looks the row up among the series infos.
            seriesInfoList.Add(info);
            // The row starts visible, with the chart's default pen width and the same colour as
            // the series.
            seriesTable.Rows.Add(new object[] { k, name, chart.Series(k).Pen.Width, true, color, start, end, type, spectrometerSNList[i], s });
            return k;
        }
        /// <summary>
        /// Returns two lists of text: the label, minimum, maximum and increment of the X axis, then
        /// the same for the Y axis.
        /// </summary>
        public IList<IList<string>> GetChartList()
        {
            // This local named chart hides the field, so the axis reads below go through
            // this.chart.
            IList<IList<string>> chart = new List<IList<string>>();
            IList<string> chartx = new List<string>();
            chartx.Add("Wavelength");
            chartx.Add(this.chart.Axis.Bottom.Minimum.ToString());
            chartx.Add(this.chart.Axis.Bottom.Maximum.ToString());
            chartx.Add(this.chart.Axis.Bottom.Increment.ToString());

            IList<string> charty = new List<string>();
            charty.Add(this.axisControl.GetLeftAxisLabel());
            charty.Add(this.chart.Axis.Left.Minimum.ToString());
            charty.Add(this.chart.Axis.Left.Maximum.ToString());
            charty.Add(this.chart.Axis.Left.Increment.ToString());
            chart.Add(chartx);
            chart.Add(charty);
            return chart;
        }
        /// <summary>
        /// Resets the X or Y axis to its default, or fits Y to the data. Notes are repositioned
        /// afterwards in every case.
        /// </summary>
        public void SetRange(Range r)
        {
            switch (r)
            {
                case Range.xDefault:
                    this.axisControl.SetXDefaultRange();
                    break;
                case Range.yDefault:
                    this.axisControl.SetYDefaultRange();
                    break;
                case Range.yBest:
                    SetYBest();
                    break;
            }
            memoTimer.Start();
        }
        /// <summary>
        /// Fits the Y axis around every recorded trend value.
        /// </summary>
        private void SetYBest()
        {
            double yMax = -1000;
            double yMin = 65535;
            // Series 0 to 2 are skipped, so only recorded trend series set the best range.
            for (int i = 3; i < this.chart.SeriesCount; i++)
            {
                int c = this.chart.Series(i).YValues.Count;
                for (int j = 0; j < c; j++)
                {
                    double value = this.chart.Series(i).YValues[j];
                    if (value > yMax)
                        yMax = value;
                    if (value < yMin)
                        yMin = value;
                }
            }
            // No range is set while no spectrometer is in the list.
            if (this.spectrometersList.Count > 0)
            {
                // Adds a margin of 5% of the span below and 10% above. yMin 100 and yMax 300 give
                // 90 to 320.
                double from = yMin - (yMax - yMin) / 20;
                double to = yMax + (yMax - yMin) / 10;
                this.SetYRange(from, to);
            }
        }
        /// <summary>
        /// Use these setters rather than axisControl directly, so notes and flags follow the new
        /// range.
        /// </summary>
        public void SetXRange(double from, double to)
        {
            this.axisControl.SetXRange(from, to);
            memoTimer.Start();
        }
        public void SetYRange(double from, double to)
        {
            this.axisControl.SetYRange(from, to);
            memoTimer.Start();
        }
        public double[] GetXRange()
        {
            return axisControl.GetXRange();
        }
        public double[] GetYRange()
        {
            return axisControl.GetYRange();
        }
        public double[] GetYDefaultRange()
        {
            return axisControl.GetYDefaultRange();
        }
        /// <summary>
        /// Hands the display mode to AxisControl. A mode not listed here changes nothing.
        /// </summary>
        public void SetMode(DetectMode m)
        {
            switch (m)
            {
                case DetectMode.Origin:
                    this.axisControl.SetOriginMode();
                    break;
                case DetectMode.mBK:
                    this.axisControl.SetMBKMode();
                    break;
                case DetectMode.R:
                    this.axisControl.SetRMode();
                    break;
                case DetectMode.T:
                    this.axisControl.SetTMode();
                    break;
                case DetectMode.A:
                    this.axisControl.SetAMode();
                    break;
                case DetectMode.Ab:
                    this.axisControl.SetAbMode();
                    break;
                case DetectMode.Ir:
                    this.axisControl.SetIrMode();
                    break;
            }
        }

        /// <summary>
        /// Chooses the kind of the next note that AddMemo creates: 0 for text, 1 to 3 for a flag.
        /// </summary>
        public void SetMemoState(int index)
        {

            memoIndex = index;
        }
        /// <summary>
        /// Switches the chart's mouse mode. Only drag mode needs extra setup here, a cursor change
        /// that CheckZoomStateClear reverses.
        /// </summary>
        public void SetZoomState(ZoomState z)
        {
            // Releases the previous mode's button and overlay before the new mode is set.
            CheckZoomStateClear();
            zoomState = z;
            switch (zoomState)
            {
                case ZoomState.drag:
                    this.chart.CtlCursor = 2020;
                    break;
            }
        }
        public void CheckZoomStateClear()
        {
            // -1000 marks that no press position is held.
            zoomMouseX = -1000;
            // The find-peaks button is released whatever the current mode.
            if (this.mainForm.findPeaks.Down)
            {
                this.mainForm.findPeaks.Down = false;
            }
            switch (zoomState)
            {
                case ZoomState.everypoint:
                    // Point and line modes draw on the chart through Zoom, so their drawing is
                    // removed here.
                    zoom.Clear();
                    this.mainForm.free.Down = false;
                    break;
                case ZoomState.linepoint:
                    zoom.Clear();
                    this.mainForm.onLine.Down = false;
                    break;
                case ZoomState.threshold:
                    this.mainForm.smartThreshold.Down = false;
                    // Threshold mode owns series 1, so leaving it hides that series.
                    this.chart.Series(1).Active = false;
                    break;
                case ZoomState.zoomxy:
                    this.mainForm.zoom.Down = false;
                    break;
                case ZoomState.zoomx:
                    this.mainForm.zoomx.Down = false;
                    break;
                case ZoomState.zoomy:
                    this.mainForm.zoomy.Down = false;
                    break;
                case ZoomState.drag:
                    this.chart.CtlCursor = 0;
                    this.mainForm.Drag.Down = false;
                    break;
                case ZoomState.cutoff:
                    this.mainForm.cutOff.Down = false;
                    break;
                case ZoomState.memo:
                    switch (memoIndex)
                    {
                        case 0:
                            this.mainForm.note.Down = false;
                            break;
                        case 1:
                            this.mainForm.note_yellow.Down = false;
                            break;
                        case 2:
                            this.mainForm.note_red.Down = false;
                            break;
                        case 3:
                            this.mainForm.note_green.Down = false;
                            break;
                    }
                    break;
            }
            // Every path ends in unzoom, so at most one mode button stays down.
            zoomState = ZoomState.unzoom;
        }

        /// <summary>
        /// Chooses which series GetLinePointMemo reads.
        /// </summary>
        public void SetSeriesState(SeriesState s)
        {
            seriesState = s;
        }
        /// <summary>
        /// Takes one sample: adds a point to every trend series, records a timestamp, updates the
        /// progress bar and stop check, and adjusts the X axis by mode.
        /// </summary>
        public void ChartRefresh()
        {
            // The time advances before any point is added, so the first sample sits at x =
            // timeInterval rather than 0. With the default of 500, three ticks plot at 500, 1000
            // and 1500.
            timeWavelength += timeInterval;
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                // Counts are asked for by spectrometer position, the same key the spec…List groups
                // use.
                double[] value = spectrumForm.GetCounts(i);
                ChartRefresh(i, value);
            }
            // One timestamp is appended per tick, ended by ';', whatever the number of
            // spectrometers.
            timerBuffer.Append(DateTime.Now.ToString("yyyy-MM-dd HH/mm/ss.fff") + ";");
            switch (sequenceDetect)
            {
                case SequenceDetect.number:
                    sequenceMulitiIndex++;
                    // Integer division: 37 of 100 shows 37, and 1 of 3 shows 33. A target count of
                    // zero throws DivideByZeroException.
                    progress.EditValue = sequenceMulitiIndex * 100 / sequenceMultiNumberDetect;
                    if (sequenceMulitiIndex >= sequenceMultiNumberDetect)
                    {
                        // On finishing, the button is raised and the timer stopped, and only then
                        // are the chart points copied into the infos, so the copy sees the last
                        // sample.
                        mainForm.timeContinue.Down = false;
                        progress.EditValue = 100;
                        mainForm.timer.Stop();
                        RefreshActiveSeriesInfo();
                    }
                    break;
                case SequenceDetect.time:
                    sequenceMulitiIndex++;
                    // Converting through ToString drops the milliseconds, as nowTime does, so
                    // elapsed time is counted in whole seconds. With sequenceTimeNumberDetect 60,
                    // progress shows 50 at 30 s and recording stops once 60 whole seconds have
                    // passed.
                    DateTime now = System.Convert.ToDateTime(DateTime.Now.ToString());
                    TimeSpan d3 = now.Subtract(nowTime);
                    double m = d3.TotalSeconds;
                    progress.EditValue = m / sequenceTimeNumberDetect * 100;
                    if (m >= sequenceTimeNumberDetect)
                    {
                        progress.EditValue = 100;
                        mainForm.timeContinue.Down = false;
                        mainForm.timer.Stop();
                        RefreshActiveSeriesInfo();
                    }
                    break;
            }

            // Fixed mode has no case here, so its axis stays at fixedStart to fixedEnd.
            switch (xchangeMode)
            {
                case XChandeMode.free:
                    // Free mode keeps the whole record visible from 0 to one interval past the
                    // newest point. At time 3000 with interval 500, the axis shows 0 to 3500, and
                    // "default X" resets to the same span.
                    axisControl.XDefaultRange[1] = timeWavelength + sequenceDeteInterval;
                    axisControl.SetXRange(0, timeWavelength + sequenceDeteInterval);
                    break;
                case XChandeMode.times:
                    // Times mode grows the axis only when the time reaches its end, multiplying
                    // the maximum by expandTimes. With the default of 2, the maximum goes 1000,
                    // 2000, 4000.
                    if (timeWavelength >= this.chart.Axis.Bottom.Maximum)
                    {
                        axisControl.XDefaultRange[1] = this.chart.Axis.Bottom.Maximum * expandTimes;
                        this.chart.Axis.Bottom.Maximum = this.chart.Axis.Bottom.Maximum * expandTimes;
                    }
                    break;
            }
        }
        /// <summary>
        /// Adds the newest sample of the spectrometer at position i to each of its point and range
        /// series. value is its counts array, indexed by sample.
        /// </summary>
        private void ChartRefresh(int i, double[] value)
        {
            int num = value.Length;
            // A spectrometer may feed both point and range series, so both blocks can run for the
            // same i.
            if (specIndexWavelengthList.Contains(i))
            {
                int j = specIndexWavelengthList.IndexOf(i);
                for (int k = 0; k < specWavelengthIndexList[j].Count; k++)
                {
                    // The stored indices, the counts lists and the series indices are parallel. j
                    // selects the spectrometer and k the series.
                    double v = value[specWavelengthIndexList[j][k]];
                    specWavelengthIndexCountsList[j][k].Add(v);
                    this.chart.Series(seriesWavelengthList[j][k]).AddXY(timeWavelength, v, "", 0);
                }
            }
            if (specIndexRangeList.Contains(i))
            {
                int j = specIndexRangeList.IndexOf(i);
                for (int k = 0; k < specWavelengthRangeStartIndexList[j].Count; k++)
                {
                    double v = 0;
                    for (int l = specWavelengthRangeStartIndexList[j][k]; l < specWavelengthRangeEndIndexList[j][k]; l++)
                        v += value[l];
                    // The range is half-open: start is included and end excluded. Start 10 and end
                    // 14 average indices 10 to 13 and divide by 4. An empty range (end equal to
                    // start) divides 0.0 by 0, which yields NaN for a double.
                    v = v / (specWavelengthRangeEndIndexList[j][k] - specWavelengthRangeStartIndexList[j][k]);
                    specWavelengthRangeCountsList[j][k].Add(v);
                    this.chart.Series(seriesRangeList[j][k]).AddXY(timeWavelength, v, "", 0);
                }
            }
        }
        /// <summary>
        /// Sets the caption shown in the chart header.
        /// </summary>
        public void SetChartTile(string title)
        {
            this.chart.Header.Caption = title;
        }
        /// <summary>
        /// True when the axis point lies within both visible ranges, edges included.
        /// </summary>
        private bool IsPointInChart(double x, double y)
        {
            if (x < this.chart.Axis.Bottom.Minimum)
                return false;
            if (x > this.chart.Axis.Bottom.Maximum)
                return false;
            if (y < this.chart.Axis.Left.Minimum)
                return false;
            if (y > this.chart.Axis.Left.Maximum)
                return false;
            return true;
        }
        #region 曲线事件
        /// <summary>
        /// The press point, in axis units, is where chart_OnMouseMove and chart_OnMouseUp measure
        /// the gesture from. A note or flag is placed at the pressed pixel.
        /// </summary>
        private void chart_OnMouseDown(object sender, AxTeeChart.ITChartEvents_OnMouseDownEvent e)
        {
            zoomMouseDown = true;
            zoomMouseX = this.chart.Axis.Bottom.CalcPosPoint(e.x);
            zoomMouseY = this.chart.Axis.Left.CalcPosPoint(e.y);
            // Zoom receives the mode with the press point and decides what, if anything, to start
            // drawing.
            zoom.Start(zoomState, zoomMouseX, zoomMouseY);
            switch (zoomState)
            {
                case ZoomState.linepoint:
                    // Line mode shows the readout at the press as well as while dragging.
                    GetLinePointMemo();
                    break;
                case ZoomState.memo:
                    this.AddMemo(e.x, e.y);
                    break;
            }
        }
        private void chart_OnMouseMove(object sender, AxTeeChart.ITChartEvents_OnMouseMoveEvent e)
        {
            if (zoomMouseDown)
            {
                // The pointer is converted from pixels to axis units before comparing with the
                // press point.
                double x = this.chart.Axis.Bottom.CalcPosPoint(e.x);
                double y = this.chart.Axis.Left.CalcPosPoint(e.y);
                switch (zoomState)
                {

                    case ZoomState.zoomxy:
                        // The rectangle spans from the press point to the pointer in both axes.
                        zoom.DrawRect(zoomMouseX, zoomMouseY, x, y);
                        break;
                    case ZoomState.zoomx:
                        // Extending 100 beyond the Y limits makes the band cover the full plot
                        // height. The Y zoom does the same with 10 on X.
                        zoom.DrawRect(zoomMouseX, this.chart.Axis.Left.Minimum - 100, x, this.chart.Axis.Left.Maximum + 100);
                        break;
                    case ZoomState.zoomy:
                        zoom.DrawRect(this.chart.Axis.Bottom.Minimum - 10, zoomMouseY, this.chart.Axis.Bottom.Maximum + 10, y);
                        break;
                    case ZoomState.linepoint:
                        zoomMouseX = x;
                        GetLinePointMemo();
                        break;
                    case ZoomState.drag:
                        // Subtracting the offset moves both axes so the value first pressed stays
                        // under the pointer. The next move maps the pointer back near zoomMouseX,
                        // so each event applies only the new motion and the pan does not
                        // accumulate.
                        this.chart.Axis.Bottom.Minimum = this.chart.Axis.Bottom.Minimum - (x - zoomMouseX);
                        this.chart.Axis.Bottom.Maximum = this.chart.Axis.Bottom.Maximum - (x - zoomMouseX);
                        this.chart.Axis.Left.Minimum = this.chart.Axis.Left.Minimum - (y - zoomMouseY);
                        this.chart.Axis.Left.Maximum = this.chart.Axis.Left.Maximum - (y - zoomMouseY);
                        break;
                }
            }
        }
        private void chart_OnMouseUp(object sender, AxTeeChart.ITChartEvents_OnMouseUpEvent e) {

            // The release point is converted to axis units and used as the second corner.
            double x = this.chart.Axis.Bottom.CalcPosPoint(e.x);
            double y = this.chart.Axis.Left.CalcPosPoint(e.y);
            switch (zoomState)
            {
                case ZoomState.zoomxy:
                    // Ordering the corners lets a drag in any direction give from below to.
                    double from1 = zoomMouseX > x ? x : zoomMouseX;
                    double to1 = zoomMouseX < x ? x : zoomMouseX;
                    double from2 = zoomMouseY > y ? y : zoomMouseY;
                    double to2 = zoomMouseY < y ? y : zoomMouseY;
                    this.axisControl.SetXYRange(from1, to1, from2, to2);
                    zoom.Clear();
                    // A finished zoom leaves zoom mode, so each zoom needs the button pressed
                    // again.
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomx:
                    double from = zoomMouseX > x ? x : zoomMouseX;
                    double to = zoomMouseX < x ? x : zoomMouseX;
                    this.axisControl.SetXRange(from, to);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomy:
                    double from3 = zoomMouseY > y ? y : zoomMouseY;
                    double to3 = zoomMouseY < y ? y : zoomMouseY;
                    this.axisControl.SetYRange(from3, to3);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                // A note has been placed at the press, so memo mode ends at the release.
                case ZoomState.memo:
                    CheckZoomStateClear();
                    break;
                case ZoomState.drag:
                    // Drag mode stays on after a release; only the notes are repositioned.
                    memoTimer.Start();
                    break;
            }
            // Cleared last, so the moves that follow without a press do nothing.
            zoomMouseDown = false;
        }
        /// <summary>
        /// Returns the Y value of the curve given by w and c at the pointer's X, zoomMouseX.
        /// </summary>
        private double GetLinePoint(double[] w, double[] c)
        {
            double rc = 0;
            int cout = w.Length;
            if (zoomMouseX == w[0])
            {
                rc = zoomMouseX;
            }
            else if (zoomMouseX > w[0] && zoomMouseX <= w[cout - 1])
            {
                for (int i = 1; i < cout; i++)
                {
                    if (w[i] >= zoomMouseX)
                    {
                        // Linear interpolation between the two samples that bracket the pointer; w
                        // must be ascending. For w = {10, 20}, c = {100, 200} and a pointer at 15,
                        // the result is 150. A pointer outside the sampled span gives 0.
                        rc = (c[i] - c[i - 1]) / (w[i] - w[i - 1]) * (zoomMouseX - w[i - 1]) + c[i - 1];
                        break;
                    }
                }
            }
            return rc;
        }
        /// <summary>
        /// Draws a vertical line at zoomMouseX and writes the values of the chosen series there
        /// into the memo box, each as "(x, y)@{name}".
        /// </summary>
        private void GetLinePointMemo()
        {
            String s = "The point on the curves: ";
            double yData = 0;
            // The line and readout appear only strictly inside the visible X range.
            if (zoomMouseX > this.chart.Axis.Bottom.Minimum && zoomMouseX < this.chart.Axis.Bottom.Maximum)
            {
                zoom.DrawV_Line(zoomMouseX);
                int count;
                int row;
                switch (seriesState)
                {
                    case SeriesState.allSeires:
                        // Every series info is listed in order and joined by "; ".
                        s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[0].GetWavelength(), seriesInfoList[0].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[0].GetSeriesName() + "}";
                        count = seriesInfoList.Count;
                        for (int i = 1; i < count; i++)
                        {
                            yData = GetLinePoint(seriesInfoList[i].GetWavelength(), seriesInfoList[i].GetCounts());
                            s = s + "; (" + zoomMouseX.ToString("0.00") + ", " + yData.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                        }
                        break;
                    case SeriesState.seiriesSelected:
                        row = GetSelectSeriesRowIndex();
                        if (row > -1)
                            s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[row].GetWavelength(), seriesInfoList[row].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[row].GetSeriesName() + "}";
                        break;
                    case SeriesState.spectrometerSelected:
                        String ts = "";
                        // Only series whose row has the spectrometer index of a selected
                        // spectrometer are listed, for each selection in turn.
                        int[] si = mainForm.GetSelectSpectrometers();
                        for (int i = 0; i < si.Length; i++)
                        {
                            for (int j = 0; j < seriesInfoList.Count; j++)
                            {
                                DataRow r = seriesTable.Rows[j];
                                if (Convert.ToInt32(r["SpectrometerIndex"]) == si[i])
                                {
                                    yData = GetLinePoint(seriesInfoList[j].GetWavelength(), seriesInfoList[j].GetCounts());
                                    ts = ts + "; (" + zoomMouseX.ToString("0.00") + ", " + yData.ToString("0.00") + ")@{" + seriesInfoList[j].GetSeriesName() + "}";
                                }
                            }
                        }
                        // Each entry was prefixed with "; ", so the first two characters are
                        // removed.
                        if (!ts.Equals(""))
                            ts = ts.Substring(2);
                        s += ts;
                        break;
                    case SeriesState.workSeires:
                        if (countOfWorkedSpectrometers > 0)
                        {
                            count = wavelengthList[0].Length;
                            double[] d1 = new double[count];
                            s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(wavelengthList[0], d1).ToString("0.00") + ")@{" + seriesInfoList[spectrometersList[0]].GetSeriesName() + "}";
                            for (int i = 1; i < countOfWorkedSpectrometers; i++)
                            {
                                count = wavelengthList[i].Length;
                                double[] d2 = new double[count];
                                yData = GetLinePoint(wavelengthList[i], d2);
                                s = s + "; (" + zoomMouseX.ToString("0.00") + ", " + yData.ToString("0.00") + ")@{" + seriesInfoList[spectrometersList[i]].GetSeriesName() + "}";
                            }
                        }
                        break;
                }
                // The memo box is updated only while the pointer is inside the X range; otherwise
                // the last text stays.
                memo.EditValue = s;
            }
        }

        #endregion
        #region 注释

        /// <summary>
        /// memoIndex 0 adds an editable text note. 1 to 3 add a 16 by 16 flag using image memoIndex
        /// - 1.
        /// </summary>
        public void AddMemo(int x, int y)
        {
            switch (memoIndex)
            {
                case 0:
                    TextBox tb = new TextBox();
                    // A right-click on the note opens the delete menu.
                    tb.MouseClick += new MouseEventHandler(this.tb_MouseClick);
                    tb.Text = "Memo";
                    tb.BackColor = Color.FromArgb(38, 57, 125);
                    tb.Multiline = true;
                    tb.BorderStyle = BorderStyle.None;
                    tb.Location = new Point(x, y);
                    memoTextList.Add(tb);
                    this.chart.Controls.Add(tb);
                    break;
                default:
                    Label label = new Label();
                    label.MouseClick += new MouseEventHandler(this.label_MouseClick);
                    label.BackColor = Color.FromArgb(38, 57, 125);
                    label.AutoSize = false;
                    label.Width = 16;
                    label.Height = 16;
                    label.ImageList = mainForm.memoImage;
                    // memoIndex 1 uses image 0, 2 uses 1 and 3 uses 2.
                    label.ImageIndex = memoIndex - 1;
                    label.Location = new Point(x, y);
                    // Name holds the same id that AddLocation stores as the third value of the
                    // position, so the drag handler can find this flag's position.
                    label.Name = flagIndex.ToString();
                    label.MouseDown += delegate(object sender, MouseEventArgs e)
                      {
                          memoMoveState = true;
                      };
                    label.MouseMove += delegate(object sender, MouseEventArgs e)
                    {
                        if (memoMoveState)
                        {
                            Label l = sender as Label;
                            // e.X and e.Y are relative to the label, so adding them to its
                            // location moves the label's top-left corner to the pointer.
                            int deltaX = l.Location.X + e.X;
                            int deltaY = l.Location.Y + e.Y;
                            l.Location = new Point(deltaX, deltaY);
                            int row = 0;
                            // Only position lists 1 to 3 hold flags. List 0 belongs to text notes.
                            for (int i = 0; i < 3; i++)
                            {
                                row = i + 1;
                                int count = this.memoAxisList[row].Count;
                                for (int j = 0; j < count; j++)
                                {
                                    // Each position entry holds {x, y, id}, and label.Name holds
                                    // the same id. This lets a dragged flag find its own entry
                                    // even after deletions have shifted list positions.
                                    if (this.memoAxisList[row][j][2] == double.Parse(label.Name))
                                    {
                                        this.memoAxisList[row][j][0] = this.chart.Axis.Bottom.CalcPosPoint(deltaX);
                                        this.memoAxisList[row][j][1] = this.chart.Axis.Left.CalcPosPoint(deltaY);
                                    }
                                }
                            }
                        }
                    };
                    label.MouseUp += delegate(object sender, MouseEventArgs e)
                    {
                        memoMoveState = false;
                    };
                    // Flags of kind memoIndex go into flag list memoIndex - 1, matching position
                    // list memoIndex.
                    memoFlagList[memoIndex - 1].Add(label);
                    this.chart.Controls.Add(label);
                    break;
            }

            // The position must be added after the control and under the same memoIndex.
            // memoAxisList[0] stays parallel to memoTextList, and memoAxisList[k + 1] stays
            // parallel to memoFlagList[k].
            AddLocation(x, y);
        }
        /// <summary>
        /// Finds the position list and entry of the note whose pixel location is (x, y).
        /// </summary>
        public int[] GetSelectedMemo(int x, int y)
        {
            int[] index = new int[2];
            for (int i = 0; i < 4; i++)
            {
                int count = this.memoAxisList[i].Count;
                for (int j = 0; j < count; j++)
                {
                    // A position within one pixel of the control's own location matches. When
                    // nothing matches, {0, 0} is returned, which is the first text note.
                    if (Math.Abs(this.chart.Axis.Bottom.CalcXPosValue(this.memoAxisList[i][j][0]) - x) <= 1 && Math.Abs(this.chart.Axis.Left.CalcYPosValue(this.memoAxisList[i][j][1]) - y) <= 1)
                    {
                        index[0] = i;
                        index[1] = j;
                        // This break leaves only the inner loop, so a match in a later list
                        // replaces an earlier one.
                        break;
                    }
                }
            }
            return index;
        }
        private void tb_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int x = ((TextBox)sender).Location.X;
                int y = ((TextBox)sender).Location.Y;
                // The menu opens at the click point in chart coordinates: the control's location
                // plus the offset inside it.
                this.mainForm.deleteMemo.Show(this.chart, new Point(x + e.X, y + e.Y));
                selectMemoIndex = GetSelectedMemo(x, y);  //选择注解的行列号
            }
        }

        private void label_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int x = ((Label)sender).Location.X;
                int y = ((Label)sender).Location.Y;
                // As with text notes, the click point is mapped into chart coordinates for the
                // menu.
                this.mainForm.deleteMemo.Show(this.chart, new Point(x + e.X, y + e.Y));
                selectMemoIndex = GetSelectedMemo(x, y);
            }
        }
        /// <summary>
        /// Stores a new note's pixel location as axis values, so the note can follow zoom and pan,
        /// with the next id as its third value.
        /// </summary>
        private void AddLocation(int x, int y)
        {
            double[] d = new double[3];
            d[0] = this.chart.Axis.Bottom.CalcPosPoint(x);
            d[1] = this.chart.Axis.Left.CalcPosPoint(y);
            d[2] = flagIndex;
            // The id counter grows for every note and flag alike, so ids are unique across all
            // four lists.
            flagIndex++;
            // The list is chosen by memoIndex, so memoIndex must not change between creating the
            // control and this call.
            memoAxisList[memoIndex].Add(d);
        }
        public void DeleteMemo()
        {
            // Uses the row and column recorded by the last right-click. The control and its
            // position are removed at the same index so the lists stay parallel.
            switch (selectMemoIndex[0])
            {
                case 0:
                    TextBox tb = memoTextList[selectMemoIndex[1]];
                    // Disposing a control also removes it from the chart's Controls collection.
                    tb.Dispose();
                    memoTextList.RemoveAt(selectMemoIndex[1]);
                    memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
                    break;
                default:
                    Label lb = memoFlagList[selectMemoIndex[0] - 1][selectMemoIndex[1]];
                    lb.Dispose();
                    memoFlagList[selectMemoIndex[0] - 1].RemoveAt(selectMemoIndex[1]);
                    memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
                    break;
            }
        }
        /// <summary>
        /// Stopping first makes each Start produce exactly one repositioning.
        /// </summary>
        void memoTimer_Tick(object sender, EventArgs e)
        {
            memoTimer.Stop();
            ReChartNote();
            ReChartFlag();
        }
        /// <summary>
        /// Moves each text note to the pixel of its stored axis point, or hides it when that point
        /// is off the visible axes.
        /// </summary>
        private void ReChartNote()
        {
            int i = 0;
            int count = this.memoAxisList[i].Count;
            for (int j = 0; j < count; j++)
            {
                double x = this.memoAxisList[i][j][0];
                double y = this.memoAxisList[i][j][1];
                // A note whose anchor point has left the visible axes is hidden rather than drawn
                // outside the plot. Visible notes are moved from data coordinates back to pixels.
                if (IsPointInChart(x, y))
                {

                    this.memoTextList[j].Location = new Point(this.chart.Axis.Bottom.CalcXPosValue(x),
                                                              this.chart.Axis.Left.CalcYPosValue(y));
                    this.memoTextList[j].Visible = true;
                }
                else
                    this.memoTextList[j].Visible = false;
            }
        }
        /// <summary>
        /// Does the same for the three flag lists, pairing each with its position list.
        /// </summary>
        private void ReChartFlag()
        {
            int i = 0;
            for (int k = 0; k < 3; k++)
            {
                i = k + 1;
                int count = this.memoAxisList[i].Count;
                for (int j = 0; j < count; j++)
                {
                    double x = this.memoAxisList[i][j][0];
                    double y = this.memoAxisList[i][j][1];
                    // Flag list k lines up with position list k + 1.
                    if (IsPointInChart(x, y))
                    {
                        this.memoFlagList[k][j].Location = new Point(this.chart.Axis.Bottom.CalcXPosValue(x),
                                                                     this.chart.Axis.Left.CalcYPosValue(y));
                        this.memoFlagList[k][j].Visible = true;
                    }
                    else
                        this.memoFlagList[k][j].Visible = false;
                }
            }
        }
        /// <summary>
        /// Adds a note of the current kind at sample index of the series last shown in the data
        /// list.
        /// </summary>
        public void DrawMemo(int index)
        {
            int row = datalistIndex;
            double[] w = seriesInfoList[row].GetWavelength();
            double[] c = seriesInfoList[row].GetCounts();
            // The note is placed at sample index of the series last shown in the data list, with
            // the current memoIndex. Memo mode is then left.
            int ox = this.chart.Axis.Bottom.CalcXPosValue(w[index]);
            int oy = this.chart.Axis.Left.CalcYPosValue(c[index]);
            this.AddMemo(ox, oy);
            this.CheckZoomStateClear();
        }
        /// <summary>
        /// Marks sample index of the series last shown in the data list with a vertical line, and
        /// writes its values into the memo box.
        /// </summary>
        public void DrawLine(int index)
        {
            int row = datalistIndex;
            double[] w = seriesInfoList[row].GetWavelength();
            double[] c = seriesInfoList[row].GetCounts();

            int ox = this.chart.Axis.Bottom.CalcXPosValue(w[index]);
            int oy = this.chart.Axis.Left.CalcYPosValue(c[index]);
            // The line is drawn at the sample's X in axis units.
            zoom.DrawV_Line(w[index]);
            this.memo.Text = "The point on the curves: (" + w[index].ToString("0.00") + ", " + c[index].ToString("0.00") + ")@{" + seriesInfoList[row].GetSeriesName() + "}";
        }

        #endregion
    }
}
