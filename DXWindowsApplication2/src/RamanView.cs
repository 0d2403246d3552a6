/*
 * Shows live spectrometer readings as Raman-shift curves in a TeeChart chart, and manages the
 * stored curves, the two grid tables, the mouse tools and the notes placed on the chart. Each
 * spectrometer's wavelengths are cut at the first point above the laser wavelength and turned into
 * shifts. Chart series 0 to 2 are never removed (1 is the threshold line, 2 the baseline), and the
 * live curve of each working spectrometer follows from index 3. Row i of seriesTable and
 * seriesInfoList[i] describe the same curve, and the table's ID column holds that curve's chart
 * series index, so every deletion renumbers the IDs and the index lists that point into them.
 * ChartRefresh copies new counts into the live series, the mouse handlers act according to
 * zoomState until CheckZoomStateClear resets it, and every range change starts memoTimer so the
 * notes move back to their stored axis positions.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolbeRa.Arithmetic;
using SolbeRa.MorphoControl;
using System.Collections.Generic;
using TeeChart;
using System.Diagnostics;
using AxTeeChart;
namespace DXWindowsApplication2
{
    partial class RamanView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Pen width for the live curves and the snapshots this view creates; curves read from a
        /// file keep their own width.
        /// </summary>
        private const int Default_Line_Width = 1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Series 1 of this chart is the threshold line and series 2 the baseline; curves start at
        /// index 3, and SetLaser removes everything above 2.
        /// </summary>
        private AxTeeChart.AxTChart chart;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.ProgressBarControl detectProgress;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.MemoEdit memo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        /// <summary>
        /// Peak finder used by TextOut on the selected curve.
        /// </summary>
        private FindPeaks findPeaks;
        /// <summary>
        /// Draws rubber-band rectangles, guide lines and measuring arrows on the chart for the
        /// mouse tools.
        /// </summary>
        private Zoom zoom;
        /// <summary>
        /// Holds the default and current axis ranges and the measurement mode string that curves
        /// are created with.
        /// </summary>
        private AxisControl axisControl;
        private IList<int> activeSpectrometersList;//对吸光度图进行波数转换时的光谱仪
        /// <summary>
        /// Spectrometer indexes whose range reaches past the laser; SetSpectrometerList narrows it
        /// to the ones chosen for display, in chart order.
        /// </summary>
        private IList<int> spectrometersList;//真正用来画图的光谱仪所在图中的ID集合
        /// <summary>
        /// Holds -1 for a spectrometer left out because none of its wavelengths exceeds the laser;
        /// the others get 3, 4, ... in the order they pass.
        /// </summary>
        private IList<int> seriesList;//光谱仪所在图中的ID集合
        /// <summary>
        /// Kept the same length and order as the rows of seriesTable, so a row number indexes both.
        /// </summary>
        private IList<ISeriesInfo> seriesInfoList;//光谱信息集合
        /// <summary>
        /// Uncut wavelengths per spectrometer as MorphoControl reports them; the laser cut is
        /// applied only to the derived lists.
        /// </summary>
        private IList<double[]> wavelengthList;//波长集合
        /// <summary>
        /// One array per spectrometer that passed the laser check, starting at its start index.
        /// </summary>
        private IList<double[]> ramanWavelengthList;//波数集合
        /// <summary>
        /// Copies of ramanWavelengthList for the spectrometers SetSpectrometerList kept, in the
        /// order of spectrometersList.
        /// </summary>
        private IList<double[]> ramanWaveList;//图中显示的波数集合
        /// <summary>
        /// Holds the first index whose wavelength is strictly above the laser.
        /// </summary>
        private IList<int> startIndexList;//每个光谱仪waveList对应的起始下标
        /// <summary>
        /// ChartRefresh skips this many raw counts so the rest line up with the shifts.
        /// </summary>
        private IList<int> startList;//每个光谱仪waveList对应的图中显示的起始下标
        /// <summary>
        /// sList[i] is the chart series of spectrometersList[i]; these series are the live curves
        /// that cannot be deleted.
        /// </summary>
        private IList<int> sList;//图中显示的光谱仪所对应的seriesList
        private int countOfWorkedSpectrometers;//真正用来画图的光谱仪数目
        private Form1 mainForm;
        private int measurementPatternIndex;//测量模式ID
        /// <summary>
        /// Bound to mainForm.SeriesSet in InitTables; its string ID column is the primary key.
        /// </summary>
        private DataTable seriesTable;//属性面板Table;
        private DataTable dataListTable;//数据面板Table
        /// <summary>
        /// Laser wavelength, in the unit of the wavelength arrays; every curve starts at the first
        /// point above it.
        /// </summary>
        private double ramanW;
        /// <summary>
        /// Armed by SetSmartDetect; ChartRefresh clears it as soon as any live count reaches
        /// threshold.
        /// </summary>
        private bool smartDetect;
        /// <summary>
        /// Count level for smart detection; releasing the threshold tool sets it to the release
        /// height.
        /// </summary>
        private double threshold;
        /// <summary>
        /// Baseline handed to peak finding; releasing the baseline tool sets it to the release
        /// height.
        /// </summary>
        private double peakBaseline;
        /// <summary>
        /// Tool the mouse handlers act for; unzoom means no tool.
        /// </summary>
        private ZoomState zoomState;
        /// <summary>
        /// True between a press and the next release on the chart; mouse moves act only while it is
        /// set.
        /// </summary>
        private bool zoomMouseDown;
        /// <summary>
        /// Press point in axis units; the line-point tool overwrites the X value as the mouse
        /// moves, and CheckZoomStateClear sets it to -1000.
        /// </summary>
        private double zoomMouseX;
        private double zoomMouseY;
        /// <summary>
        /// Per working spectrometer, the row number of the curve that serves as its background, or
        /// -1 when there is none.
        /// </summary>
        private IList<int> lightBKIndexList;
        /// <summary>
        /// Spectrometer index read from the row last handled by DeleteSeries or
        /// SeriesViewCellValueChanged.
        /// </summary>
        private int spectrometerIndex;         
        /// <summary>
        /// GetColor uses this counter modulo 6 and advances it on every call.
        /// </summary>
        private int colorIndex;//颜色下标
        /// <summary>
        /// Drives the Detect progress bar: each tick advances it by one of average steps.
        /// </summary>
        private System.Windows.Forms.Timer timer;//进度timer
        private System.Windows.Forms.Timer memoTimer;//memo
        private int average;//每次采样数
        private int averageIndex;//每次采样计数
        /// <summary>
        /// Chart series indexes of curves added from a file; DeleteSeries keeps them in step when
        /// earlier series go away.
        /// </summary>
        public IList<int> openSeriesList;//曲线ID集合
        /// <summary>
        /// Holds seriesTable row numbers, one per live curve in the order InitSeriesInfoList
        /// created them.
        /// </summary>
        private IList<int> activeSeriesIndexList;//激活光谱仪在图中的ID集合
        private IList<string> seriesNameDefaultList;//曲线名称池
        private int openIndex;
        /// <summary>
        /// 0 places text notes; 1 to 3 place flag labels of the matching kind and image.
        /// </summary>
        private int memoIndex;//备忘录下标
        /// <summary>
        /// Pair {list, position} into memoAxisList set by hovering or right-clicking a note;
        /// DeleteMemo removes that note.
        /// </summary>
        private int[] selectMemoIndex;//选中备忘录下标
        /// <summary>
        /// Row last shown in the data panel by RefreshSeriesInfo; DrawMemo and DrawLine read their
        /// points from it.
        /// </summary>
        private int datalistIndex;//选中曲线下标

        /// <summary>
        /// Text notes; position i belongs to memoAxisList[0][i].
        /// </summary>
        private IList<System.Windows.Forms.TextBox> memoTextList;
        /// <summary>
        /// Three lists of flag labels; list k belongs to memoAxisList[k + 1] position by position.
        /// </summary>
        private IList<IList<System.Windows.Forms.Label>> memoFlagList;
        /// <summary>
        /// Four lists of {x, y, id} in axis units, list 0 for text notes and 1 to 3 for flags.
        /// Storing axis units rather than pixels lets the notes follow zooming and panning.
        /// </summary>
        private IList<IList<double[]>> memoAxisList;

        /// <summary>
        /// Next flag id; it goes into the third slot of each position and into a flag's Name, and
        /// is only ever incremented.
        /// </summary>
        private int flagIndex = 0;
        /// <summary>
        /// True while a flag label is held by the mouse, so its MouseMove handler drags it.
        /// </summary>
        private bool memoMoveState = false;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer components only on an explicit Dispose; the finalizer path only
        /// reaches the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }    
        /// <summary>
        /// Designer layout: the chart fills the top 588 pixels, and a 40-pixel strip below holds an
        /// icon, the read-only memo used for messages and the Detect progress bar. The chart's
        /// mouse down, move and up events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RamanView));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.detectProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.memo = new DevExpress.XtraEditors.MemoEdit();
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
           ((System.ComponentModel.ISupportInitialize)(this.detectProgress.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).BeginInit();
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
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1146, 378, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(913, 632);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            //
            // layoutControl2
            //
            this.layoutControl2.BackColor = System.Drawing.Color.LemonChiffon;
            this.layoutControl2.Controls.Add(this.detectProgress);
            this.layoutControl2.Controls.Add(this.pictureEdit1);
            this.layoutControl2.Controls.Add(this.memo);
            this.layoutControl2.Location = new System.Drawing.Point(2, 590);
            this.layoutControl2.MaximumSize = new System.Drawing.Size(0, 40);
            this.layoutControl2.MinimumSize = new System.Drawing.Size(0, 40);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.Root;
            this.layoutControl2.Size = new System.Drawing.Size(909, 40);
            this.layoutControl2.TabIndex = 5;
            this.layoutControl2.Text = "layoutControl2";
            //
            // detectProgress
            //
            this.detectProgress.EditValue = "100";
            this.detectProgress.Location = new System.Drawing.Point(831, 19);
            this.detectProgress.Name = "detectProgress";
            this.detectProgress.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.detectProgress.Properties.Appearance.Font = new System.Drawing.Font("Arial", 7F);
            this.detectProgress.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.detectProgress.Properties.ShowTitle = true;
            this.detectProgress.Size = new System.Drawing.Size(76, 15);
            this.detectProgress.StyleController = this.layoutControl2;
            this.detectProgress.TabIndex = 6;
            //
            // pictureEdit1
            //
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(2, 2);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureEdit1.MaximumSize = new System.Drawing.Size(36, 36);
            this.pictureEdit1.MinimumSize = new System.Drawing.Size(36, 36);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(36, 36);
            this.pictureEdit1.StyleController = this.layoutControl2;
            this.pictureEdit1.TabIndex = 5;
            //
            // memo
            //
            this.memo.EditValue = resources.GetString("memo.EditValue");
            this.memo.Location = new System.Drawing.Point(42, 2);
            this.memo.Margin = new System.Windows.Forms.Padding(0);
            this.memo.Name = "memo";
            this.memo.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.memo.Properties.Appearance.Options.UseBackColor = true;
            this.memo.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.memo.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.memo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memo.Properties.ReadOnly = true;
            this.memo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memo.Size = new System.Drawing.Size(785, 36);
            this.memo.StyleController = this.layoutControl2;
            this.memo.TabIndex = 4;
            //
            // Root
            //
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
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
            this.layoutControlItem3.Control = this.memo;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(40, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(789, 40);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            //
            // layoutControlItem4
            //
            this.layoutControlItem4.Control = this.pictureEdit1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(40, 40);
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
            this.layoutControlItem5.Control = this.detectProgress;
            this.layoutControlItem5.CustomizationFormText = "Process";
            this.layoutControlItem5.Location = new System.Drawing.Point(829, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(80, 36);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(80, 36);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(80, 40);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "Detect";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(35, 14);
            //
            // chart
            //
            this.chart.Enabled = true;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Margin = new System.Windows.Forms.Padding(0);
            this.chart.Name = "chart";
            this.chart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("chart.OcxState")));
            this.chart.Size = new System.Drawing.Size(913, 588);
            this.chart.TabIndex = 4;
            this.chart.OnMouseDown += new AxTeeChart.ITChartEvents_OnMouseDownEventHandler(this.chart_OnMouseDown);
            this.chart.OnMouseMove += new AxTeeChart.ITChartEvents_OnMouseMoveEventHandler(this.chart_OnMouseMove);
            this.chart.OnMouseUp += new AxTeeChart.ITChartEvents_OnMouseUpEventHandler(this.chart_OnMouseUp);
            //
            // layoutControlGroup1
            //
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(913, 632);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.Control = this.chart;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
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
            // RamanView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RamanView";
            this.Size = new System.Drawing.Size(913, 632);
           ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.detectProgress.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).EndInit();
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
        #region Init
        /// <summary>
        /// Chooses which curves GetLinePointMemo reports: all rows, the selected row, the rows of
        /// the selected spectrometers, or the live curves.
        /// </summary>
        private SeriesState seriesState = SeriesState.allSeires;
        /// <summary>
        /// InitializeComponent must run first, because InitData builds AxisControl and Zoom on the
        /// chart and binds the tables to mainForm. The remaining lines style the progress bar and
        /// the chart canvas and give the chart the main form's context menu.
        /// </summary>
        public RamanView(Form1 f, int meaIndex, double laser)
        {
            InitializeComponent();
            InitData(f, meaIndex, laser);
            detectProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            detectProgress.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            detectProgress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detectProgress.Properties.StartColor = Color.LemonChiffon;
            detectProgress.Properties.EndColor = Color.Orange;
            chart.Canvas.Brush.Color = 255;
            chart.Canvas.Pen.Color = 255;
            chart.Canvas.Font.Color = 16777215;
            chart.Canvas.Font.Bold = true;
            chart.Canvas.Font.Size = 10;
            chart.ContextMenuStrip = mainForm.chartControl;
        }
        /// <summary>
        /// Builds every list from MorphoControl's wavelengths for this pattern and the given laser,
        /// creates the tables, one live curve per working spectrometer and the two timers, and
        /// finally applies the displayed spectrometer selection and a 100 ms acquisition time.
        /// </summary>
        private void InitData(Form1 f, int meaIndex, double laser)
        {
            //memo
            memoTextList = new List<System.Windows.Forms.TextBox>();
            // Three flag lists and four position lists: one text-note kind and three flag kinds.
            memoFlagList = new List<IList<System.Windows.Forms.Label>>();
            int i = 0;
            for (; i < 3; i++)
                memoFlagList.Add(new List<System.Windows.Forms.Label>());

            memoAxisList = new List<IList<double[]>>();
            for (i = 0; i < 4; i++)
                memoAxisList.Add(new List<double[]>());
            measurementPatternIndex = meaIndex;
            mainForm = f;
            findPeaks = new FindPeaks();
            axisControl = new AxisControl(chart);
            zoom = new Zoom(chart);
            mainForm = f;            
            zoomState = ZoomState.unzoom;

            wavelengthList = new List<double[]>();
            ramanWavelengthList = new List<double[]>();
            ramanWaveList = new List<double[]>();
            startIndexList = new List<int>();
            startList = new List<int>();
            spectrometersList = new List<int>();
            activeSpectrometersList = new List<int>();
            seriesList = new List<int>();
            sList = new List<int>();
            lightBKIndexList = new List<int>();
            openSeriesList = new List<int>();
            activeSeriesIndexList = new List<int>();
            ramanW = laser;
            colorIndex = 0;
            // Spectrometers in use for this measurement pattern; wavelengthList gets one entry per
            // item in this order.
            IList<int> activeList = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            for (i = 0; i < activeList.Count; i++)
            {
                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, activeList[i]));
                // n doubles as "not found": when no wavelength exceeds the laser the entry keeps
                // the value n.
                int n = wavelengthList[i].Length;
                startIndexList.Add(n);
                for (int j = 0; j < n; j++)
                {
                    // First point strictly above the laser; with wavelengths 780, 784, 788 and a
                    // laser of 785 the start index is 2.
                    if (wavelengthList[i][j] > ramanW)
                    {
                        startIndexList[startIndexList.Count - 1] = j;
                        break;
                    }
                }
                // No point above the laser, so the spectrometer cannot show Stokes shifts: its
                // start index is dropped and seriesList holds -1 for it.
                if (startIndexList[startIndexList.Count - 1] == n)
                {
                    startIndexList.RemoveAt(startIndexList.Count - 1);
                    seriesList.Add(-1);
                }
                else
                {
                    activeSpectrometersList.Add(activeList[i]);
                    spectrometersList.Add(activeList[i]);
                    // Chart index after the three fixed series: the first working spectrometer
                    // gets 3, the second 4.
                    seriesList.Add(spectrometersList.Count + 2);
                    sList.Add(seriesList[i]);
                }
            }

            countOfWorkedSpectrometers = spectrometersList.Count;
            for (i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int n = wavelengthList[spectrometersList[i]].Length;
                double[] ramanArray = new double[n - startIndexList[i]];
                
                for (int j = startIndexList[i]; j < n; j++)
                {
                    // Raman shift 1e7/laser - 1e7/wavelength, in cm^-1 for nm inputs: with laser
                    // 785 and wavelength 800 it is 15 * 1e7 / (800 * 785), about 238.85.
                    ramanArray[j - startIndexList[i]] = (wavelengthList[spectrometersList[i]][j] - ramanW) * Math.Pow(10, 7) / (wavelengthList[spectrometersList[i]][j] * ramanW);
                }
                ramanWavelengthList.Add(ramanArray);
            }

            for (i = 0; i < countOfWorkedSpectrometers; i++)
            {
                // No background curve yet for any working spectrometer.
                lightBKIndexList.Add(-1);
            }
            seriesInfoList = new List<ISeriesInfo>() ;
            // The tables must exist before InitSeriesInfoList adds rows to seriesTable.
            InitTables();
            InitSeriesInfoList();
            zoomMouseDown = false;
            // Starting smart-detect level until the threshold tool is released somewhere else.
            threshold = 70000;
            peakBaseline = 0;//初始化
            timer = new Timer();
            timer.Enabled = false;
            // This interval is replaced by SetTimerInterval(100) at the end of InitData.
            timer.Interval = 99;
            timer.Tick += new EventHandler(timer_Tick);
            // A one-shot: memoTimer_Tick stops it, so each Start repositions the notes once
            // shortly after a range change.
            memoTimer = new Timer();
            memoTimer.Enabled = false;
            memoTimer.Interval = 1;
            memoTimer.Tick += new EventHandler(memoTimer_Tick);

            average = 10;
            averageIndex = 0;
            // Refills the name pool, so curve names restart at 001.
            InitSeriesNameList();
            // Narrows the displayed spectrometers to the active list and sets the default X range
            // from their shifts.
            SetSpectrometerList(activeList);
            openIndex = 0;
            SetTimerInterval(100);
        }
        /// <summary>
        /// Only stores the index; no list or curve is rebuilt.
        /// </summary>
        public void SetMeasurementPatternIndex(int index)
        {
            measurementPatternIndex = index;
        }
        /// <summary>
        /// Rebuilds every laser-dependent list from the stored wavelengths, then clears both
        /// tables, removes all chart series above index 2, including stored and opened curves, and
        /// creates the live curves again with fresh names.
        /// </summary>
        public void SetLaser(double laser)
        {
            ramanW = laser;
            ramanWavelengthList = new List<double[]>();
            ramanWaveList = new List<double[]>();
            startIndexList = new List<int>();
            startList = new List<int>();

            spectrometersList = new List<int>();
            activeSpectrometersList = new List<int>();
            seriesList = new List<int>();
            sList = new List<int>();
            lightBKIndexList = new List<int>();
            openSeriesList = new List<int>();
            activeSeriesIndexList = new List<int>();
            int i = 0;
            for (; i < wavelengthList.Count; i++)
            {
                int n = wavelengthList[i].Length;
                startIndexList.Add(n);
                for (int j = 0; j < n; j++)
                {
                    if (wavelengthList[i][j] > ramanW)
                    {
                        startIndexList[startIndexList.Count - 1] = j;
                        break;
                    }
                }
                // An error box appears for each spectrometer whose whole range lies at or below
                // the new laser; the view is still rebuilt without it.
                if (startIndexList[startIndexList.Count - 1] == n)
                {
                    startIndexList.RemoveAt(startIndexList.Count - 1);
                    seriesList.Add(-1);
                    MessageBox.Show("Current laser value does not support Stocks scattering!",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Here the spectrometer index is its position in wavelengthList.
                    activeSpectrometersList.Add(i);
                    spectrometersList.Add(i);
                    seriesList.Add(spectrometersList.Count + 2);
                    sList.Add(seriesList[i]);
                }
            }
            countOfWorkedSpectrometers = spectrometersList.Count;

            for (i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int n = wavelengthList[spectrometersList[i]].Length;
                double[] ramanArray = new double[n - startIndexList[i]];

                for (int j = startIndexList[i]; j < n; j++)
                {
                    ramanArray[j - startIndexList[i]] = (wavelengthList[spectrometersList[i]][j] - ramanW) * Math.Pow(10, 7) / (wavelengthList[spectrometersList[i]][j] * ramanW);
                }
                ramanWavelengthList.Add(ramanArray);
            }

            for (i = 0; i < countOfWorkedSpectrometers; i++)
            {
                lightBKIndexList.Add(-1);
            }

            seriesTable.Clear();
            dataListTable.Clear();
            // Walks down from the last series so each removal leaves the indexes still to visit
            // unchanged; series 0 to 2 stay.
            for (i = chart.SeriesCount - 1; i > 2; i--)
                chart.RemoveSeries(i);
            seriesInfoList = new List<ISeriesInfo>();
            
            InitSeriesInfoList();
            InitSeriesNameList();
            IList<int> activeList = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            SetSpectrometerList(activeList);
        }
        public double GetLaser()
        {
            return ramanW;
        }
        /// <summary>
        /// Rebuilds lightBKIndexList from the rows: a row in state SampleBK becomes the background
        /// of the working spectrometer with the same serial number. Other states are ignored, and
        /// with several such rows for one spectrometer the last one wins.
        /// </summary>
        private void RefreshSeriesStateList()
        {
            lightBKIndexList.Clear();
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                lightBKIndexList.Add(-1);
            }
            IList<string> slist = new List<string>();
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                slist.Add(mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, spectrometersList[i]));
            int sCount = seriesInfoList.Count;

            for (int i = 0; i < sCount; i++)
            {
                string sn = seriesInfoList[i].GetSpectrometerSeiralNumber();
                string ss = seriesInfoList[i].GetSeriesState();
                switch (ss)
                {
                    case "SampleBK":
                        if (slist.Contains(sn))
                            lightBKIndexList[slist.IndexOf(sn)] = i;
                        break;
                }
            }
        }
        /// <summary>
        /// Keeps the items of sl whose last wavelength reaches the laser, and for each copies its
        /// shifts and start index found by its position in activeSpectrometersList; every kept item
        /// must be in that list, or the IndexOf lookups return -1.
        /// </summary>
        public void SetSpectrometerList(IList<int> sl)
        {
            spectrometersList.Clear();
            sList.Clear();
            ramanWaveList.Clear();
            startList.Clear();
            for (int i = 0; i < sl.Count; i++)
            {
                if (wavelengthList[sl[i]][wavelengthList[sl[i]].Length - 1] >= ramanW)
                {
                    spectrometersList.Add(sl[i]);
                    sList.Add(seriesList[sl[i]]);
                    int n = ramanWavelengthList[activeSpectrometersList.IndexOf(sl[i])].Length;
                    double[] ramanArray = new double[n];
                    for(int j=0;j<n;j++)
                        ramanArray[j] = ramanWavelengthList[activeSpectrometersList.IndexOf(sl[i])][j];
                    ramanWaveList.Add(ramanArray);
                    startList.Add(startIndexList[activeSpectrometersList.IndexOf(sl[i])]);
                }
            }
            countOfWorkedSpectrometers = spectrometersList.Count;

            // With no spectrometer left the X axis falls back to 200 to 1300.
            if (countOfWorkedSpectrometers > 0)
                SetXDefaultRange();
            else
            {
                axisControl.XDefaultRange[0] = 200;
                axisControl.XDefaultRange[1] = 1300;
                axisControl.SetXDefaultRange();
            }
        }
        /// <summary>
        /// In Normal mode counts stay as passed; in any other mode its first counts.Length entries
        /// are replaced by the raw counts of spectrometer index, so counts must not be longer than
        /// that raw array.
        /// </summary>
        public void GetRealSpectrum(int index, ref double[] counts)
        {
            switch (axisControl.GetMode())
            {
                case "Normal":
                    return;
            }
            int n = counts.Length;
            double[] tempCounts = mainForm.MorphoControl.GetOriginCounts( measurementPatternIndex, index);
            for (int i = 0; i < n; i++)
                counts[i] = tempCounts[i];
        }
        private void SetDetectProgressValue(int i)
        {
            detectProgress.EditValue = i;
        }
        /// <summary>
        /// A start needs an interval of at least 50 ms, which SetTimerInterval gives only for times
        /// of 100 or more. Stopping, or a refused start, shows 100% and resets the chart border
        /// color.
        /// </summary>
        public void SetTimerEnable(bool b)
        {
            if (b && timer.Interval >= 50)  
            {
                averageIndex = 0;
                timer.Start();
            }
            else
            {
                timer.Stop();
                SetDetectProgressValue(100);
                chart.Panel.Border.Color = 6250335; ;
            }
        }
        /// <summary>
        /// Advances the bar in steps of 100 / average percent: with average 2 it shows 50, then
        /// 100, and the counter starts again.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            averageIndex++;
            SetDetectProgressValue(averageIndex * 100 / average);
            if (averageIndex == average)
            {
                averageIndex = 0;
            }
        }
        /// <summary>
        /// Splits one acquisition time into average ticks: 1000 gives 10 ticks of 100 ms, 200 gives
        /// 2 ticks of 100 ms. Below 100 the interval becomes 49, under the 50 ms floor of
        /// SetTimerEnable, and the timer stops.
        /// </summary>
        public void SetTimerInterval(int time)
        {
            if (time >= 500)
            {
                average = 10;
                timer.Interval = time / average;
                averageIndex = 0;
            }
            else if (time >= 100)
            {
                average = 2;
                timer.Interval = time / average;
                averageIndex = 0;
            }
            else
            {
                timer.Interval = 49;
                SetTimerEnable(false);
            }
        }
        #endregion

        #region Tables
        /// <summary>
        /// Creates the property and data tables and binds them to the main form's grids; each table
        /// is keyed on its first column.
        /// </summary>
        private void InitTables()
        {
            #region seriesTable
            seriesTable = new DataTable("SeriesTable");
            seriesTable.Columns.Add("ID", typeof(System.String));
            seriesTable.Columns.Add("Name", typeof(System.String));
            seriesTable.Columns.Add("Width", typeof(System.String));
            seriesTable.Columns.Add("State", typeof(System.Object));
            seriesTable.Columns.Add("Visible", typeof(System.Object));
            seriesTable.Columns.Add("Color", typeof(System.Object));
            seriesTable.Columns.Add("SpectrometerSN", typeof(System.String));
            seriesTable.Columns.Add("SpectrometerIndex", typeof(System.String));
            seriesTable.PrimaryKey = new DataColumn[] { seriesTable.Columns[0] };
            mainForm.SeriesSet.DataSource = seriesTable;
            #endregion
            #region dataListTable
            dataListTable = new DataTable("DataListTable");
            // No is the point number; Wavelength holds the Raman shift and Value the count, both
            // as text with two decimals.
            dataListTable.Columns.Add("No", typeof(System.String));
            dataListTable.Columns.Add("Wavelength", typeof(System.String));
            dataListTable.Columns.Add("Value", typeof(System.String));
            dataListTable.PrimaryKey = new DataColumn[] { dataListTable.Columns[0] };
            mainForm.DataListSet.DataSource = dataListTable;
            #endregion
        }
        public DataTable SeriesTable
        {
            get { return seriesTable; }
            set { seriesTable = value; }
        }
        public DataTable DataListTable
        {
            get { return dataListTable; }
            set { dataListTable = value; }
        }
        #endregion

        /// <summary>
        /// Fills the pool with 000 to 999.
        /// </summary>
        private void InitSeriesNameList()
        {
            seriesNameDefaultList = new List<string>();
            int total = 1000;
            for (int i = 0; i < total; i++)
            {
                seriesNameDefaultList.Add(GetString(i));
            }
        }
        /// <summary>
        /// Drops the head of the pool and returns the new head, so the first call after a refill
        /// gives 001 and the 998th gives 998; once two names are left every call returns 000.
        /// </summary>
        private string GetSeriesName()
        {
            if (seriesNameDefaultList.Count > 2)
            {
                seriesNameDefaultList.RemoveAt(0);
                return seriesNameDefaultList[0];
            }
            else
            {
                return "000";
            }
        }
        /// <summary>
        /// Zero-pads to three digits: 7 gives 007 and 42 gives 042; longer numbers are returned
        /// unchanged.
        /// </summary>
        private string GetString(int index)
        {
            string temp = index.ToString();
            for (int i = temp.Length; i < 3; i++)
            {
                temp = "0" + temp;
            }
            return temp;
        }
        /// <summary>
        /// Cycles through six fixed colors; since every call advances colorIndex, the seventh curve
        /// repeats the first color.
        /// </summary>
        private uint GetColor()
        {
            uint intColor = 0;
            switch (colorIndex % 6)
            {
                case 0:
                    intColor = 2003662;
                    break;
                case 1:
                    intColor = 632934;
                    break;
                case 2:
                    intColor = 1789128;
                    break;
                case 3:
                    intColor = 13151546;
                    break;
                case 4:
                    intColor = 4638583;
                    break;
                case 5:
                    intColor = 1522328;
                    break;
            }
            colorIndex++;
            return intColor;
        }
        /// <summary>
        /// One live curve per spectrometer in spectrometersList, named by its serial number, with
        /// its Raman shifts and zero counts that ChartRefresh overwrites. Its chart index is the one
        /// sList holds for it, and its row goes into activeSeriesIndexList.
        /// </summary>
        private void InitSeriesInfoList()
        {
            for (int i = 0; i < spectrometersList.Count; i++)
            {
                int s = spectrometersList[i];
                double[] shift = ramanWavelengthList[i];
                activeSeriesIndexList.Add(ViewSeries.Add(chart, seriesTable, seriesInfoList, ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, shift,
                    new double[shift.Length], mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, s), GetColor(), Default_Line_Width, axisControl.GetMode()), s));
            }
        }
        /// <summary>
        /// Follows MorphoControl after it enumerated the spectrometers again: reads their
        /// wavelengths anew and rebuilds the view for the current laser, as SetLaser does.
        /// </summary>
        public void RefreshSpectrometers()
        {
            IList<int> activeList = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            wavelengthList = new List<double[]>();
            for (int i = 0; i < activeList.Count; i++)
                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, activeList[i]));
            SetLaser(ramanW);
        }
        /// <summary>
        /// Adds a copy of each live curve as a new curve.
        /// </summary>
        public void AddSeries()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                AddSnapshot(i, false);
        }
        /// <summary>
        /// Adds the current curve of working spectrometer i as a curve, with its raw counts so that
        /// ResetSeriesInfo can recompute it, and returns its row. With origin the curve is the raw
        /// counts above the laser, which is what a background holds.
        /// </summary>
        private int AddSnapshot(int i, bool origin)
        {
            int s = spectrometersList[i];
            double[] raw = mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, s);
            double[] counts = ViewSeries.Values(chart, sList[i]);
            if (origin)
                for (int j = 0; j < counts.Length; j++)
                    counts[j] = raw[j + startList[i]];
            // A background is created in Normal mode; other snapshots take the current mode.
            ISeriesInfo info = ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, ramanWaveList[i], counts,
                GetSeriesName(), GetColor(), Default_Line_Width, origin ? "Normal" : axisControl.GetMode());
            info.SetOriginValues(raw);
            info.SetIsAntiStocks(IsAntiChart());
            return ViewSeries.Add(chart, seriesTable, seriesInfoList, info, s);
        }
        /// <summary>
        /// Stores each live curve's raw counts as a new curve that is its spectrometer's background,
        /// as choosing LightBK in the State column does.
        /// </summary>
        public void SetLBK()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int row = AddSnapshot(i, true);
                seriesTable.Rows[row]["State"] = "LightBK";
                // Goes through the State handler, so the spectrometer's previous background
                // returns to None and MorphoControl receives the new one.
                SeriesViewCellValueChanged("State", seriesInfoList[row].GetSeriesIndex());
            }
        }
        /// <summary>
        /// Adds the curves read from a file. Each row belongs to the plotted spectrometer with the
        /// same serial number, or to the first one. Their infos get spectrometer index -1: no raw
        /// counts come with them, so a change of pattern leaves them as saved. ClearOpenSeries
        /// removes them again.
        /// </summary>
        public void SetOpenSeriesInfoList(IList<ISeriesInfo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int s = ViewSeries.FindSpectrometer(mainForm.MorphoControl, measurementPatternIndex, spectrometersList, list[i].GetSpectrometerSeiralNumber());
                list[i].SetSpectrometerIndex(-1);
                openSeriesList.Add(seriesInfoList[ViewSeries.Add(chart, seriesTable, seriesInfoList, list[i], s)].GetSeriesIndex());
            }
        }
        /// <summary>
        /// Copies each live curve's chart values and its raw counts from MorphoControl into that
        /// curve's info, found through activeSeriesIndexList at the spectrometer's index.
        /// </summary>
        public void RefreshActiveSeriesInfo()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int n = ramanWaveList[i].Length;
                double[] counts = new double[n];
                for (int j = 0; j < n; j++)
                    counts[j] = chart.Series(sList[i])[j];
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetYValues(counts);
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetOriginValues(mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex,spectrometersList[i]));
            }
        }
        /// <summary>
        /// Shows or hides one spectrometer's live curve and updates its Visible cell; spectrometers
        /// that failed the laser check are ignored.
        /// </summary>
        public void ChangeActiveSeriesActive(int index, bool active)
        {
            if (activeSpectrometersList.Contains(index))
            {
                DataRow dr = seriesTable.Rows[activeSeriesIndexList[activeSpectrometersList.IndexOf(index)]];
                dr["Visible"] = active;
                chart.Series(seriesList[index]).Active = active;
                return;
            }
        }
        /// <summary>
        /// Showing is forced; hiding falls back to the main form's threshold-display setting, so
        /// the line stays visible while that setting is on.
        /// </summary>
        public void ChangeThresholdSeriesActive(bool active)
        {
            if (active)
                chart.Series(1).Active = active;
            else
                chart.Series(1).Active = Boolean.Parse(mainForm.smartThreshDisplay.EditValue.ToString());
        }

        public void ChangeBaselineSeriesActive(bool active)
        {
            chart.Series(2).Active = active;
        }
        #region 选中变量
        /// <summary>
        /// Row of the series selected on the main form, found by matching the ID cell as text; -1
        /// when no row matches.
        /// </summary>
        private int GetSelectSeriesRowIndex()
        {
            int index = -1;
            string ID = mainForm.GetSelectSeriesID();
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                if (dr["ID"].ToString() == ID)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Same scan for a given ID string; it walks seriesInfoList.Count rows and relies on the
        /// table having at least that many.
        /// </summary>
        private int GetSelectSeriesRowIndex(string id)
        {
            int index = -1;
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                if (dr["ID"].ToString() == id)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        #endregion
        #region isActive
        /// <summary>
        /// 单条曲线激活
        /// </summary>
        public void ChangeSeriesActive(string id)
        {
            // Toggles the Visible cell and the series' Active flag together; the id must exist in
            // the table.
            int index = GetSelectSeriesRowIndex(id);
            DataRow dr = seriesTable.Rows[index];
            int seriesIndex = Convert.ToInt32(dr["ID"]);
            if ((bool)dr["Visible"])
            {
                dr["Visible"] = false;
                chart.Series(seriesIndex).Active = false;
            }
            else
            {
                dr["Visible"] = true;
                chart.Series(seriesIndex).Active = true;
            }
        }     
        /// <summary>
        /// 激活当前选择的曲线
        /// </summary>
        public void ChangeSeriesActive(bool active)
        {
            // The selected ID read as a chart index; -1 means nothing is selected.
            int seriesIndex = Convert.ToInt32(mainForm.GetSelectSeriesID());
            if(seriesIndex!=-1)
            chart.Series(seriesIndex).Active = active;
        }
        public void ChangeSeriesActive(int index, bool active)
        {
            if (index > -1)
                chart.Series(index).Active = active;
        }
        //传输参数结束后，显示隐藏的波长
        public void EndFlashSeries(int index)
        {
            // Puts the series' visibility back to what its Visible cell says; indexes without a
            // row are ignored.
            int rowIndex = GetSelectSeriesRowIndex(index.ToString());
            if (rowIndex > -1)
            {
                DataRow dr = seriesTable.Rows[rowIndex];
                chart.Series(index).Active = (bool)dr["Visible"];
            }
        }
        /// <summary>
        /// 激活所有曲线
        /// </summary>
        /// <param name="active"></param>
        public void ChangeAllSeriesAcitve(bool active)
        {
            // Changes only the chart: the Visible cells keep their values, which EndFlashSeries
            // restores per series.
            int count = seriesTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                int seriesIndex = Convert.ToInt32(dr["ID"]);
                chart.Series(seriesIndex).Active = active;
            }
        }
        /// <summary>
        /// 获取当前选择的曲线的激活情况
        /// </summary>
        /// <returns></returns>
        public bool GetSelectedSeriesActive()
        {
            int seriesIndex = Convert.ToInt32(mainForm.GetSelectSeriesID());
            return chart.Series(seriesIndex).Active;
        }

        /// <summary>
        /// 查询此曲线是否可以被删除
        /// 若为激活的光谱仪则不可以删除
        /// 特殊光谱(BK、Dark、Sample)则不可以删除
        /// 若非此两种情况则可以被删除
        /// </summary>
        private bool IsCanDelete(int index)
        {
            // Live curves are never deletable. For other curves IsNotSpecialSeries decides, and it
            // also hides a special curve as a side effect.
            bool isCanDelete = true;
            if (sList.Contains(index))
                isCanDelete = false;
            else
            {
                int rowIndex = GetSelectSeriesRowIndex(index.ToString());
                isCanDelete = IsNotSpecialSeries(rowIndex);
            }
            return isCanDelete;
        }

        /// <summary>
        /// 删除此下标的curve
        /// </summary>
        public bool DeleteSeries(int index)
        {
            // Removes the row and the info, then the chart series, and lowers every stored index
            // above the removed one by one; returns false when the curve may not be deleted.
            if (IsCanDelete(index))
            {
                int seriesCount = seriesTable.Rows.Count;
                for (int i = 0; i < seriesCount; i++)
                {
                    DataRow seriesInfo = seriesTable.Rows[i];
                    if (Convert.ToInt32(seriesInfo["ID"]) == index)
                    {
                        spectrometerIndex = Convert.ToInt32(seriesInfo["SpectrometerIndex"]);
                        // Deleting a spectrometer's background also clears it in MorphoControl.
                        if (lightBKIndexList[spectrometerIndex] == i)
                        {
                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                            lightBKIndexList[spectrometerIndex] = -1;
                        }
                        // Rows after i move up one, so stored row numbers above i drop by one:
                        // with backgrounds at rows 5 and 8 and row 6 deleted, they become 5 and 7.
                        for (int j = 0; j < lightBKIndexList.Count; j++)
                        {
                            if (lightBKIndexList[j] > i)
                                lightBKIndexList[j]--;
                        }
                        for (int j = 0; j < activeSeriesIndexList.Count; j++)
                        {
                            if (activeSeriesIndexList[j] > i)
                                activeSeriesIndexList[j]--;
                        }
                        seriesTable.Rows.RemoveAt(i);
                        seriesInfoList.RemoveAt(i);
                        break;
                    }
                }
                // Later chart series shift down too, so IDs above index are lowered in both the
                // table and the infos: deleting series 4 renames 5 and 6 to 4 and 5.
                chart.RemoveSeries(index);
                // One row fewer to scan after the removal.
                seriesCount--;
                for (int i = 0; i < seriesCount; i++)
                {
                    DataRow seriesInfo = seriesTable.Rows[i];
                    if (Convert.ToInt32(seriesInfo["ID"]) > index)
                    {
                        int oldID = Convert.ToInt32(seriesInfo["ID"]);
                        seriesInfo["ID"] = oldID - 1;
                        seriesInfoList[i].SetSeriesIndex(oldID - 1);
                    }
                }
                // The deleted curve leaves the opened list, and later opened curves shift down by
                // one.
                if (openSeriesList.Contains(index))
                    openSeriesList.Remove(index);
                for (int i = 0; i < openSeriesList.Count; i++)
                {
                    if (openSeriesList[i] > index)
                        openSeriesList[i]--;
                }
                // seriesList and sList hold chart indexes and follow the same shift; their -1
                // entries lie below any index and stay.
                for (int i = 0; i < seriesList.Count; i++)
                {
                    if (seriesList[i] > index)
                        seriesList[i]--;
                }
                for (int i = 0; i < sList.Count; i++)
                {
                    if (sList[i] > index)
                        sList[i]--;
                }
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Removes a chart series and renumbers the table IDs, the infos and seriesList; indexes 0
        /// to 2 are refused. The row itself, the info and the other index lists are left as they
        /// are.
        /// </summary>
        private void RemoveSeries(int id)
        {
            if (id > 2)
            {
                chart.RemoveSeries(id);

                int count = seriesTable.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow dr = seriesTable.Rows[i];
                    int nowid = Convert.ToInt32(dr["ID"]);
                    if (nowid > id)
                    {
                        dr["ID"] = nowid - 1;
                        seriesInfoList[i].SetSeriesIndex(Convert.ToInt32(dr["ID"]));
                    }
                }
                for (int i = 0; i < seriesList.Count; i++)
                {
                    if (seriesList[i] > id)
                        seriesList[i]--;
                }
            }
        }
        public IList<ISeriesInfo> GetSeriesInfoList()
        {
            return seriesInfoList;
        }
        /// <summary>
        /// Runs from the end because each deletion removes its entry from openSeriesList and lowers
        /// the later ones.
        /// </summary>
        public void ClearOpenSeries()
        {
            for (int i = openSeriesList.Count - 1; i >= 0; i--)
            {
                DeleteSeries(openSeriesList[i]);
            }
        }
        /// <summary>
        /// Writes the data panel's rows as shift, tab, value lines, keeping the two decimals they
        /// were stored with.
        /// </summary>
        public void SaveSeries(string filename)
        {
            StreamWriter file = new StreamWriter(filename);
            int count = dataListTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                file.WriteLine(dr[1].ToString() + "\t" + dr[2].ToString());
            }
            file.Close();
        }
        #endregion
        #region CopyClipboard
        /// <summary>
        /// Copies the curve in the data panel: w gives shifts, v gives counts, both give two
        /// tab-separated columns, and neither copies nothing. The values are parsed back from the
        /// table's text.
        /// </summary>
        public void CopyToClipboard(int id, bool w, bool v)
        {
            int count = dataListTable.Rows.Count;
            double[] w_array = new double[count];
            double[] c_array = new double[count];
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                w_array[i] = Convert.ToDouble(dr[1]);
                c_array[i] = Convert.ToDouble(dr[2]);
            }
            if (w && v)
            {
                Copy(w_array, c_array);
            }
            else if (w)
            {
                Copy(w_array);
            }
            else if (v)
            {
                Copy(c_array);
            }
        }
        /// <summary>
        /// One value per line with two decimals; the array must not be empty, since d[0] is read
        /// first.
        /// </summary>
        private void Copy(double[] d)
        {
            int count = d.Length;
            string oneColumn = d[0].ToString("0.00");
            for (int i = 1; i < count; i++)
                oneColumn += "\r\n" + d[i].ToString("0.00");
            Clipboard.SetText(oneColumn);
        }
        /// <summary>
        /// Rows are joined by CRLF and the two columns by a tab.
        /// </summary>
        private void Copy(double[] w, double[] c)
        {
            int count = w.Length;
            string twoColumn = w[0].ToString("0.00") + "\t" + c[0].ToString("0.00");
            for (int i = 1; i < count; i++)
                twoColumn += "\r\n" + w[i].ToString("0.00") + "\t" + c[i].ToString("0.00");
            Clipboard.SetText(twoColumn);
        }
        #endregion
        /// <summary>
        /// 更新光谱信息
        /// </summary>
        public void ResetSeriesInfo()
        {
            int count = seriesInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                if (IsNotSpecialSeries(i))
                {
                    int spectrometerIndex = seriesInfoList[i].GetSpectrometerIndex();
                    if (spectrometerIndex > -1)
                    {
                        double[] newcounts = mainForm.MorphoControl.GetModeCounts(measurementPatternIndex, spectrometerIndex, seriesInfoList[i].GetOriginCounts(), seriesInfoList[i].GetIntegrationTime());
                        // The mode counts cover the whole detector while the curve starts at the
                        // laser, so the last length values are taken: 2048 counts and a 1500-point
                        // curve give an offset of 548.
                        int length = seriesInfoList[i].GetCounts().Length;
                        int length1 = newcounts.Length - length;
                        double[] counts = new double[length];
                        for (int j = 0; j < length; j++)
                            counts[j] = newcounts[j + length1];
                        seriesInfoList[i].SetYValues(counts);
                        for (int j = 0; j < length; j++)
                            chart.Series(seriesInfoList[i].GetSeriesIndex()).YValues[j] = counts[j];
                    }        
                }
            }
        }
        /// <summary>
        /// True when the row's curve may be treated as an ordinary one. File curves and
        /// OriginPattern always pass; in irradiance and without-background patterns only None,
        /// LightSource and SampleBK pass, and in the other listed patterns only None. A failing
        /// curve is hidden, and a pattern type not listed gives false.
        /// </summary>
        private bool IsNotSpecialSeries(int index)
        {
            if (seriesInfoList[index].GetSpectrometerIndex() > -1)
            {
                bool result = false;
                string sn = seriesInfoList[index].GetSeriesState();
                switch (mainForm.MorphoControl.GetMeasurementPatternType(measurementPatternIndex))
                {
                    case "OriginPattern":
                        result = true;
                        break;
                    case "IrradiancePattern":
                    case "WithoutBKPattern":
                        if (sn != "None" && sn != "LightSource" && sn != "SampleBK")
                            SetSpecialSeries(index, false);
                        else
                            result = true;
                        break;
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        if (sn != "None")
                        {
                            SetSpecialSeries(index, false);
                        }
                        else
                        {
                            result = true;
                        }
                        break;
                }
                return result;
            }
            else
                return true;
        }
        /// <summary>
        /// 设置特殊光谱
        /// </summary>
        private void SetSpecialSeries(int index, bool active)
        {
                int seriesIndex = seriesInfoList[index].GetSeriesIndex();
                int rowIndex = GetSelectSeriesRowIndex(seriesIndex.ToString());
                DataRow dr = seriesTable.Rows[rowIndex];
                dr["Visible"] = active;
                chart.Series(seriesIndex).Active = active;
        }
        /// <summary>
        /// 获取选中曲线的信息
        /// </summary>
        public void SetMainformSeriesInfo(string sname,string sn,string sename,string ave, string bxr,
            string intTime,string wstart,string wend)
        {
            mainForm.specName.Text = sname;
            mainForm.specSN.Text = sn;
            mainForm.seriesName.Text = sename;
            mainForm.specAverage.Text = ave;
            mainForm.specBox.Text = bxr;
            // For this model the integration time is shown on a step of 5: last digits 3 to 9 go
            // to the 5 of that decade and 0 to 2 down to the 0, so 43 and 48 show 45 and 42 shows
            // 40.
            if (sname == "PG2000-pro")
            {
                int inttemp = int.Parse(intTime);
                int outtemp = inttemp % 10;
                if (outtemp > 2.5 || outtemp > 7.5)
                    mainForm.specIntTime.Text = (inttemp + 5 - outtemp).ToString();
                else
                    mainForm.specIntTime.Text = (inttemp - outtemp).ToString();
            }
            else
            {
                mainForm.specIntTime.Text = intTime;
            }
            mainForm.waveStart.Text = wstart;
            mainForm.waveEnd.Text = wend;
        }
        /// <summary>
        /// index picks the parameter, 1 averaging, 2 box width, 3 integration time in ms; row holds
        /// spectrometer indexes, and those that failed the laser check are skipped.
        /// </summary>
        public void ChangeActiveSeriesParas(int index, int value, int[] row)
        {
            int count = row.Length;
            switch (index)
            {
                case 1:
                    for (int i = 0; i < count; i++)
                    {
                        if (activeSpectrometersList.Contains(row[i]))
                            seriesInfoList[activeSeriesIndexList[activeSpectrometersList.IndexOf(row[i])]].SetSpectrometerAverage(value);
                    }
                    break;
                case 2:
                    for (int i = 0; i < count; i++)
                    {
                        if (activeSpectrometersList.Contains(row[i]))
                            seriesInfoList[activeSeriesIndexList[activeSpectrometersList.IndexOf(row[i])]].SetSpectrometerBXR(value); ;
                    }
                    break;
                case 3:
                    for (int i = 0; i < count; i++)
                    {
                        if (activeSpectrometersList.Contains(row[i]))
                            seriesInfoList[activeSeriesIndexList[activeSpectrometersList.IndexOf(row[i])]].SetSpectrometerIntegratioTime(value, "ms"); ;
                    }
                    break;
            }
        }
        /// <summary>
        /// 光谱信息更新
        /// </summary>
        public void RefreshSeriesInfo()
        {
            int index = GetSelectSeriesRowIndex();
            if (index == -1)
            {
                if (seriesTable.Rows.Count > 0)
                    index = 0;
                else
                    return;
            }
            datalistIndex = index;
            //主窗口显示的光谱信息
            SetMainformSeriesInfo(seriesInfoList[index].GetSpectrometerName(), seriesInfoList[index].GetSpectrometerSeiralNumber(), seriesInfoList[index].GetSeriesName(),
                seriesInfoList[index].GetAverage().ToString(), seriesInfoList[index].GetWindowsOfBox().ToString(), seriesInfoList[index].GetIntegrationTime().ToString(),
                seriesInfoList[index].GetWavelengthRangeStart(), seriesInfoList[index].GetWavelengthRangeEnd());
            RefreshDataList(index);
        }
        /// <summary>
        /// 刷新数据列表
        /// </summary>
        /// <param name="index"></param>
        private void RefreshDataList(int index)
        {
            dataListTable.Clear();
            double[] wavelength = seriesInfoList[index].GetWavelength();
            double[] counts = seriesInfoList[index].GetCounts();
            int n = wavelength.Length;
            for (int i = 0; i < n; i++)
                dataListTable.Rows.Add(new object[] { i, wavelength[i].ToString("0.00"), counts[i].ToString("0.00") });
        }

        /// <summary>
        /// Applies an edited cell of the row whose ID is index; s names the change, Wd for width,
        /// Color, Name or State. Unknown IDs or names do nothing.
        /// </summary>
        public void SeriesViewCellValueChanged(string s,int index)
        {
            int count = seriesTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                if (Convert.ToInt32(dr["ID"]) == index)
                {
                    spectrometerIndex = Convert.ToInt32(dr["SpectrometerIndex"]);
                    switch (s)
                    {
                        case "Wd":
                            chart.Series(index).Pen.Width = Convert.ToInt32(dr["Width"]);
                            seriesInfoList[i].SetSeriesWidth(chart.Series(index).Pen.Width);
                            break;
                        case "Color":
                            // The chart takes colors as B * 65536 + G * 256 + R: red 255, green 0,
                            // blue 0 gives 255.
                            Color color = (Color)dr["Color"];
                            uint uintR = Convert.ToUInt32(color.R);
                            uint uintG = Convert.ToUInt32(color.G);
                            uint uintB = Convert.ToUInt32(color.B);
                            uint uintColor = uintB * 256 * 256 + uintG * 256 + uintR;
                            chart.Series(index).Color = uintColor;
                            seriesInfoList[i].SetSeriesColor(uintColor);
                            break;
                        case "Name":
                            seriesInfoList[i].SetSeriesName(dr["Name"].ToString());
                            // The chart series name has the form S_<name>_<serial number>.
                            chart.Series(seriesInfoList[i].GetSeriesIndex()).Name = "S_" + seriesInfoList[i].GetSeriesName() + "_" + seriesInfoList[i].GetSpectrometerSeiralNumber();

                            break;
                        case "State":
                            // Live curves cannot take a state, so the cell is put back to None.
                            if (sList.Contains(index))
                            {
                                dr["State"] = "None";
                                return;
                            }
                            switch (dr["State"].ToString())
                            {
                                case "None":
                                    // Leaving LightBK clears the spectrometer's background in
                                    // MorphoControl.
                                    if (lightBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        lightBKIndexList[spectrometerIndex] = -1;
                                    }
                                    seriesInfoList[i].SetSeriesState("None");
                                    break;
                                case "LightBK":
                                    // One background per spectrometer: the previous one returns to
                                    // None in both row and info.
                                    if (lightBKIndexList[spectrometerIndex] != -1)
                                    {
                                        DataRow drn = seriesTable.Rows[lightBKIndexList[spectrometerIndex]];
                                        drn["State"] = "None";
                                        seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(drn["State"].ToString());
                                    }
                                    lightBKIndexList[spectrometerIndex] = i;
                                    // MorphoControl takes a full detector array: the curve's
                                    // counts go in from the start index up, and the points below
                                    // keep the zeros of the new array. With n 2048 and a start of
                                    // 548, temp[548] takes the curve's first count.
                                    int n = wavelengthList[spectrometerIndex].Length;
                                    var temp = new double[n];
                                    var temp1 = seriesInfoList[i].GetCounts();
                                    for(int j=0;j<n-startIndexList[spectrometerIndex];j++)
                                        temp[j] = 0;
                                    for(int j=startIndexList[spectrometerIndex];j<n;j++)
                                        temp[j] = temp1[j - startIndexList[spectrometerIndex]];
                                    mainForm.MorphoControl.SetLightBK(measurementPatternIndex, spectrometerIndex, temp, seriesInfoList[i].GetIntegrationTime());
                                    seriesInfoList[i].SetSeriesState("LightBK");
                                    break;
                            }
                            break;
                    }
                    return;
                }
            }
        }
        public DetectMode GetMode()
        {
            return axisControl.GetDetectMode();
        }
        public double[] GetXDefaultRange()
        {
            return axisControl.GetXDefaultRange();
        }
        /// <summary>
        /// Default X range spans the lowest first shift to the highest last shift of the displayed
        /// spectrometers, rounded to two decimals and widened by 10 each side: shifts from 150.123
        /// to 2000.456 give 140.12 to 2010.46.
        /// </summary>
        private void SetXDefaultRange()
        {
            double min = 10000;
            double max = 0;
            double[] tmpMin = new double[countOfWorkedSpectrometers];
            double[] tmpMax = new double[countOfWorkedSpectrometers];
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                if (ramanWaveList[i].Length > 0)
                {
                    tmpMin[i] = ramanWaveList[i][0];
                    tmpMax[i] = ramanWaveList[i][ramanWaveList[i].Length - 1];
                }
            }
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                if (tmpMin[i] < min)
                    min = tmpMin[i];
                if (tmpMax[i] > max)
                    max = tmpMax[i];
            }
            axisControl.XDefaultRange[0] = Convert.ToDouble((min).ToString("0.00")) - 10;
            axisControl.XDefaultRange[1] = Convert.ToDouble((max).ToString("0.00")) + 10;
            axisControl.SetXDefaultRange();
        }
        /// <summary>
        /// Applies one of the preset ranges, then schedules the notes' repositioning.
        /// </summary>
        public void SetRange(Range r)
        {
            switch (r)
            {
                case Range.xDefault:
                    axisControl.SetXDefaultRange();
                    break;
                case Range.yDefault:
                    axisControl.SetYDefaultRange();
                    break;
                case Range.yBest:
                    SetYBest();
                    break;
            }
            memoTimer.Start();
        }
        /// <summary>
        /// Fits the Y axis to every visible curve from series 3 on, adding a twentieth of the span
        /// below and a tenth above: counts from 100 to 1100 give 50 to 1200. Nothing changes when
        /// no spectrometer is displayed.
        /// </summary>
        private void SetYBest()
        {
            double max = -1000;
            double min = 65535;
            int n = chart.SeriesCount;
            for (int i = 3; i < n; i++)
            {
                if (chart.Series(i).Active)
                {
                    int m = chart.Series(i).YValues.Count;
                    for (int j = 0; j < m; j++)
                    {
                        double temp = chart.Series(i)[j];
                        if (temp > max)
                            max = temp;
                        if (temp < min)
                            min = temp;
                    }
                }
            }
            if(spectrometersList.Count > 0)
            {
                double from = min - (max - min) / 20;
                double to = max + (max - min) / 10;
                SetYRange(from, to);
            }
        }
        public void SetXRange(double from, double to)
        {
            axisControl.SetXRange(from, to);
            memoTimer.Start();
        }
        public void SetYRange(double from, double to)
        {
            axisControl.SetYRange(from, to);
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
        /// Switches the axis to the pattern's mode, then gives the new mode string to each live
        /// curve's info.
        /// </summary>
        public void SetMode(MeasurementPatternType m)
        {
            switch (m)
            {
                case MeasurementPatternType.OriginPattern:
                    axisControl.SetOriginMode();
                    break;
                case MeasurementPatternType.WithoutBKPattern:
                    axisControl.SetMBKMode();
                    break;
                case MeasurementPatternType.ReflectionPattern:
                    axisControl.SetRMode();
                    break;
                case MeasurementPatternType.TransmissionPattern:
                    axisControl.SetTMode();
                    break;
                case MeasurementPatternType.AbsorbPattern:
                    axisControl.SetAMode();
                    break;
                case MeasurementPatternType.AbsorbancePattern:
                    axisControl.SetAbMode();
                    break;
                case MeasurementPatternType.IrradiancePattern:
                    axisControl.SetIrMode();
                    break;
            }
            for (int i = 0; i < activeSeriesIndexList.Count; i++)
                seriesInfoList[activeSeriesIndexList[i]].SetSeriesMode(axisControl.GetMode());
        }
        /// <summary>
        /// Inverts the shift axis and records the flag in the live curves' infos; snapshots take
        /// the flag when they are created.
        /// </summary>
        public void AntiChart(bool b)
        {
            chart.Axis.Bottom.Inverted = b;
            for (int i = 0; i < activeSeriesIndexList.Count; i++)
                seriesInfoList[activeSeriesIndexList[i]].SetIsAntiStocks(b);
        }
        public bool IsAntiChart()
        {
            return chart.Axis.Bottom.Inverted;
        }
        /// <summary>
        /// Marks peaks of the selected curve, or of row 0 when nothing is selected, on the chart
        /// canvas and lists them in the memo.
        /// </summary>
        public void FindPeaks(double slopeThreshold, int smoothwidth, int peakgroup, string smoothtype)
        {
            // Repaints the chart before drawing on its canvas, and the transparent back mode draws
            // the labels without a background box.
            chart.Refresh();
            chart.Canvas.BackMode = ECanvasBackMode.cbmTransparent;
            // Smoothing level: low 1, middle 2, high 3, any other text 0.
            int smt = 0;
            switch (smoothtype)
            {
                case "low":
                    smt = 1; break;
                case "middle":
                    smt = 2; break;
                case "high":
                    smt = 3; break;
            }
            // Falls back to row 0 when nothing is selected but the grid has rows; with no rows
            // nothing is drawn.
            int index = GetSelectSeriesRowIndex();
            if (index == -1)
            {
                if (mainForm.seriesView.RowCount != 0)
                    index = 0;
                else
                    return;
            }
            TextOut(seriesInfoList[index].GetWavelength(), seriesInfoList[index].GetCounts(), slopeThreshold, smoothwidth, peakgroup, smt);
        }
        /// <summary>
        /// Runs peak finding with the stored baseline, reads each peak's X from slot 1 and Y from
        /// slot 2, draws an arrow and a label for it and writes all of them to the memo.
        /// </summary>
        private void TextOut(double[] w, double[] c, double slopeThreshold, int smoothwidth, int peakgroup, int smoothtype)
        {
            var peak = findPeaks.findPeaks(w, c, slopeThreshold, peakBaseline, smoothwidth, peakgroup, smoothtype);
            string memoString = "Peaks:";
            string onepoint = "";
            for (int i = 0; i < peak.Count; i++)
            {
                onepoint = "X:" + peak[i][1].ToString("0.00") + ",Y:" + peak[i][2].ToString("0.00");
                memoString += onepoint + "; ";
                // Pixel of the peak: the arrow runs from 10 pixels above down to it, and the label
                // sits just left of and above it, turned 90 degrees.
                int posX = chart.Axis.Bottom.CalcXPosValue(peak[i][1]);
                int posY = chart.Axis.Left.CalcYPosValue(peak[i][2]);
                chart.Canvas.Arrow(true, posX, posY - 10, posX, posY, 10, 10, 0);
                chart.Canvas.RotateLabel(posX - 9, posY - 11, onepoint, 90);

            }
            // Cuts the last two characters, the "; " after the final peak.
            if (memoString != "")
                memo.Text = memoString.Substring(0, memoString.Length - 2);
            else
                memo.Text = memoString;
        }
        /// <summary>
        /// Arms smart detection; ChartRefresh disarms it when a live count reaches threshold, which
        /// GetSmartDetect lets a caller poll.
        /// </summary>
        public void SetSmartDetect()
        {
            smartDetect = true;
        }
        public bool GetSmartDetect()
        {
            return smartDetect;
        }
        public void SetMemoState(int index)
        {
            memoIndex = index;
        }
        /// <summary>
        /// Ends the current tool first, then sets the chart cursor and shows the helper line the
        /// new tool needs.
        /// </summary>
        public void SetZoomState(ZoomState z)
        {
            CheckZoomStateClear();
            zoomState = z;
            switch (zoomState)
            {
                case ZoomState.threshold:
                    chart.CtlCursor = -3;
                    ChangeThresholdSeriesActive(true);
                    break;
                case ZoomState.baseline:
                    ChangeBaselineSeriesActive(true);
                    break;
                case ZoomState.drag:
                    chart.CtlCursor = 2020;
                    break;
                case ZoomState.width:
                    chart.CtlCursor = -14;
                    break;
                case ZoomState.height:
                    chart.CtlCursor = -15;
                    break;
            }
        }
        /// <summary>
        /// Releases the current tool's toolbar button on the main form, clears its guide drawing
        /// and cursor, and returns to unzoom; -1000 marks no press point. The find-peaks button is
        /// released whatever the tool.
        /// </summary>
        public void CheckZoomStateClear()
        {
            zoomMouseX = -1000;
            if (mainForm.findPeaks.Down)
            {
                mainForm.findPeaks.Down = false;
            }
            switch (zoomState)
            {
                case ZoomState.everypoint:
                    zoom.Clear();
                    mainForm.free.Down = false;
                    break;
                case ZoomState.linepoint:
                    zoom.Clear();
                    mainForm.onLine.Down = false;
                    break;
                case ZoomState.threshold:
                    chart.CtlCursor = 0;
                    mainForm.smartThreshold.Down = false;
                    ChangeThresholdSeriesActive(true);
                    break;
                case ZoomState.zoomxy:
                    mainForm.zoom.Down = false;
                    break;
                case ZoomState.zoomx:
                    mainForm.zoomx.Down = false;
                    break;
                case ZoomState.zoomy:
                    mainForm.zoomy.Down = false;
                    break;
                case ZoomState.drag:
                    chart.CtlCursor = 0;
                    mainForm.Drag.Down = false;
                    break;
                case ZoomState.cutoff:
                    mainForm.cutOff.Down = false;
                    break;
                case ZoomState.baseline:
                    mainForm.baseline.Down = false;
                    ChangeBaselineSeriesActive(false);
                    break;
                case ZoomState.width:
                    chart.CtlCursor = 0;
                    mainForm.width.Down = false;
                    zoom.Clear();
                    break;
                case ZoomState.height:
                    chart.CtlCursor = 0;
                    mainForm.height.Down = false;
                    zoom.Clear();
                    break;
                case ZoomState.memo:
                    // memoIndex picks the note button: 0 the text note, 1 to 3 the three flag
                    // buttons.
                    switch (memoIndex)
                    {
                        case 0:
                            mainForm.note.Down = false;
                            break;
                        case 1:
                            mainForm.note_yellow.Down = false;
                            break;
                        case 2:
                            mainForm.note_red.Down = false;
                            break;
                        case 3:
                            mainForm.note_green.Down = false;
                            break;
                    }
                    break;
            }
            zoomState = ZoomState.unzoom;
        }
        public void SetSeriesState(SeriesState s)
        {
            seriesState = s;
        }
        public AxTChart GetChart()
        {
            return chart;
        }
        /// <summary>
        /// Two lists of four strings, for the shift axis and the count axis: label, minimum,
        /// maximum and increment.
        /// </summary>
        public IList<IList<string>> GetChartList()
        {
            IList<IList<string>> chartList = new List<IList<string>>();
            IList<string> windowsList = new List<string>();
            windowsList.Add("Raman Shift");
            windowsList.Add(chart.Axis.Bottom.Minimum.ToString());
            windowsList.Add(chart.Axis.Bottom.Maximum.ToString());
            windowsList.Add(chart.Axis.Bottom.Increment.ToString());
            IList<string> axisList = new List<string>();
            axisList.Add(axisControl.GetLeftAxisLabel());
            axisList.Add(chart.Axis.Left.Minimum.ToString());
            axisList.Add(chart.Axis.Left.Maximum.ToString());
            axisList.Add(chart.Axis.Left.Increment.ToString());
            chartList.Add(windowsList);
            chartList.Add(axisList);
            return chartList;
        }
        /// <summary>
        /// Resets each live series to its shifts with zero counts; it pairs sList[j] with
        /// ramanWavelengthList[j], so both lists must be in the same order.
        /// </summary>
        private void SetWavelength()
        {
            for (int j = 0; j < sList.Count; j++)
            {
                chart.Series(sList[j]).Clear();
                int n = ramanWavelengthList[j].Length;
                for (int i = 0; i < n; i++)
                    chart.Series(sList[j]).AddXY(ramanWavelengthList[j][i], 0, "", 0);
            }
        }
        /// <summary>
        /// Copies the newest spectrum of each displayed spectrometer into its live series, without
        /// the points below the laser, optionally records changed spectra, and disarms smart
        /// detection once a count reaches threshold.
        /// </summary>
        public void ChartRefresh()
        {
            for (int j = 0; j < countOfWorkedSpectrometers; j++)
            {
                double[] counts = mainForm.MorphoControl.GetSpectrum(measurementPatternIndex, spectrometersList[j]);
                // Raw counts before startList[j] lie at or below the laser and are skipped.
                int len = counts.Length - startList[j];
                var count_array = new double[len];  
                for (int i = 0; i < len; i++)
                    count_array[i] = counts[i + startList[j]];
                // When the main form's recording switch is on and a recorder exists, a changed
                // spectrum is written to buffer j: a timestamp line, the counts separated by
                // spaces, a line break and a flush.
                if (Boolean.Parse(mainForm.barEditItem7.EditValue.ToString()) && mainForm.pf != null)
                {
                    Boolean flag = false;
                    int index = counts.Length;
                    for (int i = 0; i < count_array.Length; i++)
                    {

                        // Compares truncated integers, so changes smaller than one count are not
                        // written.
                        if ((int)chart.Series(sList[j]).YValues[i] != (int)count_array[i])
                        {
                            flag = true;
                            break;
                        }
                    }


                    if (flag)
                        mainForm.pf.writeToBuffer(j, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "\r\n");
                    for (int i = 0; i < count_array.Length; i++)
                    {
                        // Writes into existing points, so the series must already hold at least
                        // len points.
                        chart.Series(sList[j]).YValues[i] = count_array[i];
                        if (smartDetect)
                        {
                            // One count at or above threshold is enough to disarm smart detection.
                            if (count_array[i] >= threshold)
                                smartDetect = false;
                        }
                        if (flag)
                        {
                            mainForm.pf.writeToBuffer(j, count_array[i] + " ");
                        }
                    }
                    if (flag)
                    {
                        mainForm.pf.writeToBuffer(j, "\r\n");
                        mainForm.pf.flushBuffer(j);
                    }
                }
                else
                {
                    for (int i = 0; i < len; i++)
                    {
                        chart.Series(sList[j]).YValues[i] = count_array[i];
                        if (smartDetect)
                        {
                            if (count_array[i] >= threshold)
                                smartDetect = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The press point, in axis units, is where chart_OnMouseMove and chart_OnMouseUp measure
        /// the gesture from. A note or flag is placed at the pressed pixel.
        /// </summary>
        private void chart_OnMouseDown(object sender, AxTeeChart.ITChartEvents_OnMouseDownEvent e)
        {
            zoomMouseDown = true;
            zoomMouseX = chart.Axis.Bottom.CalcPosPoint(e.x);
            zoomMouseY = chart.Axis.Left.CalcPosPoint(e.y);
            // Zoom gets the tool and the press point before any drawing.
            zoom.Start(zoomState, zoomMouseX, zoomMouseY);
            switch (zoomState)
            {
                case ZoomState.linepoint:
                    GetLinePointMemo();
                    break;
                case ZoomState.memo:
                    AddMemo(e.x, e.y);
                    break;
            }
        }
        #region chart_OnMouseMove
        /// <summary>
        /// Draws the current tool's guide while the button is held; moves without a press do
        /// nothing.
        /// </summary>
        private void chart_OnMouseMove(object sender, AxTeeChart.ITChartEvents_OnMouseMoveEvent e)
        {
            if (zoomMouseDown)
            {
                double chartx = chart.Axis.Bottom.CalcPosPoint(e.x);
                double charty = chart.Axis.Left.CalcPosPoint(e.y);
                switch (zoomState)
                {
                    case ZoomState.zoomxy:
                        zoom.DrawRect(zoomMouseX, zoomMouseY, chartx, charty);
                        break;
                    case ZoomState.zoomx:
                        // The zoomx rectangle reaches 100 beyond the Y axis so it covers the full
                        // height; the zoomy one reaches 10 beyond the X axis for the full width.
                        zoom.DrawRect(zoomMouseX, chart.Axis.Left.Minimum - 100, chartx, chart.Axis.Left.Maximum + 100);
                        break;
                    case ZoomState.zoomy:
                        zoom.DrawRect(chart.Axis.Bottom.Minimum - 10, zoomMouseY, chart.Axis.Bottom.Maximum + 10, charty);
                        break;
                    case ZoomState.width:
                        zoom.DrawWidthArrowLine(chartx);
                        break;
                    case ZoomState.height:
                        zoom.DrawHeightArrowLine(charty);
                        break;
                    case ZoomState.cutoff:
                        zoom.DrawRect(zoomMouseX, zoomMouseY, chartx, charty);
                        break;
                    case ZoomState.threshold:
                        // The threshold line is shown while it is being dragged.
                        chart.Series(1).Active = true;
                        zoom.DrawThresholdLine(charty);
                        break;
                    case ZoomState.baseline:
                        zoom.DrawBaseLine(charty);
                        break;
                    case ZoomState.linepoint:
                        // The line-point tool follows the mouse, so the probe X becomes the
                        // current position.
                        zoomMouseX = chartx;
                        GetLinePointMemo();
                        break;
                    case ZoomState.drag:
                        // Panning shifts both axes by the distance from the press point, so the
                        // grabbed point moves back under the cursor and zoomMouseX and zoomMouseY
                        // stay valid for the next move.
                        chart.Axis.Bottom.Minimum = chart.Axis.Bottom.Minimum - (chartx - zoomMouseX);
                        chart.Axis.Bottom.Maximum = chart.Axis.Bottom.Maximum - (chartx - zoomMouseX);
                        chart.Axis.Left.Minimum = chart.Axis.Left.Minimum - (charty - zoomMouseY);
                        chart.Axis.Left.Maximum = chart.Axis.Left.Maximum - (charty - zoomMouseY);
                        break;
                }
            }
        }
        #endregion
        #region chart_OnMouseUp
        /// <summary>
        /// Finishes the gesture of the current tool with the release point in axis units.
        /// </summary>
        private void chart_OnMouseUp(object sender, AxTeeChart.ITChartEvents_OnMouseUpEvent e)
        {
            double chartx = chart.Axis.Bottom.CalcPosPoint(e.x);
            double charty = chart.Axis.Left.CalcPosPoint(e.y);
            switch (zoomState)
            {
                case ZoomState.zoomxy:
                    // Corners are sorted so a drag in any direction gives a minimum below the
                    // maximum.
                    double minX = zoomMouseX > chartx ? chartx : zoomMouseX;
                    double maxX = zoomMouseX < chartx ? chartx : zoomMouseX;
                    double minY = zoomMouseY > charty ? charty : zoomMouseY;
                    double maxY = zoomMouseY < charty ? charty : zoomMouseY;
                    axisControl.SetXYRange(minX, maxX, minY, maxY);
                    zoom.Clear();
                    // Each zoom is one-shot: the tool ends and its button pops up, then the notes
                    // are repositioned.
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomx:
                    double fromX = zoomMouseX > chartx ? chartx : zoomMouseX;
                    double toX = zoomMouseX < chartx ? chartx : zoomMouseX;
                    axisControl.SetXRange(fromX, toX);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomy:
                    double fromY = zoomMouseY > charty ? charty : zoomMouseY;
                    double toY = zoomMouseY < charty ? charty : zoomMouseY;
                    axisControl.SetYRange(fromY, toY);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.width:
                    // The width and height tools keep their state, so another measurement can
                    // follow.
                    memo.Text = "Width: " + zoom.DrawWidthLastLine(chartx);
                    break;
                case ZoomState.height:
                    memo.Text = "Height: " + zoom.DrawHeightLastLine(charty);
                    break;
                case ZoomState.cutoff:
                    // Cutoff works on the selected curve within the dragged box; without a
                    // selection the tool just ends.
                    double CutOffMinX = zoomMouseX > chartx ? chartx : zoomMouseX;
                    double CutOffMaxX = zoomMouseX < chartx ? chartx : zoomMouseX;
                    double CutOffMinY = zoomMouseY > charty ? charty : zoomMouseY;
                    double CutOffMaxY = zoomMouseY < charty ? charty : zoomMouseY;
                    int index = GetSelectSeriesRowIndex();
                    if (index == -1)
                    {
                        zoom.Clear();
                        CheckZoomStateClear();
                        break;
                    }
                    double[] tempWave = seriesInfoList[index].GetWavelength();
                    double[] tempCounts = seriesInfoList[index].GetCounts();
                    // from and to are the first points whose shift exceeds the box's left and
                    // right edges; either stays -1 when no point does.
                    int from = -1;
                    int to = -1;
                    for (int i = 0; i < tempWave.Length; i++)
                    {
                        if (tempWave[i] > CutOffMinX)
                        {
                            from = i;
                            break;
                        }
                    }
                    for (int i = 0; i < tempWave.Length; i++)
                    {
                        if (tempWave[i] > CutOffMaxX)
                        {
                            to = i;
                            break;
                        }
                    }
                    // Editing goes ahead only when no count from from to to exceeds the box's
                    // bottom edge.
                    if (IsCutOff(tempCounts, from, to, CutOffMinY))
                    {
                        int seriesIndex = seriesInfoList[index].GetSeriesIndex();
                        int begin = -1;
                        int end = -1;
                        // begin and end mark the first point above the box's top edge and one past
                        // the last such point.
                        for (int i = from; i < to; i++)
                        {
                            if (tempCounts[i] > CutOffMaxY )
                            {
                                if (begin == -1)
                                    begin = i;
                                end = i+1;
                            }
                        }
                        // When that run does not span exactly from to to, its points are set to
                        // the release height.
                        if (begin != from || end != to || begin == -1)
                        {
                            for (int i = begin; i < end; i++)
                            {
                                tempCounts[i] = charty;
                                chart.Series(seriesIndex).YValues[i] = tempCounts[i];
                            }
                        }
                        else
                        {
                            // Otherwise the run becomes a straight line from its first value:
                            // begin 10, end 14, values 100 at 10 and 160 at 13 give 100, 115, 130,
                            // 145.
                            int count = end - begin;
                            double countsLen = tempCounts[end - 1] - tempCounts[begin];
                            for (int i = begin; i < end; i++)
                            {
                                tempCounts[i] = tempCounts[begin] + (i - begin) * countsLen / count;
                                chart.Series(seriesIndex).YValues[i] = tempCounts[i];
                            }
                        }
                        // Stores the edited counts back in the curve's info.
                        seriesInfoList[index].SetYValues(tempCounts);                        
                    }
                    zoom.Clear();
                    CheckZoomStateClear();
                    break;
                case ZoomState.threshold:
                    zoom.DrawThresholdLine(charty);
                    // The release height becomes the smart-detect threshold.
                    threshold = charty;
                    break;
                case ZoomState.baseline:
                    zoom.DrawBaseLine(charty);
                    // The release height becomes the baseline used by peak finding.
                    peakBaseline = charty;
                    break;
                case ZoomState.memo:
                    CheckZoomStateClear();
                    break;
                case ZoomState.drag:
                    // After a pan, the notes are moved to the new range.
                    memoTimer.Start();
                    break;
            }
            // Clears the press flag after every release, whatever the tool.
            zoomMouseDown = false;
        }
        #endregion
        /// <summary>
        /// True when the point lies within the current axis ranges, edges included.
        /// </summary>
        private bool IsPointInChart(double x, double y)
        {
            if (x < chart.Axis.Bottom.Minimum)
                return false;
            if (x > chart.Axis.Bottom.Maximum)
                return false;
            if (y < chart.Axis.Left.Minimum)
                return false;
            if (y > chart.Axis.Left.Maximum)
                return false;
            return true;
        }
        /// <summary>
        /// Returns false as soon as a count from start up to end - 1 is above max, true otherwise;
        /// an empty range gives true.
        /// </summary>
        private bool IsCutOff(double[] c, int start, int end, double max)
        {
            bool flag = true;
            for (int i = start; i < end; i++)
            {
                if (c[i] > max )//在范围内不截幅
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// Linear interpolation at zoomMouseX over ascending shifts w: with w 100 and 110, counts 5
        /// and 25, and X 104 it gives 20 / 10 * 4 + 5 = 13. Outside the shifts it returns 0.
        /// </summary>
        private double GetLinePoint(double[] w, double[] c)
        {
            double result = 0;
            int index = w.Length;
            if (zoomMouseX == w[0])
            {
                result = zoomMouseX;
            }
            else if (zoomMouseX > w[0] & zoomMouseX <= w[index - 1])
            {
                for (int i = 1; i < index; i++)
                {
                    if (w[i] >= zoomMouseX)
                    {
                        result = (c[i] - c[i - 1]) / (w[i] - w[i - 1]) * (zoomMouseX - w[i - 1]) + c[i - 1];
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Draws a vertical line at the probe X and lists the interpolated value of each curve
        /// chosen by seriesState; a probe outside the visible X range changes nothing.
        /// </summary>
        private void GetLinePointMemo()
        {
            if (zoomMouseX > chart.Axis.Bottom.Minimum & zoomMouseX < chart.Axis.Bottom.Maximum)
            {
                string s = "The point on the curves: ";
                double d = 0;
                zoom.DrawV_Line(zoomMouseX);
                switch (seriesState)
                {
                    case SeriesState.allSeires:
                        // Every row is reported, row 0 first without a separator, so at least one
                        // row must exist.
                        s += "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[0].GetWavelength(), seriesInfoList[0].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[0].GetSeriesName() + "}";
                        for (int i = 1; i < seriesInfoList.Count; i++)
                        {
                            d = GetLinePoint(seriesInfoList[i].GetWavelength(), seriesInfoList[i].GetCounts());
                            s += "; (" + zoomMouseX.ToString("0.00") + ", " + d.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                        }
                        break;
                    case SeriesState.seiriesSelected:
                        int selected = GetSelectSeriesRowIndex();
                        if (selected == -1)
                            break;
                        s += "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[selected].GetWavelength(), seriesInfoList[selected].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[selected].GetSeriesName() + "}";
                        break;
                    case SeriesState.spectrometerSelected:
                        string ss = "";
                        int[] index = mainForm.GetSelectSpectrometers();
                        for (int n = 0; n < index.Length; n++)
                        {
                            for (int i = 0; i < seriesInfoList.Count; i++)
                            {
                                DataRow dr = seriesTable.Rows[i];
                                if (Convert.ToInt32(dr["SpectrometerIndex"]) == index[n])
                                {
                                    d = GetLinePoint(seriesInfoList[i].GetWavelength(), seriesInfoList[i].GetCounts());
                                    // The separator depends on the row number rather than on what
                                    // was already written, so a leading "; " can occur and is
                                    // removed below.
                                    if (i == 0)
                                        ss += "(" + zoomMouseX.ToString("0.00") + ", " + d.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                                    else
                                        ss += "; (" + zoomMouseX.ToString("0.00") + ", " + d.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                                }
                            }
                        }
                        if (ss.StartsWith("; "))
                        { ss = ss.Substring(2); }
                        s += ss;
                        break;
                    // Live curves are read straight from the chart, paired with ramanWaveList by
                    // position.
                    case SeriesState.workSeires:
                        if (countOfWorkedSpectrometers > 0)
                        {
                            int n = ramanWaveList[0].Length;
                            double[] count = new double[n];
                            for (int i = 0; i < n; i++)
                                count[i] = chart.Series(sList[0])[i];
                            s += "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(ramanWaveList[0], count).ToString("0.00") + ")@{" + seriesInfoList[GetSelectSeriesRowIndex(sList[0].ToString())].GetSeriesName() + "}";
                            for (int j = 1; j < countOfWorkedSpectrometers; j++)
                            {
                                n = ramanWaveList[j].Length;
                                count = new double[n];
                                for (int i = 0; i < n; i++)
                                    count[i] = chart.Series(sList[j])[i];
                                d = GetLinePoint(ramanWaveList[j], count);
                                s += "; (" + zoomMouseX.ToString("0.00") + ", " + d.ToString("0.00") + ")@{" + seriesInfoList[GetSelectSeriesRowIndex(sList[j].ToString())].GetSeriesName() + "}";
                            }
                        }
                        break;
                }
                memo.EditValue = s;
            }
        }
        /// <summary>
        /// Places a note of the current kind at pixel x, y on the chart: a text box for kind 0 or a
        /// 16 by 16 flag label with image kind - 1, then stores its position in axis units.
        /// </summary>
        public void AddMemo(int x, int y)
        {
            switch (memoIndex)
            {
                case 0:
                    {
                        var tb = new System.Windows.Forms.TextBox();
                        tb.ContextMenuStrip = mainForm.deleteMemo;
                        tb.MouseHover += new EventHandler(tb_MouseHover);
                        tb.Text = "Memo";
                        tb.BackColor = Color.FromArgb(38, 57, 125);
                        tb.Multiline = true;
                        tb.BorderStyle = BorderStyle.None;
                        tb.Location = new Point(x, y);
                        memoTextList.Add(tb);
                        chart.Controls.Add(tb);
                        break;
                    }
                default:
                    {
                        var label = new System.Windows.Forms.Label();
                        label.MouseClick += new MouseEventHandler(label_MouseClick);
                        label.BackColor = Color.FromArgb(38, 57, 125);

                        label.AutoSize = false;
                        label.Width = 16;
                        label.Height = 16;
                        label.ImageList = mainForm.memoImage;
                        label.ImageIndex = memoIndex - 1;
                        label.Location = new Point(x, y);
                        label.Name = flagIndex.ToString();
                        // A flag is dragged between MouseDown and MouseUp through memoMoveState.
                        label.MouseDown += (sender, e) => { memoMoveState = true; };
                        label.MouseMove += (sender, e) =>
                        {
                            if (memoMoveState)
                            {
                                Label l = sender as Label;
                                // e.X and e.Y are relative to the label, so adding them moves the
                                // label's corner to the pointer.
                                int _x = l.Location.X + e.X;
                                int _y = l.Location.Y + e.Y;
                                l.Location = new Point(_x, _y);
                                int _indexx = 0;
                                // Finds the flag's position entry by the id kept in its Name and
                                // stores its new place in axis units, so a later repositioning
                                // keeps it there.
                                for (int _indexyy = 0; _indexyy < 3; _indexyy++)
                                {
                                    _indexx = _indexyy + 1;
                                    int _numm = memoAxisList[_indexx].Count;
                                    for (int _indexzz = 0; _indexzz < _numm; _indexzz++)
                                    {
                                        if (memoAxisList[_indexx][_indexzz][2] == double.Parse(label.Name))
                                        {
                                            memoAxisList[_indexx][_indexzz][0] = chart.Axis.Bottom.CalcPosPoint(_x);
                                            memoAxisList[_indexx][_indexzz][1] = chart.Axis.Left.CalcPosPoint(_y);
                                        }
                                    }
                                }
                            }
                        };
                        label.MouseUp += (sender, e) => { memoMoveState = false; };
                        memoFlagList[memoIndex - 1].Add(label);
                        chart.Controls.Add(label);
                        break;
                    }
            }
            // Records the position in memoAxisList[memoIndex], keeping it parallel to the control
            // lists.
            AddLocation(x, y);
        }
        /// <summary>
        /// Finds a note whose stored position, converted to pixels, lies within one pixel of the
        /// point. Without a match it returns {0, 0}, which is the first text note.
        /// </summary>
        public int[] GetSelectedMemo(int x, int y)
        {
            int[] selectMemo = new int[2];
            // Pixels are computed from the current axes, so a note matches only at the place it is
            // drawn; the break ends only one list's scan, and a match in a later list replaces an
            // earlier one.
            for (int i = 0; i < 4; i++)
            {
                int count = memoAxisList[i].Count;
                for (int j = 0; j < count; j++)
                    if (Math.Abs(chart.Axis.Bottom.CalcXPosValue(memoAxisList[i][j][0]) - x) <= 1 && Math.Abs(chart.Axis.Left.CalcYPosValue(memoAxisList[i][j][1]) - y) <= 1)
                    {
                        selectMemo[0] = i;
                        selectMemo[1] = j;
                        break;
                    }
            }
            return selectMemo;
        }
        /// <summary>
        /// Hovering a text note selects it, so the delete menu acts on it.
        /// </summary>
        private void tb_MouseHover(object sender, EventArgs e)
        {
            int x = (sender as System.Windows.Forms.TextBox).Location.X;
            int y = (sender as System.Windows.Forms.TextBox).Location.Y;
            selectMemoIndex = GetSelectedMemo(x, y);
        }
        /// <summary>
        /// A right click opens the delete menu at the pointer and selects the flag whose stored
        /// position is at the label's corner.
        /// </summary>
        private void label_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int x = (sender as System.Windows.Forms.Label).Location.X;
                int y = (sender as System.Windows.Forms.Label).Location.Y;
                mainForm.deleteMemo.Show(chart, new Point(x + e.X, y + e.Y));
                selectMemoIndex = GetSelectedMemo(x, y);
            }
        }
        /// <summary>
        /// Converts the pixel to axis units and gives it the next flag id; memoIndex picks the
        /// list.
        /// </summary>
        private void AddLocation(int x, int y)
        {
            double[] tempPos = new double[3];
            tempPos[0] = chart.Axis.Bottom.CalcPosPoint(x);
            tempPos[1] = chart.Axis.Left.CalcPosPoint(y);
            tempPos[2] = flagIndex;
            flagIndex++;
            memoAxisList[memoIndex].Add(tempPos);
        }
        /// <summary>
        /// Disposes the selected control and removes it and its position at the same position,
        /// keeping the lists parallel; it acts on the last selection made.
        /// </summary>
        public void DeleteMemo()
        {
            switch (selectMemoIndex[0])
            {
                case 0:
                    {
                        var tb = memoTextList[selectMemoIndex[1]];
                        tb.Dispose();
                        memoTextList.RemoveAt(selectMemoIndex[1]);
                        memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
                        break;
                    }
                default:
                    {
                        var label = memoFlagList[selectMemoIndex[0] - 1][selectMemoIndex[1]];
                        label.Dispose();
                        memoFlagList[selectMemoIndex[0] - 1].RemoveAt(selectMemoIndex[1]);
                        memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
                        break;
                    }
            }
        }
        /// <summary>
        /// Stops first, so one Start gives one repositioning of all notes and flags.
        /// </summary>
        private void memoTimer_Tick(object sender, EventArgs e)
        {
            memoTimer.Stop();
            ReChartNote();
            ReChartFlag();
        }
        /// <summary>
        /// Moves each text note to the pixel of its stored position under the current axes and
        /// hides the ones outside the visible range.
        /// </summary>
        private void ReChartNote()
        {
            int index = 0;
            int count = memoAxisList[index].Count;
            for (int i = 0; i < count; i++)
            {
                double x = memoAxisList[index][i][0];
                double y = memoAxisList[index][i][1];
                if (IsPointInChart(x, y))
                {
                    memoTextList[i].Location = new Point(chart.Axis.Bottom.CalcXPosValue(x), chart.Axis.Left.CalcYPosValue(y));
                    memoTextList[i].Visible = true;
                }
                else
                    memoTextList[i].Visible = false;
            }
        }
        /// <summary>
        /// Same for the three flag lists; flag list i pairs with position list i + 1.
        /// </summary>
        private void ReChartFlag()
        {
            int index = 0;
            for (int i = 0; i < 3; i++)
            {
                index = i + 1;
                int count = memoAxisList[index].Count;
                for (int j = 0; j < count; j++)
                {
                    double x = memoAxisList[index][j][0];
                    double y = memoAxisList[index][j][1];
                    if (IsPointInChart(x, y))
                    {
                        memoFlagList[i][j].Location = new Point(chart.Axis.Bottom.CalcXPosValue(x), chart.Axis.Left.CalcYPosValue(y));
                        memoFlagList[i][j].Visible = true;
                    }
                    else
                        memoFlagList[i][j].Visible = false;
                }
            }
        }
        /// <summary>
        /// Places a note of the current kind at point index of the curve last shown in the data
        /// panel, then ends the tool.
        /// </summary>
        public void DrawMemo(int index)
        {
            double[] wave = seriesInfoList[datalistIndex].GetWavelength();
            double[] count = seriesInfoList[datalistIndex].GetCounts();
            int x= chart.Axis.Bottom.CalcXPosValue(wave[index]);
            int y= chart.Axis.Left.CalcYPosValue(count[index]);
            AddMemo(x, y);
            CheckZoomStateClear();
        }
        /// <summary>
        /// Draws a vertical line at point index of that curve and writes the point's shift and
        /// count to the memo.
        /// </summary>
        public void DrawLine(int index)
        {
            double[] wave = seriesInfoList[datalistIndex].GetWavelength();
            double[] count = seriesInfoList[datalistIndex].GetCounts();
            int x = chart.Axis.Bottom.CalcXPosValue(wave[index]);
            int y = chart.Axis.Left.CalcYPosValue(count[index]);
            zoom.DrawV_Line(wave[index]);
            memo.Text = "The point on the curves: (" + wave[index].ToString("0.00") + ", " + count[index].ToString("0.00") + ")@{" + seriesInfoList[datalistIndex].GetSeriesName() + "}";
        }
        /// <summary>
        /// Number of curves in the view, or 0 before the info list exists.
        /// </summary>
        public int GetSeriesNumber()
        {
            if (seriesInfoList == null)
            {
                return 0;
            }
            else
            {
                return seriesInfoList.Count;
            }
        }
    }
}
