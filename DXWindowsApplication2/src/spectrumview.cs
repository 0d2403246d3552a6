/*
 * Shows the curves of one measurement pattern. Each working spectrometer has one live curve, and
 * saved, opened and reference curves sit beside them. These are kept in step across the chart, a
 * series table bound to the main form's grid, and a list of series infos whose positions match the
 * table rows. Live data comes in through ChartRefresh, and grid edits come back through
 * SeriesViewCellValueChanged, which records background and light-source roles per spectrometer as
 * row positions and pushes them to the main form's control object. Deleting a series moves every
 * stored row position and chart index above it down by one, so those lists must change together.
 * The mouse handlers run the tool chosen by SetZoomState, and notes and flags keep axis
 * coordinates so memoTimer can reposition them after the axes change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using SolbeRa.MorphoControl;
using DevExpress.XtraEditors;
using MathAlgorithm;
using SolbeRa.Arithmetic;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;

namespace DXWindowsApplication2
{
    /// <summary>
    /// 光谱视图用户控件类
    /// </summary>
    partial class SpectrumView : XtraUserControl
    {
        /// <summary>
        /// Pen width given to live and snapshot series when they are created; the Width cell can
        /// change it per series afterwards.
        /// </summary>
        private const int Default_Line_Width = 1;

        #region 私有字段
        private FindPeaks findPeaks;
        /// <summary>
        /// Axis ranges, axis mode and axis labels of chart go through this object; it is built on
        /// chart in InitData, so InitializeComponent must have run first.
        /// </summary>
        private AxisControl axisControl;
        /// <summary>
        /// Draws the tool overlays (rectangles, helper lines, arrows) on chart; the overlay is
        /// cleared when a tool ends.
        /// </summary>
        private Zoom zoom;
        private DataTable seriesTable;//光谱系列表
        private DataTable dataListTable;//数据列表

        /// <summary>
        /// Owner form: this view reads its toggles and text fields, binds its grids and drives its
        /// spectrometer control object.
        /// </summary>
        private Form1 mainForm;

        /// <summary>
        /// Spectrometer indices of the working spectrometers. InitData first fills it with every
        /// index of the pattern, then SetSpectrometerList replaces it with the chosen ones.
        /// </summary>
        private IList<int> spectrometersList;//光谱仪器列表
        /// <summary>
        /// Chart series index of each spectrometer's live curve, indexed by spectrometer index;
        /// DeleteSeries lowers entries above a removed chart index.
        /// </summary>
        private IList<int> seriesList;//光谱系列的ID列表
        /// <summary>
        /// One info per series table row, in the same order, so a row position indexes both.
        /// </summary>
        private IList<ISeriesInfo> seriesInfoList;//系列信息列表

        /// <summary>
        /// Equals the count of spectrometersList, and sets the length of wavelenList, sList and
        /// every role list.
        /// </summary>
        private int countOfWorkedSpectrometers;//当前工作的光谱仪器数量
        /// <summary>
        /// Wavelength array of each spectrometer of the pattern, indexed by spectrometer index like
        /// seriesList.
        /// </summary>
        private IList<double[]> wavelengthList;//波长范围
        /// <summary>
        /// Copies made by SetSpectrometerList, one per working spectrometer in spectrometersList
        /// order.
        /// </summary>
        private IList <double[]> wavelenList;//当前工作的光谱仪器的波长范围
        /// <summary>
        /// Chart index of each working spectrometer's live curve, in spectrometersList order;
        /// ChartRefresh and GetCounts go through it, and IsCanDelete refuses these indices.
        /// </summary>
        private IList <int> sList;
        /// <summary>
        /// Name of each working spectrometer's live series, passed to the sequence window.
        /// </summary>
        private IList<string> activeSeriesName;
        /// <summary>
        /// Series table row of each spectrometer's live series, read with a spectrometer index;
        /// DeleteSeries lowers rows above a removed one.
        /// </summary>
        private IList<int> activeSeriesIndexList;

        private int measurementPatternIndex;//当前测量模式索引
        /// <summary>
        /// Set by SetSmartDetect and cleared by ChartRefresh as soon as one incoming value reaches
        /// threshold.
        /// </summary>
        private Boolean smartDetect;
        /// <summary>
        /// Current mouse tool; CheckZoomStateClear sets it back to unzoom when a tool ends.
        /// </summary>
        private ZoomState zoomState = ZoomState.unzoom;
        /// <summary>
        /// Picks which curves GetLinePointMemo reads values from.
        /// </summary>
        private SeriesState seriesState = SeriesState.allSeires;

        /// <summary>
        /// True between a press and a release on chart; chart_OnMouseMove ignores moves while it is
        /// false.
        /// </summary>
        private Boolean zoomMouseDown;
        /// <summary>
        /// Level that incoming values are compared with for smart detect: 70000 at start, then the
        /// Y value where a threshold drag ends.
        /// </summary>
        private double threshold;
        /// <summary>
        /// Baseline handed to the peak finder; 0 at start, set by the baseline tool.
        /// </summary>
        private double peakBaseline;
        /// <summary>
        /// Press position in axis units. The line-point tool also moves it with the pointer, and
        /// CheckZoomStateClear sets it to -1000.
        /// </summary>
        private double zoomMouseX;
        private double zoomMouseY;
        
        /// <summary>
        /// Series table row of each working spectrometer's AllBK reference, or -1 for none; the
        /// next three lists do the same for LightBK, SampleBK and LightSource.
        /// </summary>
        private IList<int> allBKIndexList;
        private IList<int> lightBKIndexList;
        private IList<int> sampleBKIndexList;
        private IList<int> lsIndexList;

        /// <summary>
        /// Scratch spectrometer index, read from the row being handled by DeleteSeries or
        /// SeriesViewCellValueChanged.
        /// </summary>
        private int spectrometerIndex;
        /// <summary>
        /// Counter behind GetColor; each created series advances it.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Drives the detect progress bar during measuring; SetTimerInterval sets its tick and
        /// SetTimerEnable starts or stops it.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// One-shot timer that repositions notes and flags after the axes change.
        /// </summary>
        private Timer memoTimer;
        /// <summary>
        /// Ticks per progress cycle, 10 or 2 as chosen by SetTimerInterval.
        /// </summary>
        private int average;
        /// <summary>
        /// Tick count within the current cycle, wrapped to 0 when it reaches average.
        /// </summary>
        public int averageIndex;

        /// <summary>
        /// Chart indices of series loaded from a file; ClearOpenSeries deletes them and
        /// DeleteSeries keeps the indices in step.
        /// </summary>
        public IList<int> openSeriesList;
        /// <summary>
        /// Pool of three-digit names that GetSeriesName takes from its front.
        /// </summary>
        private IList<string> seriesNameDefaultList;
        private Boolean continueDetect;//前面的测量是否终止
        private SequenceView sequenceForm;
        public int timeViewMeasurementPatternIndex;//时序视图所使用的测量模式信息，如果没有则为-1

        private Irradiance irradiance;


        private string spectrumViewName;

        /// <summary>
        /// Cycles a flag image number through 1, 2 and 3.
        /// </summary>
        private class ImageIndex//记录flag图片的标识   
        {
            private int index = 0;
            public int getImageIndex()
            {
                // index starts at 0, so calls return 1, 2, 3, 1, 2, 3 and so on; AddMemo subtracts
                // one to get an image list position.
                if (index < 3)
                    index++;
                else
                    index = 1;
                return index;
            }
        }

        private int openIndex;

        //memo
        private int memoIndex;//0-3表示使用那种类型
        /// <summary>
        /// List number (0 for notes, 1 to 3 for flag kinds) and position of the note or flag last
        /// hovered or right-clicked; DeleteMemo removes that one.
        /// </summary>
        private int[] selectMemoIndex;
        private ImageIndex imageIndex = new ImageIndex();
        /// <summary>
        /// Next id for a note or flag. It is stored as the control's Name and as element 2 of its
        /// coordinates, then incremented, so ids are not reused.
        /// </summary>
        private int flagIndex = 0;
        /// <summary>
        /// Note text boxes, position for position with memoAxisList[0].
        /// </summary>
        private IList<TextBox> memoTextList;
        /// <summary>
        /// Flag labels per flag kind; list k-1 matches memoAxisList[k] position for position.
        /// </summary>
        private IList<IList<Label>> memoFlagList;
        /// <summary>
        /// Per memo kind, entries of {x in axis units, y in axis units, id}: list 0 holds notes,
        /// lists 1 to 3 flags.
        /// </summary>
        private IList<IList<double[]>> memoAxisList;
        /// <summary>
        /// Shared by every note and flag: set on mouse down over one and cleared on mouse up, so
        /// that moves in between drag it.
        /// </summary>
        private Boolean memoMoveState = false;
        /// <summary>
        /// Series row last shown in the data list; DrawMemo and DrawLine read their points from it.
        /// </summary>
        private int datalistIndex;

        #endregion
        #region DataTable

        /// <summary>
        /// 光谱系列表
        /// </summary>
        public DataTable SeriesTable
        {
            get { return seriesTable; }
            set { seriesTable = value; }
        }
        /// <summary>
        /// 数据列表
        /// </summary>
        public DataTable DataListTable
        {
            get { return dataListTable; }
            set { dataListTable = value; }
        }
        #endregion


        #region 公有
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SpectrumView(Form1 f, int meaIndex)
        {
            // The controls, chart among them, must exist before InitData builds AxisControl and
            // Zoom on chart.
            InitializeComponent();
            InitData(f, meaIndex);

            // 进度条控件初始化
            detectProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            // Both progress bars drop the default skin so that the flat lemon-to-orange gradient
            // set here is drawn.
            detectProgress.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            detectProgress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detectProgress.Properties.StartColor = Color.LemonChiffon;
            detectProgress.Properties.EndColor = Color.Orange;

            progress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            progress.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            progress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            progress.Properties.StartColor = Color.LemonChiffon;
            progress.Properties.EndColor = Color.Orange;

            // Brush, pen and font get one color value; TextOut draws its peak arrows and labels
            // with them.
            chart.Canvas.Brush.Color = 0xFF;
            chart.Canvas.Pen.Color = 0xFF;
            chart.Canvas.Font.Color = 0xFF;
            chart.Canvas.Font.Bold = true;
            chart.Canvas.Font.Size = 10;

            // Right-click on chart opens the main form's chart menu; mainForm is only set inside
            // InitData, so this line has to follow it.
            chart.ContextMenuStrip = mainForm.chartControl;
        }

        #endregion

        #region 初始化
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData(Form1 f, int meaIndex)
        {
            // Note and flag stores: three label lists (one per flag kind) and four coordinate
            // lists (notes plus the three flag kinds), filled by AddMemo.
            memoTextList = new List<TextBox>();
            memoFlagList = new List<IList<Label>>();
            for (int i = 0; i < 3; i++) 
                memoFlagList.Add(new List<Label>());
            memoAxisList = new List<IList<double[]>>();
            for (int i = 0; i < 4; i++)
                memoAxisList.Add(new List<double[]>());

            measurementPatternIndex = meaIndex;
            findPeaks = new FindPeaks();
            axisControl = new AxisControl(chart);
            zoom = new Zoom(chart);
            irradiance = new Irradiance();
            mainForm = f;

            wavelengthList = new List<double[]>();
            wavelenList = new List<double[]>();
            spectrometersList = new List<int>();
            seriesList = new List<int>();
            
            activeSeriesName = new List<string>();
            sList = new List<int>();

            allBKIndexList = new List<int>();
            lightBKIndexList = new List<int>();
            sampleBKIndexList = new List<int>();
            lsIndexList = new List<int>();

            openSeriesList = new List<int>();


            activeSeriesIndexList = new List<int>();

            // At first every spectrometer of the pattern works; this full list also fixes the
            // positions of seriesList and wavelengthList.
            IList<int> spectrometersListt = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);//获取光谱仪索引列表
            for (int i = 0; i < spectrometersListt.Count; i++)
            {
                spectrometersList.Add(spectrometersListt[i]);
                // Chart indices 0 to 2 belong to other series (1 is the threshold line, 2 the
                // baseline), so spectrometer s draws on chart series s + 3: spectrometers 0 and 1
                // use series 3 and 4.
                seriesList.Add(spectrometersList[i] + 3);
                sList.Add(seriesList[i]);

                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, spectrometersList[i]));//波长范围
            }
            countOfWorkedSpectrometers = spectrometersList.Count;

            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                // Every role starts as -1 (no reference) for each working spectrometer.
                allBKIndexList.Add(-1);
                lightBKIndexList.Add(-1);
                sampleBKIndexList.Add(-1);
                lsIndexList.Add(-1);
            }

            colorIndex = 0;
            seriesInfoList = new List<ISeriesInfo>();
            // Tables come first because InitSeriesInfoList adds rows to seriesTable and fills
            // activeSeriesIndexList, which SetSpectrometerList then reads for the live series
            // names.
            InitTables();//初始化数据列表和光谱系列列表
            InitSeriesInfoList();//初始化序列信息列表

            zoomMouseDown = false;                                                                                                         
            // Default smart-detect level until the threshold tool sets another.
            threshold = 70000;
            peakBaseline = 0;
            SetSpectrometerList(spectrometersListt);//将光谱模式信息保存下来

            // The timer starts disabled and is started by SetTimerEnable; memoTimer is started by
            // range changes and stops itself on its first tick.
            timer = new Timer();
            timer.Enabled = false;
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
            memoTimer = new Timer();
            memoTimer.Enabled = false;
            memoTimer.Interval = 1;
            memoTimer.Tick += new EventHandler(memoTimer_Tick);
            average = 10;
            averageIndex = 0;

            InitSeriesNameList();

            timeViewMeasurementPatternIndex = -1;
            openIndex = 0;

            // 100 gives average 2 and a 50 ms tick, the smallest tick SetTimerEnable accepts in ms
            // units.
            SetTimerInterval(100);
        }

        public void SetContinueDetect(bool b)//时序检测时设置前面测量是否终止  
        {
            continueDetect = b;
        }

        public bool GetContinueDetect()
        {
            return continueDetect;
        }
        #endregion

        /// <summary>
        /// 时序检测时设置时序检测界面
        /// </summary>
        /// <param name="index">模式索引</param>
        /// <param name="s">时序检测界面</param>
        public void SetSequenceView(int index, SequenceView s)
        {
            // Links a sequence window and pushes this view's pattern index, name, working
            // spectrometers and mode to it; later changes to these are forwarded while
            // sequenceForm is set.
            timeViewMeasurementPatternIndex = index;
            sequenceForm = s;//时序检测窗口
            sequenceForm.SetSpectrumViewIndex(measurementPatternIndex);
            sequenceForm.SetSpectrumViewName(spectrumViewName);
            sequenceForm.SetSpectrometerList(spectrometersList, wavelenList, activeSeriesName);
            sequenceForm.SetMode(GetMode());
        }


        
        public string GetSpectrumViewName()
        {
            return spectrumViewName;
        }

        public void SetMeasurementPatternIndex(int index)
        {
            measurementPatternIndex = index;
            // Forwarded only while a sequence window is linked.
            if (sequenceForm != null)
                sequenceForm.SetSpectrumViewIndex(measurementPatternIndex);
        }
        public void SetSpectrumViewName(string s)
        {
            spectrumViewName = s;
            if (sequenceForm != null)
                sequenceForm.SetSpectrumViewName(s);
        }

        /// <summary>
        /// 去掉时序，界面
        /// </summary>
        public void ClearSequenceView()
        {
            // Needs a linked sequence window: it is emptied, set back to the Origin mode and
            // unlinked, and the pattern index returns to -1.
            sequenceForm.ClearSpectrumInfo();
            sequenceForm.SetMode(DetectMode.Origin);
            sequenceForm = null;
            timeViewMeasurementPatternIndex = -1;
        }

        /// <summary>
        /// 当光谱系列被删除的时候调用 用于刷新状态列表
        /// </summary>
        private void RefreshSeriesStateList()
        {//首先清空再重头开始
            // Rebuilt from scratch after series are removed: every role starts at -1 and is then
            // taken again from the states stored in the series infos.
            allBKIndexList.Clear();
            lightBKIndexList.Clear();
            sampleBKIndexList.Clear();
            lsIndexList.Clear();

            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                allBKIndexList.Add(-1);
                lightBKIndexList.Add(-1);
                sampleBKIndexList.Add(-1);
                lsIndexList.Add(-1);
            }
            // Serial number of each working spectrometer, in spectrometersList order; a role is
            // stored at the position of the matching serial.
            IList<String> serialList = new List<string>();
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                serialList.Add(mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, spectrometersList[i]));
            int seriesListCount = seriesInfoList.Count; 

            // Rows are scanned in order, so when two rows of one spectrometer carry the same state
            // the later row wins; rows whose serial matches no working spectrometer get no role.
            for (int i = 0; i < seriesListCount; i++)
            {
                String serialNumber = seriesInfoList[i].GetSpectrometerSeiralNumber();

                switch (seriesInfoList[i].GetSeriesState())
                {
                    case "AllBK":
                        if (serialList.Contains(serialNumber))
                            allBKIndexList[serialList.IndexOf(serialNumber)] = i;
                        break;
                    case "SampleBK":
                        if (serialList.Contains(serialNumber))
                            sampleBKIndexList[serialList.IndexOf(serialNumber)] = i;
                        break;
                    case "LightBK":
                        if (serialList.Contains(serialNumber))
                            lightBKIndexList[serialList.IndexOf(serialNumber)] = i;
                        break;
                    case "LightSource":
                        if (serialList.Contains(serialNumber))
                            lsIndexList[serialList.IndexOf(serialNumber)] = i;
                        break;
                    default:
                        break;
                }
            }

        }

        
        /// <summary>
        /// 该方法设置工作的光谱仪，与该光谱仪相配的数据列表也会随着改变
        /// </summary>
        /// <param name="sl">工作的光谱仪器索引表，新的listview中的光谱序列</param>
        public void SetSpectrometerList(IList<int> sl)
        {
            // Rebuilds every per-working-spectrometer list from sl, a list of spectrometer
            // indices; seriesList, wavelengthList and activeSeriesIndexList are read by
            // spectrometer index and stay as they are.
            spectrometersList.Clear();
            sList.Clear();
            wavelenList.Clear();
            activeSeriesName.Clear();
            
            countOfWorkedSpectrometers = sl.Count;
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                spectrometersList.Add(sl[i]);
                sList.Add(seriesList[spectrometersList[i]]);
                int length = wavelengthList[spectrometersList[i]].Length;
                // wavelenList holds copies, not the arrays of wavelengthList.
                double[] wl = new Double[length];
                for (int j = 0; j < length; j++)
                    wl[j] = wavelengthList[spectrometersList[i]][j];
                wavelenList.Add(wl);
                // Name taken from the live series row of that spectrometer.
                activeSeriesName.Add(seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].GetSeriesName());
            }

            // The default X range spans the working spectrometers; with none it falls back to 200
            // to 1300.
            if (countOfWorkedSpectrometers > 0)
                SetXDefaultRange();
            else
            {
                axisControl.XDefaultRange[0] = 200;
                axisControl.XDefaultRange[1] = 1300;
                axisControl.SetXDefaultRange();
            }

            if (sequenceForm != null)
            {
                //时序光谱仪数量发生变化，刷新光谱仪界面
                sequenceForm.SetSpectrometerList(spectrometersList, wavelenList, activeSeriesName);
            }
        }
        
        /// <summary>
        /// 返回工作的光谱仪列表
        /// </summary>
        public IList<int> GetSpectrometerList()
        {
            // Returns the list itself, not a copy, so callers see later changes.
            return spectrometersList;
        }

        public IList<double[]> GetWavelengthList()
        {
            return wavelenList;
        }

        public IList<string> GetActiveSeriesNameList()
        {
            return activeSeriesName;
        }

        /// <summary>
        /// 获取一个光谱仪原始探测数组
        /// </summary>
        public void GetRealSpectrum(int index, ref double[] counts)
        {
            // In the Normal mode counts is left as given; in any other mode it is overwritten with
            // the raw counts of spectrometer index.
            switch (axisControl.GetMode())
            {
                case "Normal":
                    return;
            }
            // The caller's array length decides how many values are copied, so the raw array must
            // be at least that long.
            int length = counts.Length;
            double[] count = mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, index);//实际的count
            for (int i = 0; i < length; i++)
                counts[i] = count[i];
        }

        private void SetDetectProgressValue(int i) {
            detectProgress.EditValue = i;
        }

        public void SetProgressValue(int i)
        {
            progress.EditValue = i;
        }

        public void SetTimerEnable(Boolean b)
        {
            // The timer runs only when its tick is long enough for the unit in use: at least 50 in
            // ms, at least 50000 in us. Any other request, or a shorter tick, stops it, fills the
            // detect bar to 100 and resets the chart border color. Other unit texts leave the
            // timer untouched.
            if (mainForm.unitIntTime.Text == "ms")
            {
                if (b == true&& timer.Interval>=50)
                {
                    averageIndex = 0;
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                    SetDetectProgressValue(100);
                    chart.Panel.Border.Color = 0x5F5F5F;
                }
            }
            else if (mainForm.unitIntTime.Text == "us")
            {
                if (b == true&&timer.Interval >=50000)
                {
                    averageIndex = 0;
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                    SetDetectProgressValue(100);
                    chart.Panel.Border.Color = 0x5F5F5F;
                }
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            averageIndex++;//不能设置成光谱仪插入次数，因为每个光谱仪独立累加
            // Wraps to 0 on the average-th tick, so the bar only reaches (average-1)*100/average.
            if (averageIndex == average)
            {
                averageIndex = 0;
            }
            // With average 10 the bar shows 10, 20, ... 90, then 0; with average 2 it alternates
            // 50 and 0.
            SetDetectProgressValue(averageIndex * 100 / average);
        }

        public void SetTimerInterval(int time)
        {
            // time is the measuring interval. From 500 up there are ten ticks per cycle (1000
            // gives 100 per tick); from 100 to 499 there are two (300 gives 150). Below 100 the
            // tick is set to 49, which SetTimerEnable refuses in ms units, and the timer is
            // stopped.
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



        private void InitTables()
        {
            // Columns are read by name throughout this class: ID holds the chart series index,
            // SpectrometerIndex the spectrometer index that the role lists use.
            seriesTable = new DataTable("SeriesTable");
            seriesTable.Columns.Add("ID", typeof(String));
            seriesTable.Columns.Add("Name", typeof(String));
            seriesTable.Columns.Add("Width", typeof(String));
            seriesTable.Columns.Add("State", typeof(object));
            seriesTable.Columns.Add("Visible", typeof(object));
            seriesTable.Columns.Add("Color", typeof(object));
            seriesTable.Columns.Add("SpectrometerSN", typeof(String));
            seriesTable.Columns.Add("SpectrometerIndex", typeof(String));
            // ID is the key, so no two rows can share a chart index; DeleteSeries renumbers IDs
            // downwards after a removal.
            seriesTable.PrimaryKey = new DataColumn[] { 
                seriesTable.Columns["ID"] };
            //Assign table to the grid
            mainForm.SeriesSet.DataSource = this.seriesTable;

            // One row per point of the series shown; RefreshDataList fills it, SaveSeries and
            // CopyToClipboard read it.
            dataListTable = new DataTable("DataListTable");
            dataListTable.Columns.Add("No", typeof(String));
            dataListTable.Columns.Add("Wavelength", typeof(String));
            dataListTable.Columns.Add("Value", typeof(String));
            dataListTable.PrimaryKey = new DataColumn[] { 
                dataListTable.Columns["No"] };
            //Assign table to the grid
            mainForm.DataListSet.DataSource = this.dataListTable;
        }

        private void InitSeriesNameList()
        {
            // Names "000" to "999" in order.
            seriesNameDefaultList = new List<string>();
            int i = 1000;
            for (int j = 0; j < i; j++)
            {
                seriesNameDefaultList.Add(GetString(j));
            }
        }

        private string GetSeriesName()
        {
            // The front name is dropped and the next one returned, so the first call gives "001",
            // then "002", up to "997"; after that only "000" comes back.
            if (seriesNameDefaultList.Count > 2)
            {
                seriesNameDefaultList.RemoveAt(0);
                return seriesNameDefaultList[0];
            }
            else
                return "000";
        }

        private string GetString(int index)
        {
            string s = index.ToString();
            // Left-pads with zeros to three digits: 7 gives "007", 42 gives "042"; longer numbers
            // stay as they are.
            for (int i = s.Length; i < 3; i++ )
                s = "0" + s;
            return s;
        }



        private uint GetColor()
        {
            // Six colors in turn by colorIndex modulo 6, so the seventh call repeats the first.
            // Values are packed with red in the low byte, the way the Color cell handler packs
            // them.
            uint c = 0;
                switch (colorIndex % 6)
                {
                    case 0:
                        c= 0x1E92CE;
                        break;
                    case 1:
                        c = 0x09A866;
                        break;
                    case 2:
                        c = 0x1B4CC8;
                        break;
                    case 3:
                        c = 0xC8AD3A;
                        break;
                    case 4:
                        c = 0x46C777;
                        break;
                    case 5:
                        c = 0x173A98;
                        break;
                    default:
                        break;
                }
                colorIndex++;
            return c;
        }

        /// <summary>
        /// 初始化序列信息列表
        /// One live series per spectrometer in spectrometersList, named by its serial number, with
        /// its wavelengths and zero counts that ChartRefresh overwrites. Its chart index is the one
        /// seriesList holds for it, and its row goes into activeSeriesIndexList.
        /// </summary>
        private void InitSeriesInfoList()
        {
            for (int i = 0; i < spectrometersList.Count; i++)
            {
                int s = spectrometersList[i];
                double[] wl = wavelengthList[s];
                activeSeriesIndexList.Add(ViewSeries.Add(chart, seriesTable, seriesInfoList, ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, wl,
                    new double[wl.Length], mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, s), GetColor(), Default_Line_Width, axisControl.GetMode()), s));
            }
        }

        /// <summary>
        /// 刷新光谱仪
        /// Follows MorphoControl after it enumerated the spectrometers again: the live series of the
        /// old ones go and one is added for each spectrometer of the pattern now. Other series stay,
        /// and their background and light-source roles are matched to the spectrometers again by
        /// serial number.
        /// </summary>
        public void RefreshSpectrometers()
        {
            // Deleted from the highest chart index down, so that the lower ones stay valid. An
            // empty sList lets DeleteSeries take live series.
            List<int> live = new List<int>(seriesList);
            live.Sort();
            sList.Clear();
            for (int i = live.Count - 1; i >= 0; i--)
                DeleteSeries(live[i]);

            IList<int> sl = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            spectrometersList.Clear();
            seriesList.Clear();
            wavelengthList.Clear();
            activeSeriesIndexList.Clear();
            for (int i = 0; i < sl.Count; i++)
            {
                spectrometersList.Add(sl[i]);
                // New live indices continue after the series left in chart: with 5 series left and
                // two spectrometers they are 5 and 6.
                seriesList.Add(chart.SeriesCount + i);
                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, sl[i]));
            }
            countOfWorkedSpectrometers = sl.Count;
            // Order matters: InitSeriesInfoList fills activeSeriesIndexList,
            // RefreshSeriesStateList sizes the role lists by the new count, and
            // SetSpectrometerList reads both.
            InitSeriesInfoList();
            RefreshSeriesStateList();
            SetSpectrometerList(sl);
        }

        /// <summary>
        /// 添加光谱系列
        /// Adds a copy of each working spectrometer's current curve as a new series.
        /// </summary>
        public void AddSeries()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                AddSnapshot(i, false);
        }

        /// <summary>
        /// Adds the current curve of working spectrometer i as a series, with its raw counts so that
        /// ResetSeriesInfo can recompute it in another pattern, and returns its row. With origin the
        /// curve is the raw counts themselves, which is what backgrounds and light sources hold.
        /// </summary>
        private int AddSnapshot(int i, Boolean origin)
        {
            int s = spectrometersList[i];
            double[] raw = mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, s);
            ISeriesInfo info = ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, wavelenList[i], origin ? raw : GetCounts(i),
                GetSeriesName(), GetColor(), Default_Line_Width, origin ? "Normal" : axisControl.GetMode());
            info.SetOriginValues(raw);
            return ViewSeries.Add(chart, seriesTable, seriesInfoList, info, s);
        }

        /// <summary>
        /// Stores each working spectrometer's current raw curve as a new series in the role state
        /// (AllBK, LightBK, SampleBK or LightSource), as choosing it in the State column does.
        /// </summary>
        private void SetReference(string state)
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int row = AddSnapshot(i, true);
                // State is written into the row before the handler runs, because
                // SeriesViewCellValueChanged reads the new state from the row, not from an
                // argument.
                seriesTable.Rows[row]["State"] = state;
                // The handler finds rows by chart index, so the info's series index is passed, not
                // row.
                SeriesViewCellValueChanged("State", seriesInfoList[row].GetSeriesIndex());
            }
        }

        /// <summary>
        /// 设置全背景（光源背景和样品背景）
        /// </summary>
        public void SetBK()
        {
            SetReference("AllBK");
        }

        /// <summary>
        /// 设置光源背景
        /// </summary>
        public void SetLBK()
        {
            SetReference("LightBK");
        }

        /// <summary>
        /// 设置样品背景
        /// </summary>
        public void SetSBK()
        {
            SetReference("SampleBK");
        }

        /// <summary>
        /// 设置光源
        /// </summary>
        public void SetLS()
        {
            SetReference("LightSource");
        }

        /// <summary>
        /// 显示打开的光谱系列
        /// Adds the series read from a file. Each row belongs to the working spectrometer with the
        /// same serial number, or to the first one. Their infos get spectrometer index -1: no raw
        /// counts come with them, so a change of pattern leaves their curves as saved.
        /// ClearOpenSeries removes them again.
        /// </summary>
        public void SetOpenSeriesInfoList(IList<ISeriesInfo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Spectrometer matched by serial number among the working spectrometers.
                int s = ViewSeries.FindSpectrometer(mainForm.MorphoControl, measurementPatternIndex, spectrometersList, list[i].GetSpectrometerSeiralNumber());
                list[i].SetSpectrometerIndex(-1);
                // openSeriesList keeps chart indices, the values DeleteSeries takes.
                openSeriesList.Add(seriesInfoList[ViewSeries.Add(chart, seriesTable, seriesInfoList, list[i], s)].GetSeriesIndex());
            }
        }

        public void RefreshActiveSeriesInfo()//刷新工作序列的结果,工作序列的结果，作为实际探测值
        {
            // Copies each live curve's current chart values, and the control's raw counts, into
            // its info, so features that read infos (data list, peaks, line point, cut-off) use
            // the latest measurement.
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int length = wavelenList[i].Length;
                double[] c = new double[length];
                for (int j = 0; j < length; j++)
                    c[j] = chart.Series(sList[i]).YValues[j];
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetYValues(c);
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetOriginValues(mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, spectrometersList[i]));
            }
            
        }


        /// <summary>
        /// Row of the series selected in the main form's grid, or -1. Only as many rows as
        /// seriesInfoList holds are scanned, which equals the table row count while both are kept
        /// in step.
        /// </summary>
        private int GetSelectSeriesRowIndex()
        {
            int index = -1;
            String id = mainForm.GetSelectSeriesID();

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

        /// <summary>
        /// Same search for a given ID string; IDs are chart indices, so callers pass index + "".
        /// </summary>
        private int GetSelectSeriesRowIndex(String id)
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





        #region Change Active series


        public void ChangeActiveSeriesActive(int index, Boolean active)
        {
            // index is a spectrometer index: it picks both the live row and the live chart series.
            DataRow dr = seriesTable.Rows[activeSeriesIndexList[index]];
            dr["Visible"] = active;
            chart.Series(seriesList[index]).Active = active;
        }

        public void ChangeThresholdSeriesActive(Boolean active)
        {
            // Turning the threshold line off keeps it shown if the main form's smart-threshold
            // display toggle is on.
            if(active)
                 chart.Series(1).Active = active;
            else chart.Series(1).Active = (Boolean)mainForm.smartThreshDisplay.EditValue;
        }

        public void ChangeBaselineSeriesActive(Boolean active)
        {
            chart.Series(2).Active = active;
        }
        #endregion

        #region Change Select series

        public void ChangeSeriesActive(String id)
        {
            // Flips Visible in the row and the shown state on the chart together.
            int index = GetSelectSeriesRowIndex(id);
            DataRow dr = seriesTable.Rows[index];
            // ID is also the chart index.
            int i = Convert.ToInt32(dr["ID"]);
            if ((Boolean)dr["Visible"])
            {
                dr["Visible"] = false;
                chart.Series(i).Active = false;
            }
            else
            {
                dr["Visible"] = true;
                chart.Series(i).Active = true;
            }
        }

        public void ChangeSeriesActive(Boolean active)
        {
            // The selected ID is taken as a chart index; -1 means nothing is selected.
            int index = Convert.ToInt32(mainForm.GetSelectSeriesID());
            if (index != -1)
                chart.Series(index).Active = active;
        }

        public void ChangeSeriesActive(int index, Boolean active)
        {
            if (index > -1)
                chart.Series(index).Active = active;
        }

        public void EndFlashSeries(int index)
        {
            // Puts the series back to what its Visible cell says, after ChangeSeriesActive or
            // ChangeAllSeriesAcitve changed only the chart.
            int dataRowIndex = GetSelectSeriesRowIndex(index + "");
            if (dataRowIndex > -1)
            {
                DataRow dr = seriesTable.Rows[dataRowIndex];
                chart.Series(index).Active = (Boolean)dr["Visible"];
            }
        }

        public void ChangeAllSeriesAcitve(Boolean active)
        {
            // Only the chart changes; Visible cells keep their values, so EndFlashSeries can
            // restore each series later.
            int rowCount = seriesTable.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                int index = Convert.ToInt32(dr["ID"]);
                chart.Series(index).Active = active;
            }
        }

        public Boolean GetSelectedSeriesActive()
        {
            int index = Convert.ToInt32(mainForm.GetSelectSeriesID());
            return chart.Series(index).Active;
        }
        #endregion

        #region Delete series

        private Boolean IsCanDelete(int index)//判断是否可以删除
        {
            Boolean b = true;
            // Live curves of working spectrometers can't be deleted. Any other series goes through
            // IsNotSpecialSeries, which also hides role series that the current pattern treats as
            // special.
            if (sList.Contains(index))
                b = false;
            else
            {
                int rowIndex = GetSelectSeriesRowIndex(index+"");

                b = IsNotSpecialSeries(rowIndex);
            }
            return b;
        }

        /// <summary>
        /// 删除一个光谱系列
        /// </summary>
        /// <param name="index">光谱系列的索引值</param>
        /// <returns>是否删除成功</returns>
        public Boolean DeleteSeries(int index)
        {
            // index is a chart series index. The row with that ID goes with its info, and its
            // role, if any, is cleared in the control; then every stored row position and chart
            // index above the removed ones moves down by one. Returns false and removes nothing
            // when IsCanDelete refuses.
            if (IsCanDelete(index))
            {
                int seriesTableRowsLength = seriesTable.Rows.Count;

                for (int j = 0; j < seriesTableRowsLength; j++)//删除该光谱系列的数据，并更新其它对应的索引
                {
                    DataRow dr = seriesTable.Rows[j];
                    if (Convert.ToInt32(dr["ID"]) == index)
                    {
                        // The role lists are read with this spectrometer index.
                        spectrometerIndex = Convert.ToInt32(dr["SpectrometerIndex"]);
                        int length = wavelengthList.Count;

                        // If this row is that spectrometer's reference, the control drops the
                        // reference before the row goes.
                        if (allBKIndexList[spectrometerIndex] == j)//如果该光谱系列是bk光谱系列
                        {
                            mainForm.MorphoControl.ClearBK(measurementPatternIndex, spectrometerIndex);
                            allBKIndexList[spectrometerIndex] = -1;
                        }
                        // Rows after j move up one place, so stored positions above j drop by one:
                        // removing row 2 turns a reference at row 4 into row 3.
                        for (int k = 0; k < length; k++)
                        {
                            if (allBKIndexList[k] > j)//其它bk光谱系列索引应减一
                                allBKIndexList[k] = allBKIndexList[k] - 1;
                        }

                        if (lightBKIndexList[spectrometerIndex] == j)//如果该光谱系列是lightBK光谱系列
                        {
                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                            lightBKIndexList[spectrometerIndex] = -1;
                        }
                        for (int k = 0; k < length; k++)
                        {
                            if (lightBKIndexList[k] > j)//其它lightBK光谱系列索引应减一
                                lightBKIndexList[k] = lightBKIndexList[k] - 1;
                        }

                        if (sampleBKIndexList[spectrometerIndex] == j)//如果该光谱系列是sampleBK光谱系列
                        {
                            mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                            sampleBKIndexList[spectrometerIndex] = -1;
                        }
                        for (int k = 0; k < length; k++)
                        {
                            if (sampleBKIndexList[k] > j)//其它sampleBK光谱系列索引应减一
                                sampleBKIndexList[k] = sampleBKIndexList[k] - 1;
                        }
                        if (lsIndexList[spectrometerIndex] == j)//如果该光谱系列是ls光谱系列
                        {
                            mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                            lsIndexList[spectrometerIndex] = -1;
                        }
                        for (int k = 0; k < length; k++)
                        {
                            if (lsIndexList[k] > j)//其它ls光谱系列索引应减一
                                lsIndexList[k] = lsIndexList[k] - 1;
                        }
                        // Live series rows shift the same way.
                        for (int k = 0; k < activeSeriesIndexList.Count; k++)
                        {
                            if (activeSeriesIndexList[k] > j)
                                activeSeriesIndexList[k] = activeSeriesIndexList[k] - 1;
                        }

                        // Table row and info are removed at the same position, keeping them
                        // aligned.
                        seriesTable.Rows.RemoveAt(j);
                        seriesInfoList.RemoveAt(j);
                        break;
                    }
                }

                // Chart series above index move down one, so the loops below renumber IDs, infos,
                // openSeriesList, seriesList and sList to match: removing series 5 turns ID 7 into
                // 6.
                chart.RemoveSeries(index);

                seriesTableRowsLength = seriesTable.Rows.Count;
                for (int j = 0; j < seriesTableRowsLength; j++)
                {
                    DataRow dr = seriesTable.Rows[j];
                    if (Convert.ToInt32(dr["ID"]) > index)
                    {
                        int k = Convert.ToInt32(dr["ID"]);
                        dr["ID"] = k - 1;
                        seriesInfoList[j].SetSeriesIndex(k - 1);
                    }
                }
                if (openSeriesList.Contains(index))
                    openSeriesList.Remove(index);

                for (int i = 0; i < openSeriesList.Count; i++)
                {
                    if (openSeriesList[i] > index)
                        openSeriesList[i] = openSeriesList[i] - 1;
                }

                for (int i = 0; i < seriesList.Count; i++)
                {
                    if (seriesList[i] > index)
                        seriesList[i] = seriesList[i] - 1;
                }

                for (int i = 0; i < sList.Count; i++)
                {
                    if (sList[i] > index)
                        sList[i] = sList[i] - 1;
                }

                return true;    
            }
            else    //不可以删除
                return false;
        }

        /// <summary>
        /// 删除一个光谱系列
        /// </summary>
        /// <param name="id">光谱系列ID</param>
        private void RemoveSeries(int id)
        {
            // Removes a chart series without touching table rows or role lists; only IDs, infos
            // and seriesList above id are lowered.
            chart.RemoveSeries(id);

            int seriesTableRowsLength = seriesTable.Rows.Count;
            for (int j = 0; j < seriesTableRowsLength; j++)
            {
                DataRow dr = seriesTable.Rows[j];
                int i = Convert.ToInt32(dr["ID"]);
                if (i > id)
                {
                        dr["ID"] = i - 1;
                        seriesInfoList[j].SetSeriesIndex(Convert.ToInt32(dr["ID"]));
                }
            }

            for (int i = 0; i < seriesList.Count; i++)
            {
                if (seriesList[i] > id)
                    seriesList[i] = seriesList[i] - 1;
            }

        }
        #endregion

        /// <summary>
        /// 返回系列信息列表
        /// </summary>
        /// <returns>系列信息列表</returns>
        public IList<ISeriesInfo> GetSeriesInfoList()
        {
            return seriesInfoList;
        }

        /// <summary>
        /// 清除所有光谱序列，保留背景序列
        /// </summary>
        public void ClearOpenSeries()
        {
            // Runs from the end because each deletion removes its own entry and lowers the later
            // ones; entries that DeleteSeries refuses stay in the list.
            for (int i = openSeriesList.Count - 1; i >= 0; i--)
            {
                DeleteSeries(openSeriesList[i]);
            }
        }

        /// <summary>
        /// 保存选中的光谱系列的光谱数据
        /// </summary>
        /// <param name="filename">路径</param>
        public void SaveSeries(String filename)
        {

            // One line per data-list row: wavelength, a tab, then value, as the two-decimal
            // strings RefreshDataList stored. An existing file is overwritten.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filename);
            int l = dataListTable.Rows.Count;
            for (int i = 0; i < l; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                sw.WriteLine(dr[1] + "\t" + dr[2]);
            }
            sw.Close();
        }

        /// <summary>
        /// 复制观察窗口的数据到剪贴板
        /// </summary>
        /// <param name="id">光谱系列ID</param>
        /// <param name="w">是否需要波长数据</param>
        /// <param name="v">是否需要强度数据</param>
        public void CopyToClipboard(int id, Boolean w, Boolean v)
        {
            // The data list's strings are parsed back to numbers, so copied values carry the
            // list's two-decimal rounding.
            int length = dataListTable.Rows.Count;
            double[] wl = new Double[length];
            double[] val = new Double[length];
            for (int i = 0; i < length; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                wl[i] = Convert.ToDouble(dr[1]);
                val[i] = Convert.ToDouble(dr[2]);
            }

            // With neither flag set nothing is copied.
            if (w && v)
            {
                Copy(wl,val);
            }
            else if (w)
            {
                Copy(wl);
            }
            else if (v)
            {
                Copy(val);
            }
        }

        private void Copy(double[] d)
        {
            int length = d.Length;
            // Values joined by CRLF in two-decimal form; the array needs at least one element.
            String s = d[0].ToString("0.00");
            for (int i = 1; i < length; i++)
                s = s + "\r\n" + d[i].ToString("0.00");
            Clipboard.SetText(s);
        }
        private void Copy(double[] w, double[] c)
        {
            int length = w.Length;
            // A tab separates wavelength and value: (400.1, 12) gives "400.10\t12.00".
            String s = w[0].ToString("0.00") +"\t" + c[0].ToString("0.00");
            for (int i = 1; i < length; i++)
                s = s + "\r\n" + w[i].ToString("0.00") + "\t" + c[i].ToString("0.00");
            Clipboard.SetText(s);
        }

        /// <summary>
        /// 重置光谱系列的计算值
        /// </summary>
        public void ResetSeriesInfo()
        {
            // Recomputes each plain series that has a spectrometer and raw counts for the current
            // pattern, using the integration time stored with it, and writes the result into both
            // the info and the chart.
            int length = seriesInfoList.Count;
            for (int i = 0; i < length; i++)
            {
                // Role series that the pattern treats as special are skipped, and
                // IsNotSpecialSeries hides them.
                if (IsNotSpecialSeries(i))
                {
                    int id = seriesInfoList[i].GetSpectrometerIndex();
                    if (id > -1)
                    {
                        if (seriesInfoList[i].GetOriginCounts() != null)
                        {
                            double[] d = mainForm.MorphoControl.GetModeCounts(measurementPatternIndex, id, seriesInfoList[i].GetOriginCounts(), seriesInfoList[i].GetIntegrationTime());
                            seriesInfoList[i].SetYValues(d);
                            int seriesLength = d.Length;
                            for (int j = 0; j < seriesLength; j++)
                                chart.Series(seriesInfoList[i].GetSeriesIndex()).YValues[j] = d[j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断该光谱系列是否重置为某中模式下的状态
        /// </summary>
        private Boolean IsNotSpecialSeries(int index)
        {
            // Series with spectrometer index -1 (opened from file) always pass.
            if (seriesInfoList[index].GetSpectrometerIndex() > -1)//如果是有效的光谱
            {
                Boolean b = false;
                string state = seriesInfoList[index].GetSeriesState();
                // OriginPattern passes every series.
                switch (mainForm.MorphoControl.GetMeasurementPatternType(measurementPatternIndex))
                {
                    case "OriginPattern":
                        b = true;
                        break;
                    case "IrradiancePattern":
                    case "WithoutBKPattern":
                        // Irradiance and WithoutBK hide and refuse AllBK and LightBK series; None,
                        // LightSource and SampleBK pass.
                        if (state != "None" && state != "LightSource" && state != "SampleBK")
                            SetSpecialSeries(index, false);
                        else
                            b = true;
                        break;
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        // Reflection, Transmission, Absorb and Absorbance hide and refuse every
                        // series that holds a role.
                        if (state != "None")
                            SetSpecialSeries(index, false);
                        else
                            b = true;
                        break;
                    // Unknown pattern types refuse the series without hiding it.
                    default:
                        break;
                }
                return b;
            }
            else
                return true;
        }

        private void SetSpecialSeries(int index, Boolean active)//特殊背景模式下不显示该系列的显示
        {
            // index is a row; its chart index is used to find the row again and set Visible there
            // and on the chart.
            int i = seriesInfoList[index].GetSeriesIndex();
            int rowIndex = GetSelectSeriesRowIndex(i+"");
            DataRow dr = seriesTable.Rows[rowIndex];
            dr["Visible"] = active;
            chart.Series(i).Active = active;
        }
        /// <summary>
        /// 设置界面光谱信息的方法
        /// </summary>
        public void SetMainformSeriesInfo(string sname, string sn, string sename, string ave, string bxr, string intTime, string wstart, string wend)
        {
            mainForm.specName.Text = sname;
            mainForm.specSN.Text = sn;
            mainForm.seriesName.Text = sename;
            mainForm.specAverage.Text = ave;
            mainForm.specBox.Text = bxr;
            mainForm.specIntTime.Text = intTime;
            mainForm.waveStart.Text = wstart;
            mainForm.waveEnd.Text = wend;
        }

        /// <summary>
        /// 改变工作序列的参数
        /// </summary>
        public void ChangeActiveSeriesParas(int index, int value,int[] row)
        {
            // index picks the parameter: 1 average, 2 box width, 3 integration time in ms,
            // anything else does nothing. row holds spectrometer indices into
            // activeSeriesIndexList.
            int length = row.Length;
            switch (index)
            {
                case 1:
                    for (int i = 0; i < length; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerAverage(value);
                    break;
                case 2:
                    for (int i = 0; i < length; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerBXR(value);
                    break;
                case 3:
                    for (int i = 0; i < length; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerIntegratioTime(value,"ms");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 刷新序列信息
        /// </summary>
        public void RefreshSeriesInfo()
        {
            // Falls back to the first row when nothing is selected; with no rows the form is left
            // as it is.
            int index = GetSelectSeriesRowIndex();
            if (index == -1)
            {
                if (seriesTable.Rows.Count > 0)
                    index = 0;
                else
                    return;
            }
            // Remembered for DrawMemo and DrawLine.
            datalistIndex = index;
            SetMainformSeriesInfo(seriesInfoList[index].GetSpectrometerName(),
                seriesInfoList[index].GetSpectrometerSeiralNumber(),
                seriesInfoList[index].GetSeriesName(),
                seriesInfoList[index].GetAverage() + "",
                seriesInfoList[index].GetWindowsOfBox() + "",
                seriesInfoList[index].GetIntegrationTime() + "",
                seriesInfoList[index].GetWavelengthRangeStart(),
                seriesInfoList[index].GetWavelengthRangeEnd());
            RefreshDataList(index);
        }

        private void RefreshDataList(int index)
        {
            // Clear keeps the columns; rows are numbered from 0 and hold two-decimal strings.
            dataListTable.Clear();
            double[] wl = seriesInfoList[index].GetWavelength();
            double[] c = seriesInfoList[index].GetCounts();
            int length = wl.Length;
            for (int i = 0; i < length; i++)
                dataListTable.Rows.Add(new Object[] { i, wl[i].ToString("0.00"), c[i].ToString("0.00") });
        }


        /// <summary>
        /// s is the column that changed and index the chart index (ID) of the row. The row is found
        /// by ID, the new cell value is read from it, and the chart, the info and, for states, the
        /// control's references follow.
        /// </summary>
        public void SeriesViewCellValueChanged(String s,int index)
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
                        case "Name":
                            seriesInfoList[i].SetSeriesName(dr["Name"].ToString());
                            int j = seriesInfoList[i].GetSeriesIndex();
                            // Chart name is S_<series name>_<serial>: series "001" of serial X is
                            // named "S_001_X".
                            string n1 = "S_" + seriesInfoList[i].GetSeriesName() + "_" + seriesInfoList[i].GetSpectrometerSeiralNumber();
                            string n2 = chart.Series(j).Name;
                            chart.Series(j).Name = n1;
                            string n3 = chart.Series(j).Name;
                            // Only live series are mirrored to the sequence window, at their
                            // spectrometer's working position.
                            if (activeSeriesIndexList.Contains(i))
                            {
                                if (sequenceForm != null)
                                {
                                    int spectrometerslistIndex = spectrometersList.IndexOf(spectrometerIndex);
                                    sequenceForm.SetSeriesName(spectrometerslistIndex, dr["Name"].ToString());
                                }
                            }
                            break;
                        // The Width cell text is parsed as an integer, and the info takes the
                        // width the chart ends up with.
                        case "Wd":
                            chart.Series(index).Pen.Width = Convert.ToInt32(dr["Width"]);
                            seriesInfoList[i].SetSeriesWidth(chart.Series(index).Pen.Width);
                            break;
                        case "Color":
                            Color c = (Color)(dr["Color"]);
                            uint red = Convert.ToUInt32(c.R);
                            uint crgreen = Convert.ToUInt32(c.G);
                            uint mblue = Convert.ToUInt32(c.B);
                            // Packs the grid color with red in the low byte: red (255, 0, 0) gives
                            // 255, blue (0, 0, 255) gives 16711680.
                            uint si = mblue*256*256 +  crgreen*256 + red;
                            chart.Series(index).Color = si;
                            seriesInfoList[i].SetSeriesColor(si);
                            break;
                        case "State":
                            // Live series can't hold a role: the cell is set back to None and
                            // nothing else changes.
                            if (sList.Contains(index))
                            {
                                dr["State"] = "None";
                                break;
                            }
                            switch (dr["State"].ToString())
                            {
                                // Clears whichever single role this row held, checked in the order
                                // AllBK, LightBK, SampleBK, LightSource.
                                case "None":
                                    if (allBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearBK(measurementPatternIndex, spectrometerIndex);
                                        allBKIndexList[spectrometerIndex] = -1;
                                    }
                                    else if (lightBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        lightBKIndexList[spectrometerIndex] = -1;
                                    }
                                    else if (sampleBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                        sampleBKIndexList[spectrometerIndex] = -1;
                                    }
                                    else if (lsIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                        lsIndexList[spectrometerIndex] = -1;
                                    }
                                    seriesInfoList[i].SetSeriesState("None");
                                    break;
                                // AllBK covers both backgrounds: any other AllBK, LightBK or
                                // SampleBK row of this spectrometer drops to None, a light source
                                // on this row is cleared, and both backgrounds in the control are
                                // set from this row's counts and integration time.
                                case "AllBK":
                                    if (allBKIndexList[spectrometerIndex] != -1)
                                    {
                                        DataRow dr2 = seriesTable.Rows[allBKIndexList[spectrometerIndex]];//更改原来convert为allBK的序列
                                        dr2["State"] = "None";
                                        seriesInfoList[allBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                    }
                                    // The LightBK and SampleBK positions are reset even when they
                                    // point at this row, since its AllBK takes their place.
                                    if (lightBKIndexList[spectrometerIndex] != -1)//更改原来convert为lightBK的序列
                                    {
                                        if (lightBKIndexList[spectrometerIndex] != i)
                                        {
                                            DataRow dr2 = seriesTable.Rows[lightBKIndexList[spectrometerIndex]];
                                            dr2["State"] = "None";
                                            seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                        }
                                        lightBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (sampleBKIndexList[spectrometerIndex] != -1)
                                    {
                                        if (sampleBKIndexList[spectrometerIndex] != i)
                                        {//更改原来convert为sampleBK的序列
                                            DataRow dr2 = seriesTable.Rows[sampleBKIndexList[spectrometerIndex]];
                                            dr2["State"] = "None";
                                            seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                        }
                                        sampleBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lsIndexList[spectrometerIndex] == i)//更改原来convert为lightSource的序列
                                    {                                        
                                        mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                        seriesInfoList[lsIndexList[spectrometerIndex]].SetSeriesState("None");
                                        lsIndexList[spectrometerIndex] = -1;
                                    }

                                    allBKIndexList[spectrometerIndex] = i;
                                    mainForm.MorphoControl.SetLightBK(measurementPatternIndex, Convert.ToInt32(dr["SpectrometerIndex"]), seriesInfoList[i].GetCounts(),seriesInfoList[i].GetIntegrationTime());
                                    mainForm.MorphoControl.SetSampleBK(measurementPatternIndex, Convert.ToInt32(dr["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                    //设置successBK
                                    seriesInfoList[i].SetSeriesState("AllBK");
                                    break;
                                // LightBK keeps the sample half of a former AllBK row by turning
                                // that row into SampleBK; if this row itself was AllBK, only its
                                // sample background is cleared, since the light background is set
                                // again below.
                                case "LightBK":
                                    if (allBKIndexList[spectrometerIndex] != -1)//更改原来convert为allBK的序列
                                    {
                                        if (allBKIndexList[spectrometerIndex] == i)
                                            mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                        else
                                        {
                                            DataRow dr2 = seriesTable.Rows[allBKIndexList[spectrometerIndex]];
                                            dr2["State"] = "SampleBK";
                                            sampleBKIndexList[spectrometerIndex] = allBKIndexList[spectrometerIndex];
                                            seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                        }
                                        allBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lightBKIndexList[spectrometerIndex] != -1)//更改原来convert为lightBK的序列
                                    {
                                        DataRow dr2 = seriesTable.Rows[lightBKIndexList[spectrometerIndex]];
                                        dr2["State"] = "None";
                                        seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                    }
                                    // A SampleBK or LightSource held by this row is cleared first.
                                    if (sampleBKIndexList[spectrometerIndex] == i)
                                    {//更改原来convert为sampleBK的序列
                                        mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                        sampleBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lsIndexList[spectrometerIndex] == i)//更改原来convert为lightSource的序列
                                    {
                                        mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                        lsIndexList[spectrometerIndex] = -1;
                                    }
                                    lightBKIndexList[spectrometerIndex] = i;
                                    mainForm.MorphoControl.SetLightBK(measurementPatternIndex, Convert.ToInt32(dr["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                    
                                    seriesInfoList[i].SetSeriesState("LightBK"); break;
                                // Mirror of LightBK: a former AllBK row becomes LightBK, and this
                                // row's own AllBK loses only its light background.
                                case "SampleBK":
                                    if (allBKIndexList[spectrometerIndex] != -1)
                                    {//更改原来convert为allBK的序列
                                        if (allBKIndexList[spectrometerIndex] == i)
                                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        else
                                        {
                                            DataRow dr2 = seriesTable.Rows[allBKIndexList[spectrometerIndex]];
                                            dr2["State"] = "LightBK";
                                            lightBKIndexList[spectrometerIndex] = allBKIndexList[spectrometerIndex];
                                            seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                        }
                                        allBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lightBKIndexList[spectrometerIndex] == i)
                                    {//更改原来convert为lightBK的序列
                                        mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        lightBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (sampleBKIndexList[spectrometerIndex] != -1)
                                    {//更改原来convert为sampleBK的序列
                                        DataRow dr2 = seriesTable.Rows[sampleBKIndexList[spectrometerIndex]];
                                        dr2["State"] = "None";
                                        seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                    }
                                    if (lsIndexList[spectrometerIndex] == i)//更改原来convert为lightSource的序列
                                    {
                                        mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                        lsIndexList[spectrometerIndex] = -1;
                                    }
                                    sampleBKIndexList[spectrometerIndex] = i;
                                    mainForm.MorphoControl.SetSampleBK(measurementPatternIndex, Convert.ToInt32(dr["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());

                                    seriesInfoList[i].SetSeriesState("SampleBK");
                                    break;
                                // Any background role on this row is cleared, and a previous
                                // light-source row drops to None.
                                case "LightSource":
                                    if (allBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearBK(measurementPatternIndex, spectrometerIndex);
                                        allBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lightBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        lightBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (sampleBKIndexList[spectrometerIndex] == i)
                                    {
                                        mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                        sampleBKIndexList[spectrometerIndex] = -1;
                                    }
                                    if (lsIndexList[spectrometerIndex] != -1)//更改原来convert为lightSource的序列
                                    {
                                        DataRow dr2 = seriesTable.Rows[lsIndexList[spectrometerIndex]];
                                        dr2["State"] = "None";
                                        seriesInfoList[lsIndexList[spectrometerIndex]].SetSeriesState(dr2["State"].ToString());
                                    }
                                    lsIndexList[spectrometerIndex] = i;
                                    // The control gets this row's counts and integration time as
                                    // the light source.
                                    mainForm.MorphoControl.SetLS(measurementPatternIndex, Convert.ToInt32(dr["SpectrometerIndex"]), seriesInfoList[i].GetCounts(),seriesInfoList[i].GetIntegrationTime());

                                    seriesInfoList[i].SetSeriesState("LightSource");
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }

                    break;
                }
            }
        }

        #region Set
        /// <summary>
        /// 设置X范围
        /// </summary>
        private void SetXDefaultRange()
        {
            // The start values 2500 and 0 are bounds that the real first and last wavelengths
            // replace.
            double length1 = 2500;
            double length2 = 0;
            double[] length3 = new Double[countOfWorkedSpectrometers];
            double[] length4 = new Double[countOfWorkedSpectrometers];

            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                // First and last wavelength of each working spectrometer; each array is taken as
                // ascending.
                length3[i] = wavelengthList[spectrometersList[i]][0];
                length4[i] = wavelengthList[spectrometersList[i]][wavelengthList[spectrometersList[i]].Length - 1];
            }

            for(int i=0;i<countOfWorkedSpectrometers;i++)
            {
                if (length3[i] < length1)
                    length1 = length3[i];
                if (length4[i] > length2)
                    length2 = length4[i];
            }
            // Rounded to two decimals and widened by 10 on each side: 200.123 to 1100.456 gives
            // 190.12 to 1110.46.
            axisControl.XDefaultRange[0] = Convert.ToDouble(length1.ToString("0.00")) - 10;
            axisControl.XDefaultRange[1] = Convert.ToDouble(length2.ToString("0.00")) + 10;
            axisControl.SetXDefaultRange();
        }
        /// <summary>
        /// 设置Range
        /// </summary>
        /// <param name="r">Range</param>
        public void SetRange(Range r)
        {
            // Any other value of r only restarts memoTimer.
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
            // Notes and flags are repositioned after every range change.
            memoTimer.Start();
        }

        private void SetYBest()
        {
            // The scan starts from extreme values; series 0 to 2 are skipped and only shown curves
            // count.
            double max = -1000;
            double min = 65535;
            int length = chart.SeriesCount;
            for (int i = 3; i < length; i++)
            {
                if (chart.Series(i).Active)
                {
                    int seriesLength = chart.Series(i).YValues.Count;
                    for (int j = 0; j < seriesLength; j++)
                    {
                        double y = chart.Series(i).YValues[j];
                        if (y > max)
                            max = y;
                        if (y < min)
                            min = y;
                    }
                }
            }
            if (spectrometersList.Count > 0)
            {
                // Margins of a twentieth below and a tenth above: min 100 and max 2100 give 0 to
                // 2300.
                double f = min - (max - min) / 20;
                double t = max + (max - min) / 10;
                SetYRange(f, t);
            }
        }



        /// <summary>
        /// 设置X范围
        /// </summary>
        /// <param name="from">最小值</param>
        /// <param name="to">最大值</param>
        public void SetXRange(double from, double to)
        {
            // A reversed range is refused: a warning is shown and the main form's fields are reset
            // to the current range. Equal ends are passed on.
            if (from > to)
            {
                MessageBox.Show("Range Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mainForm.xfrom.EditValue = "" + axisControl.GetXRange()[0];
                mainForm.xto.EditValue = "" + axisControl.GetXRange()[1];
                return;
            }
            else
            {
                axisControl.SetXRange(from, to);
                memoTimer.Start();
            }
        }

        /// <summary>
        /// 设置Y范围
        /// </summary>
        /// <param name="from">最小值</param>
        /// <param name="to">最大值</param>
        public void SetYRange(double from, double to)
        {
            if (from > to)
            {
                MessageBox.Show("Range Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mainForm.yfrom.EditValue = "" + axisControl.GetYRange()[0];
                mainForm.yto.EditValue = "" + axisControl.GetYRange()[1];
                return;
            }
            else
            {
                axisControl.SetYRange(from, to);
                memoTimer.Start();
            }
        }

        /// <summary>
        /// 获取X范围
        /// </summary>
        /// <returns>X范围</returns>
        public double[] GetXRange() { return axisControl.GetXRange(); }

        /// <summary>
        /// 获取Y范围
        /// </summary>
        /// <returns>Y范围</returns>
        public double[] GetYRange() { return axisControl.GetYRange(); }
        /// <summary>
        /// 获取Y的默认范围
        /// </summary>
        /// <returns>Y范围</returns>
        public double[] GetYDefaultRange() { return axisControl.GetYDefaultRange(); }
            
        
        /// <summary>
        /// Sets the axis mode for the pattern type and mirrors it to a linked sequence window, then
        /// marks every live series with the new mode.
        /// </summary>
        public void SetMode(MeasurementPatternType m)
        {
            switch(m)
            {
                case MeasurementPatternType.OriginPattern:
                    axisControl.SetOriginMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetOriginMode();
                    break;
                case MeasurementPatternType.WithoutBKPattern:
                    axisControl.SetMBKMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetMBKMode();
                    break;
                case MeasurementPatternType.ReflectionPattern:
                    axisControl.SetRMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetRMode();
                    break;
                case MeasurementPatternType.TransmissionPattern:
                    axisControl.SetTMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetTMode();
                    break;
                case MeasurementPatternType.AbsorbancePattern:
                    axisControl.SetAMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetAMode();
                    break;
                case MeasurementPatternType.AbsorbPattern:
                    axisControl.SetAbMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetAbMode();
                    break;
                case MeasurementPatternType.IrradiancePattern:
                    axisControl.SetIrMode();
                    if (sequenceForm != null)
                        sequenceForm.axisControl.SetAbMode();
                    break;
            }

            for (int i = 0; i < activeSeriesIndexList.Count; i++)
                seriesInfoList[activeSeriesIndexList[i]].SetSeriesMode(axisControl.GetMode());
            if (sequenceForm != null)
                sequenceForm.SetMode(GetMode());
        }

        public DetectMode GetMode()
        {
            return axisControl.GetDetectMode();
        }
        #endregion
        /// <summary>
        /// 返回X的默认范围
        /// </summary>
        /// <returns>X范围</returns>
        public double[] GetXDefaultRange() { return axisControl.GetXDefaultRange(); }

        #region Find Peak
        /// <summary>
        /// 找峰值
        /// </summary>
        /// <param name="slopeThreshold">峰值阈值</param>
        /// <param name="smoothwidth">圆滑度</param>
        /// <param name="peakgroup">阈值</param>
        /// <param name="smoothtype">圆滑类型</param>
        public void FindPeaks(double slopeThreshold, int smoothwidth, int peakgroup, String smoothtype)
        {
            // The chart is redrawn before marks are painted on its canvas; the marks are canvas
            // drawings, not series.
            chart.Refresh();
            chart.Canvas.BackMode = TeeChart.ECanvasBackMode.cbmTransparent;
            // "low", "middle" and "high" map to 1, 2 and 3; any other text gives 0.
            int smoothType = 0;
            switch (smoothtype)
            {
                case "low":
                    smoothType = 1;
                    break;
                case "middle":
                    smoothType = 2;
                    break;
                case "high":
                    smoothType = 3;
                    break;
                default:
                    break;
            }

            // Uses the selected series, or the first one when the grid has rows but none is
            // selected.
            int index = GetSelectSeriesRowIndex();
            if (index == -1)
            {
                if (mainForm.seriesView.RowCount != 0)
                    index = 0;
                else
                    return;
            }

            TextOut(seriesInfoList[index].GetWavelength(), seriesInfoList[index].GetCounts(), slopeThreshold, smoothwidth, peakgroup, smoothType);
        }
        /// <summary>
        /// 在图像上标出峰值
        /// </summary>
        /// <param name="w">波长</param>
        /// <param name="c">强度</param>
        /// <param name="slopeThreshold">峰值阈值</param>
        /// <param name="smoothwidth">圆滑度</param>
        /// <param name="peakgroup">阈值</param>
        /// <param name="smoothtype">圆滑类型</param>
        private void TextOut(double[] w, double[] c, double slopeThreshold, int smoothwidth, int peakgroup, int smoothtype)
        {
            MathDriver.Math math = new MathDriver.Math();
            // Each peak entry is read as {number, wavelength, value}.
            List<List<double>> peaks = findPeaks.findPeaks(w, c, slopeThreshold, peakBaseline, smoothwidth, peakgroup, smoothtype);

            String toMemo = "Peaks:";
            String toImage = "";
            for (int i = 0; i < peaks.Count; i++)
            {
                toImage = "P" + peaks[i][0] + ":(" + peaks[i][1].ToString("0.00") + "," + peaks[i][2].ToString("0.00") + ")";
                toMemo = toMemo + toImage + "; ";
                // Converted to pixels to draw a 10-pixel arrow down onto the peak and a label
                // rotated 90 degrees beside it.
                int x = chart.Axis.Bottom.CalcXPosValue(peaks[i][1]);
                int y = chart.Axis.Left.CalcYPosValue(peaks[i][2]);
                chart.Canvas.Arrow(true, x, y - 10, x, y, 10, 10, 0);
                chart.Canvas.RotateLabel(x -9 , y-11, toImage, 90);
            }
            // The trailing "; " after the last entry is cut off.
            if(toMemo!="")
                memo.Text = toMemo.Substring(0, toMemo.Length - 2);
            else
                memo.Text = toMemo;
        }

        #endregion

        /// <summary>
        /// 设置功能
        /// </summary>
        #region Chart Fcuntion Set

        public void SetSmartDetect()//设置智能测量
        {
            smartDetect = true;
        }

        public Boolean GetSmartDetect()
        {
            return smartDetect;

        }

        public void SetMemoState(int index)
        {
            memoIndex = index;
        }

        public void SetZoomState(ZoomState z)
        {
            // The previous tool is ended first, which also resets its button, overlay and cursor.
            CheckZoomStateClear();
            zoomState = z;
            switch(zoomState)
            {
                case ZoomState.threshold:
                    // These numbers are passed to the chart as its cursor; leaving the tool sets
                    // it back to 0.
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

        public void CheckZoomStateClear()
        {
            // Moves the line-point position far to the left so no old point is reported.
            zoomMouseX = -1000;
            if (mainForm.findPeaks.Down)
            {
                mainForm.findPeaks.Down = false;
            }

            // Releases the main form button of the tool being left and undoes its side effects
            // such as the overlay, cursor or helper line.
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
                    ChangeThresholdSeriesActive(false);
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
                // Which note button is released depends on memoIndex.
                case ZoomState.memo:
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
                default:
                    break;
            }
            zoomState = ZoomState.unzoom;
        }

        public void SetSeriesState(SeriesState s)
        {
            seriesState = s;               
        }
        #endregion

        /// <summary>
        /// 返回图标
        /// </summary>
        /// <returns>用来打印的图标</returns>
        public AxTeeChart.AxTChart GetChart()
        {
            return chart;
        }

        /// <summary>
        /// Two lists for printing: title, minimum, maximum and increment of the bottom (Wavelength)
        /// axis and of the left axis.
        /// </summary>
        public IList<IList<String>> GetChartList()
        {
            IList<IList<String>> l = new List<IList<string>>();
            IList<String> l1 = new List<string>();
            l1.Add("Wavelength");
            l1.Add(chart.Axis.Bottom.Minimum + "");
            l1.Add(chart.Axis.Bottom.Maximum + "");
            l1.Add(chart.Axis.Bottom.Increment + "");
            IList<String> l2 = new List<string>();
            l2.Add(axisControl.GetLeftAxisLabel());
            l2.Add(chart.Axis.Left.Minimum+"");
            l2.Add(chart.Axis.Left.Maximum + "");
            l2.Add(chart.Axis.Left.Increment + "");
            l.Add(l1);
            l.Add(l2);
            return l;
        }

        /// <summary>
        /// 刷新graph视图，显示最新探测值
        /// </summary>
        public void ChartRefresh(int i, double[] value)
        {
            // Exceptions are caught and ignored, so an update may stop part way without any
            // message.
            try
            {
            // With barEditItem7 checked and pf set, changed curves are also logged into buffer i.
            if (Boolean.Parse(mainForm.barEditItem7.EditValue.ToString()) && mainForm.pf != null)
            {
                double[] value2 = new Double[value.Length];
                for (int j = 0; j < value2.Length; j++)
                    value2[j] = value[j];
                // b is set when any value differs in its integer part from what the chart shows:
                // 1200.4 to 1200.9 is no change, 1200 to 1201 is.
                Boolean b = false;
                int count = value.Length;
                for (int j = 0; j < value2.Length; j++)
                {
                    if ((int)chart.Series(sList[i]).YValues[j] != (int)value2[j])
                    {
                        b = true;
                        break;
                    }
                }
                // A changed curve is written as a timestamp line, then its values separated by
                // spaces, then a line break, and the buffer is flushed.
                if (b)
                    mainForm.pf.writeToBuffer(i, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "\r\n");
                for (int j = 0; j < value2.Length; j++)
                {
                    chart.Series(sList[i]).YValues[j] = value2[j];
                    // Smart detect ends on the first value at or above threshold.
                    if (smartDetect)
                    {
                        if (value[j] >= threshold)
                            smartDetect = false;
                    }
                    if (b)
                    {
                        mainForm.pf.writeToBuffer(i, value2[j] + " ");
                    }
                }
                if (b)
                {
                    mainForm.pf.writeToBuffer(i, "\r\n");
                    mainForm.pf.flushBuffer(i);
                }
            }
            else
            {
                int length = value.Length;
                for (int j = 0; j < length; j++)
                {
                    // This branch skips writing while the live series index is beyond the chart's
                    // series count.
                    if (chart.SeriesCount > sList[i])
                    {
                        chart.Series(sList[i]).YValues[j] = value[j];
                        if (smartDetect)
                        {
                            if (value[j] >= threshold)
                                smartDetect = false;
                        }
                    }
                }
            }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Current chart values of working spectrometer index, one per wavelength.
        /// </summary>
        public double[] GetCounts(int index)
        {
            int length = wavelenList[index].Length;
            double[] c = new Double[length];
            for (int i = 0; i < length; i++)
                c[i] = chart.Series(sList[index])[i];
            return c;
        }
        #endregion
        #region 私有
        /// <summary>
        /// 处理鼠标按下事件，开始当前的鼠标工具
        /// The press point, in axis units, is where chart_OnMouseMove and chart_OnMouseUp measure
        /// the gesture from. A note or flag is placed at the pressed pixel.
        /// </summary>
        private void chart_OnMouseDown(object sender, AxTeeChart.ITChartEvents_OnMouseDownEvent e)
        {
            zoomMouseDown = true;
            zoomMouseX = chart.Axis.Bottom.CalcPosPoint(e.x);
            zoomMouseY = chart.Axis.Left.CalcPosPoint(e.y);
            // The zoom helper is told the tool and start point on every press.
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

        /// <summary>
        /// 处理鼠标移动事件，对光谱曲线进行操作
        /// </summary>
        private void chart_OnMouseMove(object sender, AxTeeChart.ITChartEvents_OnMouseMoveEvent e)
        {
            // Only moves made with the button held act.
            if (zoomMouseDown)
            {
                double x = chart.Axis.Bottom.CalcPosPoint(e.x);
                double y = chart.Axis.Left.CalcPosPoint(e.y);
                switch (zoomState)
                {
                    case ZoomState.zoomxy:
                        zoom.DrawRect(zoomMouseX, zoomMouseY, x, y);
                        break;
                    case ZoomState.zoomx:
                        // zoomx spans the whole Y axis plus 100 and zoomy the whole X axis plus
                        // 10, so the rectangle covers the plot in the fixed direction.
                        zoom.DrawRect(zoomMouseX, chart.Axis.Left.Minimum - 100, x, chart.Axis.Left.Maximum + 100);
                        break;
                    case ZoomState.zoomy:
                        zoom.DrawRect(chart.Axis.Bottom.Minimum - 10, zoomMouseY,chart.Axis.Bottom.Maximum + 10, y);
                        break;
                    case ZoomState.width:
                        zoom.DrawWidthArrowLine(x);
                        break;
                    case ZoomState.height:
                        zoom.DrawHeightArrowLine(y);
                        break;
                    case ZoomState.cutoff:
                        zoom.DrawRect(zoomMouseX, zoomMouseY, x, y);
                        break;
                    case ZoomState.threshold:
                        zoom.DrawThresholdLine(y);
                        break;
                    case ZoomState.baseline:
                        zoom.DrawBaseLine(y);
                        break;
                    case ZoomState.linepoint:
                        // The line-point tool follows the pointer and reports values at each new
                        // X.
                        zoomMouseX = x;
                        GetLinePointMemo();
                        break;
                    case ZoomState.drag:
                        // Both axes shift by the pointer's travel in axis units since the press,
                        // so the curves follow the pointer.
                        chart.Axis.Bottom.Minimum = chart.Axis.Bottom.Minimum - (x - zoomMouseX);
                        chart.Axis.Bottom.Maximum = chart.Axis.Bottom.Maximum - (x - zoomMouseX);
                        chart.Axis.Left.Minimum = chart.Axis.Left.Minimum - (y - zoomMouseY);
                        chart.Axis.Left.Maximum = chart.Axis.Left.Maximum - (y - zoomMouseY);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 处理鼠标释放事件，对光谱曲线进行操作
        /// </summary>
        private void chart_OnMouseUp(object sender, AxTeeChart.ITChartEvents_OnMouseUpEvent e)
        {
            double x = chart.Axis.Bottom.CalcPosPoint(e.x);
            double y = chart.Axis.Left.CalcPosPoint(e.y);
            switch (zoomState)
            {
                case ZoomState.zoomxy:
                    // Corners are put in order, so a drag in any direction works: press at 500 and
                    // release at 300 give 300 to 500. After zooming the tool ends and notes are
                    // repositioned.
                    double x1 = (zoomMouseX > x) ? x : zoomMouseX;
                    double x2 = (zoomMouseX < x) ? x : zoomMouseX;
                    double y1 = (zoomMouseY > y) ? y : zoomMouseY;
                    double y2 = (zoomMouseY < y) ? y : zoomMouseY;
                    axisControl.SetXYRange(x1, x2, y1, y2);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomx:
                    double x3 = (zoomMouseX > x) ? x : zoomMouseX;
                    double x4 = (zoomMouseX < x) ? x : zoomMouseX;
                    axisControl.SetXRange(x3, x4);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomy:
                    double y3 = (zoomMouseY > y) ? y : zoomMouseY;
                    double y4 = (zoomMouseY < y) ? y : zoomMouseY;
                    axisControl.SetYRange(y3, y4);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.width:
                    memo.Text = "Width: " + zoom.DrawWidthLastLine(x);
                    break;
                case ZoomState.height:
                    memo.Text = "Height: " + zoom.DrawHeightLastLine(y);
                    break;
                case ZoomState.cutoff:
                    // Cut-off: inside the rectangle's wavelength span, the selected series is
                    // reshaped only when none of its points is above the rectangle's top.
                    double x5 = (zoomMouseX > x) ? x : zoomMouseX;
                    double x6 = (zoomMouseX < x) ? x : zoomMouseX;
                    double y5 = (zoomMouseY > y) ? y : zoomMouseY;
                    double y6 = (zoomMouseY < y) ? y : zoomMouseY;
                    int rowSeries = GetSelectSeriesRowIndex();
                    if (rowSeries != -1)
                    {
                        double[] wl = seriesInfoList[rowSeries].GetWavelength();
                        double[] c = seriesInfoList[rowSeries].GetCounts();
                        // start and end are the first indices with a wavelength above the left and
                        // right edges; end is exclusive.
                        int start = -1;
                        int end = -1;
                        for (int i = 0; i < wl.Length; i++)
                        {
                            if (wl[i] > x5)
                            {
                                start = i;
                                break;
                            }
                        }
                        for (int i = 0; i < wl.Length; i++)
                        {
                            if (wl[i] > x6)
                            {
                                end = i;
                                break;
                            }
                        }
                        if (IsCutOff(c, start, end, y6))
                        {
                            int seriesIndex = seriesInfoList[rowSeries].GetSeriesIndex();
                            int tempStart = -1;
                            int tempEnd = -1;
                            // Points above the bottom edge form the run from tempStart up to
                            // tempEnd.
                            for (int i = start; i < end; i++)
                            {
                                if (c[i] > y5)
                                {
                                    if (tempStart == -1)
                                        tempStart = i;
                                    tempEnd = i + 1;
                                }
                            }

                            // If every point in the span is above the bottom edge, the run becomes
                            // a line rising from its first value by change/l per point: start 10,
                            // end 14, c[10] 100 and c[13] 180 give 100, 120, 140, 160.
                            if (tempStart != -1 && tempStart == start && tempEnd == end)
                            {
                                int l = tempEnd - tempStart;
                                double change = c[tempEnd - 1] - c[tempStart];
                                for (int i = tempStart; i < tempEnd; i++)
                                {
                                    c[i] = c[tempStart] + (i - tempStart) * change / l;
                                    chart.Series(seriesIndex).YValues[i] = c[i];
                                }
                            }
                            else
                            {
                                // Otherwise the points above the bottom edge are set to the
                                // release Y; with none above it nothing changes.
                                for (int i = tempStart; i < tempEnd; i++)
                                {
                                    c[i] = y;
                                    chart.Series(seriesIndex).YValues[i] = c[i];
                                }
                            }
                            // The info takes the edited curve so the data list and later tools see
                            // it.
                            seriesInfoList[rowSeries].SetYValues(c);
                        }
                    }
                    zoom.Clear();
                    CheckZoomStateClear();
                    break;
                case ZoomState.threshold:
                    zoom.DrawThresholdLine(y);
                    // Smart detect compares against this value from now on.
                    threshold = y;
                    break;
                case ZoomState.baseline:
                    zoom.DrawBaseLine(y);
                    // Becomes the baseline of later peak searches.
                    peakBaseline = y;
                    break;
                case ZoomState.memo:
                    CheckZoomStateClear();
                    break;
                case ZoomState.drag:
                    // Notes are repositioned only when the drag ends.
                    memoTimer.Start();
                    break;
                default:
                    break;
            }
            zoomMouseDown = false;
        }

        /// <summary>
        /// Bounds are inclusive.
        /// </summary>
        private Boolean IsPointInChart(double x, double y)
        {
            if (x < chart.Axis.Bottom.Minimum)
                return false;
            else if (x > chart.Axis.Bottom.Maximum)
                return false;
            else if (y < chart.Axis.Left.Minimum)
                return false;
            else if (y > chart.Axis.Left.Maximum)
                return false;
            else
                return true;
        }

        /// <summary>
        /// True when no value from start up to end is above max.
        /// </summary>
        private Boolean IsCutOff(double[] c, int start, int end, double max)
        {
            Boolean b = true;
            for (int i = start; i < end; i++)
            {
                if (c[i] > max)
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Linear interpolation at zoomMouseX over ascending w: w 400 and 401 with c 10 and 30 give
        /// 15 at 400.25. Outside the range of w it returns 0.
        /// </summary>
        private double GetLinePoint(double[] w, double[] c)
        {
            double y = 0;
            int length = w.Length;
            if (zoomMouseX == w[0])
            {
                y = c[0];
            }
            else if (zoomMouseX > w[0] && zoomMouseX <= w[length - 1])
            {
                for (int i = 1; i < length; i++)
                {
                    if (w[i] >= zoomMouseX)
                    {
                        y = (c[i] - c[i - 1]) / (w[i] - w[i - 1]) * (zoomMouseX - w[i - 1]) + c[i - 1];
                        break;
                    }
                }
            }
            return y;
        }

        private void GetLinePointMemo()
        {
            // Reports only strictly inside the X axis range, drawing a vertical line there first.
            if (zoomMouseX > chart.Axis.Bottom.Minimum && zoomMouseX < chart.Axis.Bottom.Maximum)
            {
                String s = "The point on the curves: ";
                double y = 0;
                zoom.DrawV_Line(zoomMouseX);
                switch (seriesState)
                {
                    case SeriesState.allSeires:
                        // Every series in table order, joined by "; ".
                        s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[0].GetWavelength(), seriesInfoList[0].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[0].GetSeriesName() + "}";
                        for (int i = 1; i < seriesInfoList.Count; i++)
                        {
                            y = GetLinePoint(seriesInfoList[i].GetWavelength(), seriesInfoList[i].GetCounts());
                            s = s + "; (" + zoomMouseX.ToString("0.00") + ", " + y.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                        }
                        break;
                    case SeriesState.seiriesSelected:
                        int index = GetSelectSeriesRowIndex();
                        if (index == -1)
                            break;
                        s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(seriesInfoList[index].GetWavelength(), seriesInfoList[index].GetCounts()).ToString("0.00") + ")@{" + seriesInfoList[index].GetSeriesName() + "}";
                        break;
                    case SeriesState.spectrometerSelected:
                        String t = "";
                        // Series whose SpectrometerIndex is among the selected spectrometers; a
                        // leading "; " is removed.
                        int[] selectSpectrometers = mainForm.GetSelectSpectrometers();
                        for (int j = 0; j < selectSpectrometers.Length; j++)
                            for (int i = 0; i < seriesInfoList.Count; i++)
                            {
                                DataRow dr = seriesTable.Rows[i];
                                if (Convert.ToInt32(dr["SpectrometerIndex"]) == selectSpectrometers[j])
                                {
                                    y = GetLinePoint(seriesInfoList[i].GetWavelength(), seriesInfoList[i].GetCounts());
                                    if (i == 0)
                                        t = t + "(" + zoomMouseX.ToString("0.00") + ", " + y.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                                    else
                                        t = t + "; (" + zoomMouseX.ToString("0.00") + ", " + y.ToString("0.00") + ")@{" + seriesInfoList[i].GetSeriesName() + "}";
                                }
                            }
                        if (t.StartsWith("; "))
                        {
                            t = t.Substring(2);
                        }
                        s += t;
                        break;
                    case SeriesState.workSeires:
                        // Live curves, read from the chart and named by the info at each
                        // spectrometer index.
                        if (countOfWorkedSpectrometers > 0)
                        {

                            int length = wavelenList[0].Length;
                            double[] c = new Double[length];
                            for (int i = 0; i < length; i++)
                                c[i] = chart.Series(sList[0])[i];

                            s = s + "(" + zoomMouseX.ToString("0.00") + ", " + GetLinePoint(wavelenList[0], c).ToString("0.00") + ")@{" + seriesInfoList[spectrometersList[0]].GetSeriesName() + "}";
                            for (int i = 1; i < countOfWorkedSpectrometers; i++)
                            {
                                length = wavelenList[i].Length;
                                c = new Double[length];
                                for (int j = 0; j < length; j++)
                                    c[j] = chart.Series(sList[i])[j];
                                y = GetLinePoint(wavelenList[i], c);
                                s = s + "; (" + zoomMouseX.ToString("0.00") + ", " + y.ToString("0.00") + ")@{" + seriesInfoList[spectrometersList[i]].GetSeriesName() + "}";
                            }
                        }
                        break;
                    default:
                        break;
                }
                memo.EditValue = s;
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 保存辐照度
        /// </summary>
        /// <param name="fn">要保存的路径</param>
        public void SaveIrradiance(String fn)
        {
            // Needs exactly one working spectrometer whose wavelengths the irradiance helper
            // accepts; its live chart values are saved with that spectrometer's integration time.
            if (countOfWorkedSpectrometers == 1)
            {

                if (irradiance.IsCanIr(wavelenList[0]))
                {
                    int length = wavelenList[0].Length;
                    double[] c = new Double[length];
                    for (int i = 0; i < length; i++)
                        c[i] = chart.Series(sList[0])[i];
                    irradiance.SaveIrradianceC(c, mainForm.MorphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersList[0]), fn);
                }
            }
            else
                MessageBox.Show("Not match!");
        }

        #region Memo
        /// <summary>
        /// 添加文字（波长强度图像）
        /// </summary>
        /// <param name="x">x位置</param>
        /// <param name="y">y位置</param>
        public void AddMemo(int x, int y)
        {
            // memoIndex 0 adds a note text box and 1 to 3 a flag label of that kind; either way
            // AddLocation records its position under the current flagIndex.
            switch (memoIndex)
            {
                case 0:
                    TextBox tb = new TextBox();
                    tb.ContextMenuStrip = mainForm.deleteMemo;
                    tb.MouseHover += new EventHandler(tb_MouseHover);
                    tb.Text = "Memo";
                    // Name holds the id that AddLocation records next, which is how drags and
                    // deletes find the coordinates.
                    tb.Name = flagIndex + "";
                    tb.BackColor = Color.FromArgb(38, 57, 125);
                    tb.Multiline = true;
                    tb.BorderStyle = BorderStyle.None;
                    tb.Location = new Point(x, y);
                    tb.MouseDown += (sender,e)=>{memoMoveState = true;};
                    tb.MouseMove += (sender, e) =>
                    {
                        if (memoMoveState)
                        {
                            TextBox t = sender as TextBox;
                            // e.X and e.Y are the pointer's offset inside the box, added to its
                            // location so the box moves with the pointer; the new pixel position
                            // is stored in axis units.
                            int newX = t.Location.X + e.X;
                            int newY = t.Location.Y + e.Y;
                            t.Location = new Point(newX,newY);
                            int length = memoAxisList[0].Count;
                            for (int i = 0; i < length; i++)
                            {
                                if (memoAxisList[0][i][2] == double.Parse(tb.Name))
                                {
                                    memoAxisList[0][i][0] = chart.Axis.Bottom.CalcPosPoint(newX);
                                    memoAxisList[0][i][1] = chart.Axis.Left.CalcPosPoint(newY);
                                }
                            }
                        }
                    };
                    tb.MouseUp += (sender, e) => { memoMoveState = false; };
                    memoTextList.Add(tb);
                    chart.Controls.Add(tb);
                    break;
                default:
                    Label label = new Label();
                    label.MouseClick += new MouseEventHandler(label_MouseClick);
                    label.BackColor = Color.FromArgb(38, 57, 125);
                    label.AutoSize = false;
                    label.Width = 16;
                    label.Height = 16;
                    label.ImageList = mainForm.memoImage;
                    // ImageIndex gives 1 to 3, so images 0, 1 and 2 are used in turn.
                    label.ImageIndex = imageIndex.getImageIndex() - 1; 
                    label.Location = new Point(x, y);
                    label.Name = flagIndex + "";
                    label.MouseDown += (sender,e)=>{memoMoveState = true;};
                    label.MouseMove += (sender, e) =>
                    {
                        if (memoMoveState)
                        {
                            Label l = sender as Label;
                            int newX = l.Location.X + e.X;
                            int newY = l.Location.Y + e.Y;
                            l.Location = new Point(newX, newY);
                            int type = 0;
                            int length;
                            // A flag's id is searched in all three flag lists.
                            for (int i = 0; i < 3; i++)
                            {
                                type = i + 1;
                                length = memoAxisList[type].Count;
                                for (int j = 0; j < length; j++)
                                {
                                    if (memoAxisList[type][j][2] == double.Parse(label.Name))
                                    {
                                        memoAxisList[type][j][0] = chart.Axis.Bottom.CalcPosPoint(newX);
                                        memoAxisList[type][j][1] = chart.Axis.Left.CalcPosPoint(newY);
                                    }
                                }
                            }
                        }
                    };
                    label.MouseUp += (sender, e) => { memoMoveState = false; };
                    // Flag kind memoIndex goes to list memoIndex - 1.
                    memoFlagList[memoIndex-1].Add(label);
                    chart.Controls.Add(label);
                    break;
            }
            // Runs after the control's Name is set, since it records flagIndex and then advances
            // it.
            AddLocation(x,y);
        }

        /// <summary>
        /// Returns {list, position} of the memo with this id, or {0, 0} when none matches.
        /// </summary>
        private int[] GetSelectedMemoByName(string name)
        {
            int[] selecIndex = new Int32[2];
            double id = double.Parse(name);
            for (int i = 0; i < 4; i++)
            {
                int length = memoAxisList[i].Count;
                for (int j = 0; j < length; j++)
                {
                    if (memoAxisList[i][j][2] == id)
                    {
                        selecIndex[0] = i;
                        selecIndex[1] = j;
                        return selecIndex;
                    }
                }
            }
            return selecIndex;
        }

        void tb_MouseHover(object sender, EventArgs e)
        {
            // Notes are picked on hover, since their own context menu is the delete menu.
            selectMemoIndex = GetSelectedMemoByName((sender as TextBox).Name);
        }

        void label_MouseClick(object sender, MouseEventArgs e)
        {
            // Flags show the delete menu on right-click, at the pointer, and mark themselves as
            // picked.
            if (e.Button == MouseButtons.Right)
            {
                int x = (sender as Label).Location.X;
                int y = (sender as Label).Location.Y;
                mainForm.deleteMemo.Show(chart, new Point(x + e.X, y + e.Y));
                selectMemoIndex = GetSelectedMemoByName((sender as Label).Name);
            }          
        }

        private void AddLocation(int x, int y)
        {
            double[] l = new Double[3];
            l[0] = chart.Axis.Bottom.CalcPosPoint(x);
            l[1] = chart.Axis.Left.CalcPosPoint(y);
            // Entries are {x, y, id} with x and y in axis units.
            l[2] = flagIndex;
            flagIndex++;
            Console.WriteLine(memoIndex+" "+l[0]+" "+l[1]+" "+l[2]);
            // Stored under the current memoIndex, the same kind the control was filed under.
            memoAxisList[memoIndex].Add(l);
        }

        public void DeleteMemo()
        {
            // Removes the control and its coordinates at the same position, which match because
            // AddMemo appends to both together.
            lock (this)
            {
                switch (selectMemoIndex[0])
                {
                    case 0:
                        TextBox tb = memoTextList[selectMemoIndex[1]];
                        tb.Dispose();
                        memoTextList.RemoveAt(selectMemoIndex[1]);
                        break;

                    default:
                        Label label = memoFlagList[selectMemoIndex[0] - 1][selectMemoIndex[1]];
                        label.Dispose();
                        memoFlagList[selectMemoIndex[0] - 1].RemoveAt(selectMemoIndex[1]);
                        break;
                }
                memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
            }
        }

        /// <summary>
        /// Runs once per start: it stops first, then moves notes and flags to their axis positions.
        /// With a 1 ms interval the tick comes once the handler that started it has returned.
        /// </summary>
        void memoTimer_Tick(object sender, EventArgs e)
        {
            memoTimer.Stop();
            ReChartNote();//当为note的时候进行
            ReChartFlag();
        }

        private void ReChartNote()
        {
            int index = 0;
            int length = memoAxisList[index].Count;
            for (int j = 0; j < length; j++)
            {
                double x = memoAxisList[index][j][0];
                double y = memoAxisList[index][j][1];
                // Notes outside the current axis ranges are hidden rather than moved.
                if (IsPointInChart(x, y))
                {
                    memoTextList[j].Location = new Point(chart.Axis.Bottom.CalcXPosValue(x), chart.Axis.Left.CalcYPosValue(y));
                    memoTextList[j].Show();
                }
                else
                    memoTextList[j].Hide();
            }
        }

        /// <summary>
        /// Flag list i pairs with coordinate list i + 1.
        /// </summary>
        private void ReChartFlag()
        {
            int index = 0;
            for (int i = 0; i < 3; i++)
            {
                index = i + 1;
                int length = memoAxisList[index].Count;
                for (int j = 0; j < length; j++)
                {
                    double x = memoAxisList[index][j][0];
                    double y = memoAxisList[index][j][1];
                    if (IsPointInChart(x, y))
                    {
                        memoFlagList[i][j].Location = new Point(chart.Axis.Bottom.CalcXPosValue(x), chart.Axis.Left.CalcYPosValue(y));
                        memoFlagList[i][j].Show();
                    }
                    else
                        memoFlagList[i][j].Hide();
                }
            }
        }

        #endregion

        #region DataListForm
        /// <summary>
        /// 数据列表界面
        /// </summary>

        public void DrawMemo(int index)
        {
            // index is a point of the series last shown in the data list; a memo of the current
            // kind is placed at that point's pixel.
            double[] wl = seriesInfoList[datalistIndex].GetWavelength();
            double[] c = seriesInfoList[datalistIndex].GetCounts();
            int x = chart.Axis.Bottom.CalcXPosValue(wl[index]);
            int y = chart.Axis.Left.CalcYPosValue(c[index]);
            AddMemo(x, y);
            CheckZoomStateClear();
        }

        public void DrawLine(int index)
        {
            double[] wl = seriesInfoList[datalistIndex].GetWavelength();
            double[] c = seriesInfoList[datalistIndex].GetCounts();
            int x = chart.Axis.Bottom.CalcXPosValue(wl[index]);
            int y = chart.Axis.Left.CalcYPosValue(c[index]);
            // Draws the vertical line and writes the point's value in the same text form as the
            // line-point tool.
            zoom.DrawV_Line(wl[index]);
            memo.Text = "The point on the curves: (" + wl[index].ToString("0.00") + ", " + c[index].ToString("0.00") + ")@{" + seriesInfoList[datalistIndex].GetSeriesName() + "}"; ;
        }

        #endregion

        
        /// <summary>
        /// 获取Form上坐标光谱曲线总数
        /// </summary>
        public int GetSeriesNumber()
        {
            // 0 while seriesInfoList doesn't exist yet.
            if (seriesInfoList == null)
            {
                return 0;
            }
            else
            {
                return seriesInfoList.Count;
            }
        }
        #endregion

    }
}
