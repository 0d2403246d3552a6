/*
 * Shows one measurement pattern in three parts: a spectrum chart, a chromaticity diagram and a
 * banded grid of colour values. Every plotted curve is held three times in parallel: a seriesTable
 * row, a seriesInfoList entry and a cieTable row, all at the same position. The seriesTable "ID"
 * column gives the curve's chart series index. Chart series 0 to 2 are reserved, with 1 the
 * threshold line and 2 the baseline. Each working spectrometer has one live series that
 * ChartRefresh overwrites, and snapshots, reference roles and curves opened from files are added
 * through AddSeriesInfo and removed through DeleteSeries, which shifts every stored index after a
 * removal. DrawCIEChart turns counts into colour values, and the mouse handlers run the tool
 * chosen by SetZoomState.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using SolbeRa.MorphoControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking.Helpers;
using MathAlgorithm;
using System.Data;

using SolbeRa.Arithmetic;
using SolbeRa.OperateFile;
using DevExpress.Utils;
using ChromaticityAlogrithm;



namespace DXWindowsApplication2
{
    partial class ChromaView : UserControl
    {
        #region Params

        /// <summary>
        /// Pen width given to every series this view creates, both live curves and snapshots.
        /// </summary>
        private const int Default_Line_Width = 1;

        /// <summary>
        /// Used only by MessageShow to check wavelength ranges; DrawCIEChart takes its stored
        /// values from the ChromaticityAlogrithm classes.
        /// </summary>
        private IChroma chroma;
        private SolbeRa.Arithmetic.FindPeaks findPeaks;
        private Zoom zoom;
        private AxisControl axisControl;
        /// <summary>
        /// Spectrometer indexes of the working spectrometers. Position i in this list is the i that
        /// sList, wavelenList, activeSeriesName and every loop over countOfWorkedSpectrometers use.
        /// </summary>
        private IList<int> spectrometersList;
        /// <summary>
        /// Chart series index of each spectrometer's live curve, looked up by spectrometer index.
        /// InitData starts each at index + 3 because chart series 0 to 2 are reserved. DeleteSeries
        /// lowers the entries above a removed series.
        /// </summary>
        private IList<int> seriesList;
        /// <summary>
        /// One info per seriesTable row and per cieTable row, at the same position; every row index
        /// used in this view is a position in this list.
        /// </summary>
        private IList<ISeriesInfo> seriesInfoList;
        /// <summary>
        /// Wavelength arrays as MorphoControl returned them, read by spectrometer index;
        /// wavelenList holds element copies of them by working position.
        /// </summary>
        private IList<double[]> wavelengthList;
        private IList<double[]> wavelenList;
        /// <summary>
        /// Chart indexes of the live curves, by working position. IsCanDelete refuses any series
        /// listed here, and the State column forces such a series back to "None".
        /// </summary>
        private IList<int> sList;
        /// <summary>
        /// Series names of the live curves by working position, filled by SetSpectrometerList.
        /// </summary>
        private IList<string> activeSeriesName;
        private int countOfWorkedSpectrometers;
        private Form1 mainForm;
        private int measurementPatternIndex;
        private DataTable seriesTable;
        private DataTable dataListTable;
        private DataTable cieTable;
        /// <summary>
        /// Row in seriesInfoList and cieTable of each spectrometer's live curve. DeleteSeries
        /// lowers each entry above a removed row so that the entries keep pointing at the same
        /// curves.
        /// </summary>
        private IList<int> activeSeriesIndexList;
        /// <summary>
        /// Set by SetSmartDetect and cleared by ChartRefresh as soon as any new count reaches
        /// threshold.
        /// </summary>
        private bool smartDetect;
        /// <summary>
        /// Count level for smart detection. InitData sets it to 70000, and a threshold drag sets it
        /// to the y value where the mouse is released.
        /// </summary>
        private double threshold;
        /// <summary>
        /// Baseline passed to the peak search, set by the y value where a baseline drag ends;
        /// InitData starts it at 0.
        /// </summary>
        private double peakBaseline;
        /// <summary>
        /// True from a mouse press on the chart until its release; chart_OnMouseMove draws only
        /// while it is set.
        /// </summary>
        private bool zoomMouseDown;
        /// <summary>
        /// Press point in axis units, not pixels. CheckZoomStateClear parks the x at -1000.
        /// </summary>
        private double zoomMouseX;
        private double zoomMouseY;
        /// <summary>
        /// Row of the series that holds the AllBK role for each spectrometer, or -1 if none does.
        /// The four role lists are indexed by spectrometer index and follow what this view hands to
        /// MorphoControl with SetLightBK, SetSampleBK, SetLS and the Clear calls.
        /// </summary>
        private IList<int> allBKIndexList;
        private IList<int> lightBKIndexList;
        private IList<int> sampleBKIndexList;
        private IList<int> lsIndexList;
        private int spectrometerIndex;
        /// <summary>
        /// Counter behind GetColor: each call uses it modulo 6 and then advances it, so curves
        /// cycle through six colours.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Chart indexes of the curves added by SetOpenSeriesInfoList, which ClearOpenSeries
        /// deletes again. DeleteSeries keeps the entries in step when chart indexes shift.
        /// </summary>
        public IList<int> openSeriesList;
        /// <summary>
        /// Pool of default names that GetSeriesName consumes from the front.
        /// </summary>
        private IList<string> seriesNameDefaultList;
        private int openIndex;
        /// <summary>
        /// Kind of the next memo. 0 is a text note; 1 to 3 is a flag whose image is ImageIndex
        /// memoIndex - 1. The same number picks the memoAxisList group that stores the memo's
        /// position.
        /// </summary>
        private int memoIndex;
        /// <summary>
        /// Group and position of the memo last hovered or right-clicked, as GetSelectedMemo returns
        /// them; DeleteMemo removes that memo.
        /// </summary>
        private int[] selectMemoIndex;
        /// <summary>
        /// Row whose points the data list shows. RefreshSeriesInfo sets it, and DrawMemo and
        /// DrawLine read their points from it.
        /// </summary>
        private int datalistIndex;
        /// <summary>
        /// Text notes, in the same order as their positions in memoAxisList[0].
        /// </summary>
        private IList<TextBox> memoTextList;
        /// <summary>
        /// Three lists of flag labels. memoFlagList[k] runs parallel to memoAxisList[k + 1].
        /// </summary>
        private IList<IList<Label>> memoFlagList;
        /// <summary>
        /// Four groups of memo positions. Each entry is {x in axis units, y in axis units, id}, and
        /// a flag label's Name holds the same id. Keeping positions in axis units lets ReChartNote
        /// and ReChartFlag put memos back after the axes change.
        /// </summary>
        private IList<IList<double[]>> memoAxisList;
        /// <summary>
        /// One-shot timer started after every axis change; its tick moves the memos to the new
        /// scale.
        /// </summary>
        private Timer memoTimer;
        private float oldx;
        private float oldy;
        private bool m_checkStatus;
        /// <summary>
        /// Chromaticity of the point DrawCIEChart plotted last.
        /// </summary>
        public double x_CIEvalue;
        public double y_CIEvalue;
        public double z_CIEvalue;
        /// <summary>
        /// Mouse tool now in use; unzoom means no tool is active.
        /// </summary>
        private ZoomState zoomState = ZoomState.unzoom;
        private SeriesState seriesState = SeriesState.allSeires;
        public bool chromaViewDrawingFinish = false;
        /// <summary>
        /// Id for the next memo of any kind. AddLocation increments it, so ids are not reused.
        /// </summary>
        private int flagIndex = 0;
        /// <summary>
        /// True while the mouse button is held down on a flag label; the label's MouseMove moves it
        /// only then.
        /// </summary>
        private bool memoMoveState = false;

        /// <summary>
        /// 构造函数
        /// Constructor
        /// </summary>
        public ChromaView(Form1 f, int meaIndex)
        {
            // Creates the controls and bands; every line after this relies on them existing.
            InitializeComponent();

            // Widens four of the five bands by 40 percent, cut to whole pixels: 150 becomes 210,
            // 450 becomes 630, and each 225 becomes 315. The CRI band keeps its width of 1275.
            gridBand1.Width = (int)(gridBand1.Width * 1.4);
            XYZgridBand.Width = (int)(XYZgridBand.Width * 1.4);
            LabgridBand.Width = (int)(LabgridBand.Width * 1.4);
            othergridBand.Width = (int)(othergridBand.Width * 1.4);

            // A static system event, so the handler fires for any display change while the program
            // runs.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            
            // Must run before the next lines: it assigns mainForm and creates the helpers that
            // wrap chart.
            InitData(f, meaIndex);

            // Canvas pen, brush and font that TextOut draws its peak arrows and labels with.
            chart.Canvas.Brush.Color = 0xFF;
            chart.Canvas.Pen.Color = 0xFF;
            chart.Canvas.Font.Color = 0xFFFFFF;
            chart.Canvas.Font.Bold = true;
            chart.Canvas.Font.Size = 10;

            // The chart's right-click menu belongs to the main form.
            chart.ContextMenuStrip = mainForm.chartControl;

            oldx = layoutControlItem1.Size.Width;
            oldy = layoutControlItem1.Size.Height;
        }

        public DataTable SeriesTable
        {
            get
            {
                return seriesTable;
            }
            set
            {
                seriesTable = value;
            }
        }
        public DataTable DataListTable
        {
            get
            {
                return dataListTable;
            }
            set
            {
                dataListTable = value;
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            MessageBox.Show("当前分辨率:" + Screen.PrimaryScreen.Bounds.Width + "×" + Screen.PrimaryScreen.Bounds.Height);
        }

        private void InitData(Form1 f, int meaIndex)
        {
            // One note list, three flag lists and four position groups: group 0 holds the notes
            // and groups 1 to 3 hold the flags.
            memoTextList = new List<TextBox>();

            memoFlagList = new List<IList<Label>>();
            for (int i = 0; i < 3; i++)
            {
                memoFlagList.Add(new List<Label>());
            }

            memoAxisList = new List<IList<double[]>>();
            for (int i = 0; i < 4; i++)
            {
                memoAxisList.Add(new List<double[]>());
            }

            // Kept for every later MorphoControl call; SetMeasurementPatternIndex replaces it.
            measurementPatternIndex = meaIndex;
            chroma = new Chroma();
            findPeaks = new SolbeRa.Arithmetic.FindPeaks();
            // axisControl and zoom both act directly on chart, so chart must already exist when
            // they are built.
            axisControl = new AxisControl(chart);

            zoom = new Zoom(chart);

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

            // Builds the per-spectrometer lists. Chart index = spectrometer index + 3: for
            // spectrometers 0 and 1 the live curves go to chart series 3 and 4.
            IList<int> openSpectrometerList = mainForm.MorphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            for (int i = 0; i < openSpectrometerList.Count; i++)
            {
                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, openSpectrometerList[i]));
                spectrometersList.Add(openSpectrometerList[i]);
                seriesList.Add(spectrometersList[i] + 3);
                activeSeriesIndexList.Add(i);
                sList.Add(seriesList[i]);
            }
            
            // The role lists need one -1 entry per spectrometer before any role can be assigned.
            countOfWorkedSpectrometers = spectrometersList.Count;
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                allBKIndexList.Add(-1);
                lightBKIndexList.Add(-1);
                sampleBKIndexList.Add(-1);
                lsIndexList.Add(-1);
            }
            colorIndex = 0;
            


            seriesInfoList = new List<ISeriesInfo>();

            // Order matters. AddSeriesInfo writes cieTable rows, so InitTables must come first.
            // SetSpectrometerList reads series names from seriesInfoList, so InitSeriesInfoList
            // must run before it.
            InitTables();
            InitSeriesInfoList();
            zoomMouseDown = false;
            // Starting values for smart detection and peak search, before the user drags new ones.
            threshold = 70000;
            peakBaseline = 0;

            // An interval of 1 ms and a Stop on the first tick make the timer a deferred single
            // call after the current event.
            memoTimer = new Timer();
            memoTimer.Enabled = false;
            memoTimer.Interval = 1;
            memoTimer.Tick += new EventHandler(memoTimer_Tick);

            SetSpectrometerList(openSpectrometerList);
            InitSeriesNameList();
            // Replaces the rows AddSeriesInfo wrote with one zero-filled row per working
            // spectrometer.
            InitCIETable();
            InitChromaChartSeries();
            
            openIndex = 0;
            m_checkStatus = true;

            // Allows several grid rows to be selected, which getSelectedRows reports.
            cieView.OptionsSelection.MultiSelect = true;
            cieView.OptionsSelection.UseIndicatorForSelection = true;
        }

        int[] index;

        /// <summary>
        /// Returns the grid's selected row handles and also keeps them in index.
        /// </summary>
        public int[] getSelectedRows()
        {
            
            index = cieView.GetSelectedRows();
            return index;
        }
        /// <summary>
        /// Builds one space-separated line for cieTable row i: series name, spectrometer name, then
        /// X to DC (columns 4 to 26), then L, a, b (30 to 32), then CCT, DW, Whiteness (27 to 29).
        /// Each value is followed by a space, trailing space included.
        /// </summary>
        public string getEachSelectedRows(int i)
        {
            String str="";

            // i is used as a position in cieTable, not as a grid row handle.
            DataRow dr = cieTable.Rows[i];
            str = dr.ItemArray[3].ToString() + " " + dr.ItemArray[2].ToString() + " ";
            // ItemArray has 33 entries, so Length - 6 is 27 and this loop covers columns 4 to 26.
            for (int j = 4; j < dr.ItemArray.Length-6; j++)
            {
                str = str + dr.ItemArray[j].ToString() + " ";
            }
            for (int j = 27+3; j < 30+3; j++)
            {
                str = str + dr.ItemArray[j].ToString() + " ";
            }
            for (int j = 27; j < 30; j++)
            {
                str = str + dr.ItemArray[j].ToString() + " ";
            }
            return str;
        }

        /// <summary>
        /// Checks each working spectrometer's wavelength range for the ciex2 standard. Intensities
        /// are all zero here, so only the wavelengths are tested. Failing spectrometers are named
        /// together in one message box, and nothing is shown when all pass.
        /// </summary>
        public void MessageShow()
        {
            string s = "";

            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                double[] intens = new double[wavelenList[i].Length];
                if (!chroma.IsDataValied(CIEType.ciex2, wavelenList[i], intens))
                    s = s + " " + seriesInfoList[activeSeriesIndexList[i]].GetSpectrometerName();
            }
            if (s!="") MessageBox.Show(s + " wavelength range is not available!");
        }

        /// <summary>
        /// Takes effect only at the next MorphoControl call; curves already shown are not
        /// recomputed here.
        /// </summary>
        public void SetMeasurementPatternIndex(int index)
        {
            measurementPatternIndex = index;
        }

        /// <summary>
        /// Rebuilds the four role lists from the states saved on the series. Each series is matched
        /// to a working spectrometer through its serial number, by that number's position in path.
        /// If several series share one role for one spectrometer, the last one wins. Series whose
        /// serial number is not among the working spectrometers get no role.
        /// </summary>
        private void RefreshSeriesStateList()
        {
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

            IList<string> path = new List<string>();
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                path.Add(mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, spectrometersList[i]));

            int seriesSize = seriesInfoList.Count;

            for (int i = 0; i < seriesSize; i++)
            {
                string workPath = seriesInfoList[i].GetSpectrometerSeiralNumber();
                switch (seriesInfoList[i].GetSeriesState())
                {
                    case "AllBK":
                        if (path.Contains(workPath))
                            allBKIndexList[path.IndexOf(workPath)] = i;
                        break;
                    case "SampleBK":
                        if (path.Contains(workPath))
                            sampleBKIndexList[path.IndexOf(workPath)] = i;
                        break;
                    case "LightBK":
                        if (path.Contains(workPath))
                            lightBKIndexList[path.IndexOf(workPath)] = i;
                        break;
                    case "LightSource":
                        if (path.Contains(workPath))
                            lsIndexList[path.IndexOf(workPath)] = i;
                        break;
                }
            }
        }

        /// <summary>
        /// Makes sl the working spectrometers. Its entries are spectrometer indexes and must be
        /// valid for seriesList, wavelengthList and activeSeriesIndexList.
        /// </summary>
        public void SetSpectrometerList(IList<int> sl)
        {
            spectrometersList.Clear();
            sList.Clear();
            wavelenList.Clear();
            activeSeriesName.Clear();

            countOfWorkedSpectrometers = sl.Count;
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                spectrometersList.Add(sl[i]);
                // sList is looked up through seriesList by spectrometer index. With sl = {1},
                // sList becomes {seriesList[1]}, which is chart series 4 at start.
                sList.Add(seriesList[spectrometersList[i]]);
                int size = wavelengthList[spectrometersList[i]].Length;
                // Copied element by element, so wavelenList does not share arrays with
                // wavelengthList.
                double[] waves = new double[size];
                for (int j = 0; j < size; j++)
                    waves[j] = wavelengthList[spectrometersList[i]][j];
                wavelenList.Add(waves);

                activeSeriesName.Add(seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].GetSeriesName());
            }

            // With no spectrometer left there are no wavelengths to take a range from, so a fixed
            // 200 to 1300 is used.
            if (countOfWorkedSpectrometers > 0)
                SetXDefaultRange();
            else
            {
                axisControl.XDefaultRange[0] = 200;
                axisControl.XDefaultRange[1] = 1300;
                axisControl.SetXDefaultRange();
            }
        }

        public IList<int> GetSpectrometerList()
        {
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
        /// In "Normal" mode counts is left as it is. In any other mode, counts is overwritten with
        /// the raw counts of spectrometer index, one element per entry of counts.
        /// </summary>
        public void GetRealSpectrum(int index, ref double[] counts)
        {
            string mode = axisControl.GetMode();
            switch (mode)
            {
                case "Normal":
                    return;
                default:
                    break;
            }
            int size = counts.Length;
            double[] sourceCounts = mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, index);
            for (int i = 0; i < size; i++)
                counts[i] = sourceCounts[i];
        }

        /// <summary>
        /// Creates the three tables and binds them. seriesTable and dataListTable feed grids on the
        /// main form; cieTable feeds this view's grid.
        /// </summary>
        private void InitTables()
        {
            seriesTable = new DataTable("SeriesTable");
            seriesTable.Columns.Add("ID", typeof(string));
            seriesTable.Columns.Add("Name", typeof(string));
            seriesTable.Columns.Add("Width", typeof(string));
            seriesTable.Columns.Add("State", typeof(object));
            seriesTable.Columns.Add("Visible", typeof(object));
            seriesTable.Columns.Add("Color", typeof(object));
            seriesTable.Columns.Add("SpectrometerSN", typeof(string));
            seriesTable.Columns.Add("SpectrometerIndex", typeof(string));
            // ID holds a chart series index, so one chart series has at most one row.
            seriesTable.PrimaryKey = new DataColumn[] { seriesTable.Columns[0] };
            mainForm.SeriesSet.DataSource = seriesTable;

            dataListTable = new DataTable("DataListTable");
            dataListTable.Columns.Add("No", typeof(string));
            dataListTable.Columns.Add("Wavelength", typeof(string));
            dataListTable.Columns.Add("Value", typeof(string));
            dataListTable.PrimaryKey = new DataColumn[] { dataListTable.Columns[0] };
            mainForm.DataListSet.DataSource = dataListTable;

            // Columns 4 to 32 take the 29 colour values in this order. AddSeriesInfo,
            // InitCIETable, DrawCIEChart and getEachSelectedRows address them by these positions.
            cieTable = new DataTable("CIETable");
            cieTable.Columns.Add("No", typeof(string));
            cieTable.Columns.Add("SpectrometerIndex", typeof(string));
            cieTable.Columns.Add("SpectrometerName", typeof(string));
            cieTable.Columns.Add("SeriesName", typeof(string));
            cieTable.Columns.Add("X", typeof(string));
            cieTable.Columns.Add("Y", typeof(string));
            cieTable.Columns.Add("Z", typeof(string));
            cieTable.Columns.Add("x", typeof(string));
            cieTable.Columns.Add("y", typeof(string));
            cieTable.Columns.Add("z", typeof(string));
            cieTable.Columns.Add("RA", typeof(string));
            cieTable.Columns.Add("R1", typeof(string));
            cieTable.Columns.Add("R2", typeof(string));
            cieTable.Columns.Add("R3", typeof(string));
            cieTable.Columns.Add("R4", typeof(string));
            cieTable.Columns.Add("R5", typeof(string));
            cieTable.Columns.Add("R6", typeof(string));
            cieTable.Columns.Add("R7", typeof(string));
            cieTable.Columns.Add("R8", typeof(string));
            cieTable.Columns.Add("R9", typeof(string));
            cieTable.Columns.Add("R10", typeof(string));
            cieTable.Columns.Add("R11", typeof(string));
            cieTable.Columns.Add("R12", typeof(string));
            cieTable.Columns.Add("R13", typeof(string));
            cieTable.Columns.Add("R14", typeof(string));
            cieTable.Columns.Add("R15", typeof(string));
            cieTable.Columns.Add("DC", typeof(string));
            cieTable.Columns.Add("CCT", typeof(string));
            cieTable.Columns.Add("DW", typeof(string));
            cieTable.Columns.Add("Whiteness", typeof(string));
            cieTable.Columns.Add("L", typeof(string));
            cieTable.Columns.Add("a", typeof(string));
            cieTable.Columns.Add("b", typeof(string));
            cieTable.PrimaryKey = new DataColumn[] { cieTable.Columns[0] };
            CIESet.DataSource = cieTable;
            // The DC value is kept in the table but its grid column is hidden.
            cieView.Columns.ColumnByName("DC").Visible = false;
        }

        /// <summary>
        /// Fills the pool with "000" to "999".
        /// </summary>
        private void InitSeriesNameList()
        {
            seriesNameDefaultList = new List<string>();
            int size = 1000;
            for (int i = 0; i < size; i++)
                seriesNameDefaultList.Add(GetString(i));
        }

        /// <summary>
        /// Drops the front name and returns the new front, so the first call gives "001". The pool
        /// starts with 1000 names, so calls give "001" to "998" in turn. Once two names remain, the
        /// pool is no longer consumed and every call returns "000".
        /// </summary>
        private string GetSeriesName()
        {
            if (seriesNameDefaultList.Count > 2)
            {
                seriesNameDefaultList.RemoveAt(0);
                return seriesNameDefaultList[0];
            }
            else
                return "000";
        }

        /// <summary>
        /// Left-pads with zeros to three digits: 7 gives "007" and 42 gives "042". Numbers of four
        /// or more digits are left as they are.
        /// </summary>
        private string GetString(int index)
        {
            string result = index.ToString();
            for (int i = result.Length; i < 3; i++)
                result = "0" + result;
            return result;
        }

        /// <summary>
        /// Picks one of six colour values by colorIndex modulo 6 and then advances colorIndex; a
        /// colorIndex of 7 gives the second value.
        /// </summary>
        private uint GetColor()
        {
            uint result = 0;
            switch (colorIndex % 6)
            {
                case 0:
                    result = 0x1E92CE;
                    break;
                case 1:
                    result = 0x9A866;
                    break;
                case 2:
                    result = 0x1B4CC8;
                    break;
                case 3:
                    result = 0xC8AD3A;
                    break;
                case 4:
                    result = 0x46C777;
                    break;
                case 5:
                    result = 0x173A98;
                    break;
            }
            colorIndex++;
            return result;
        }

        /// <summary>
        /// One live series per spectrometer in spectrometersList, named by its serial number, with
        /// its wavelengths and zero counts that ChartRefresh overwrites. Its chart index is the one
        /// seriesList holds for it; activeSeriesIndexList already holds its row.
        /// </summary>
        private void InitSeriesInfoList()
        {
            for (int i = 0; i < spectrometersList.Count; i++)
            {
                int s = spectrometersList[i];
                double[] waves = wavelengthList[s];
                AddSeriesInfo(ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, waves, new double[waves.Length],
                    mainForm.MorphoControl.GetSerialNumber(measurementPatternIndex, s), GetColor(), Default_Line_Width, axisControl.GetMode()), s);
            }
        }

        /// <summary>
        /// Adds info as a series (see ViewSeries.Add) with its cieTable row at the same position,
        /// filled from its chroma values; a series without them gets 29 zeros. Returns the row.
        /// </summary>
        private int AddSeriesInfo(ISeriesInfo info, int spectrometerIndex)
        {
            if (info.GetChromaInfo() == null)
                info.SetChromaInfo(new double[29]);
            DataRow dr = cieTable.NewRow();
            // The row count before the add, so No is the row's 0-based position; DeleteSeries
            // renumbers the rows after a removal.
            dr["No"] = cieTable.Rows.Count;
            dr["SpectrometerIndex"] = spectrometerIndex;
            dr["SpectrometerName"] = info.GetSpectrometerName();
            dr["SeriesName"] = info.GetSeriesName();
            // Columns 4 to 32 receive the 29 values as text with four decimals.
            for (int j = 0; j < 29; j++)
                dr[4 + j] = info.GetChromaInfo()[j].ToString("0.0000");
            cieTable.Rows.Add(dr);
            return ViewSeries.Add(chart, seriesTable, seriesInfoList, info, spectrometerIndex);
        }

        /// <summary>
        /// Follows MorphoControl after it enumerated the spectrometers again: the live series of the
        /// old ones go and one is added for each spectrometer of the pattern now. Other series stay,
        /// and their reference roles are matched to the spectrometers again by serial number.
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
                // The next free chart index and row. InitSeriesInfoList below adds the new live
                // series in this same order.
                seriesList.Add(chart.SeriesCount + i);
                activeSeriesIndexList.Add(seriesInfoList.Count + i);
                wavelengthList.Add(mainForm.MorphoControl.GetWavelength(measurementPatternIndex, sl[i]));
            }
            countOfWorkedSpectrometers = sl.Count;
            InitSeriesInfoList();
            // Ties the remaining reference series to the new spectrometers again by serial number.
            RefreshSeriesStateList();
            SetSpectrometerList(sl);
        }

        /// <summary>
        /// Adds a copy of each working spectrometer's current curve and colour values as a new
        /// series.
        /// </summary>
        public void AddSeries()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
                AddSnapshot(i, false);
        }

        /// <summary>
        /// Adds the current curve of working spectrometer i as a series, with its raw counts so that
        /// ResetSeriesInfo can recompute it in another pattern, and returns its row. With origin the
        /// curve is the raw counts themselves, which is what backgrounds and light sources hold, and
        /// no colour values are copied.
        /// </summary>
        private int AddSnapshot(int i, bool origin)
        {
            int s = spectrometersList[i];
            // Kept on the snapshot in both cases, so ResetSeriesInfo can recompute it later from
            // raw counts.
            double[] raw = mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, s);
            ISeriesInfo info = ViewSeries.Create(mainForm.MorphoControl, measurementPatternIndex, s, wavelenList[i],
                origin ? raw : ViewSeries.Values(chart, sList[i]), GetSeriesName(), GetColor(), Default_Line_Width, origin ? "Normal" : axisControl.GetMode());
            info.SetOriginValues(raw);
            // Takes the colour values of the spectrometer's live curve, so the grid row of the
            // snapshot shows the values in effect when it was taken.
            if (!origin && seriesInfoList[activeSeriesIndexList[s]].GetChromaInfo() != null)
                info.SetChromaInfo(seriesInfoList[activeSeriesIndexList[s]].GetChromaInfo());
            return AddSeriesInfo(info, s);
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
                // The row returned by AddSnapshot is a position in seriesTable. The handler below
                // finds the row again by its chart index and applies the role.
                seriesTable.Rows[row]["State"] = state;
                SeriesViewCellValueChanged("State", seriesInfoList[row].GetSeriesIndex());
            }
        }

        public void SetBK()
        {
            SetReference("AllBK");
        }

        public void SetLBK()
        {
            SetReference("LightBK");
        }

        public void SetSBK()
        {
            SetReference("SampleBK");
        }

        public void SetLS()
        {
            SetReference("LightSource");
        }

        /// <summary>
        /// Adds the series read from a file, with the colour values saved with them. Each row
        /// belongs to the working spectrometer with the same serial number, or to the first one.
        /// Their infos get spectrometer index -1: no raw counts come with them, so a change of
        /// pattern leaves their curves as saved. ClearOpenSeries removes them again.
        /// </summary>
        public void SetOpenSeriesInfoList(IList<ISeriesInfo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Spectrometer whose serial number matches the saved one.
                int s = ViewSeries.FindSpectrometer(mainForm.MorphoControl, measurementPatternIndex, spectrometersList, list[i].GetSpectrometerSeiralNumber());
                list[i].SetSpectrometerIndex(-1);
                // openSeriesList holds chart indexes, the same kind of value as the seriesTable ID
                // column.
                openSeriesList.Add(seriesInfoList[AddSeriesInfo(list[i], s)].GetSeriesIndex());
            }
        }

        /// <summary>
        /// Copies each live curve's values from the chart, together with the current raw counts,
        /// into its series info. Afterwards snapshots, the data list and role assignments read
        /// current data.
        /// </summary>
        public void RefreshActiveSeriesInfo()
        {
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                int size = wavelenList[i].Length;
                double[] current_time_count = new double[size];

                for (int j = 0; j < size; j++)
                    current_time_count[j] = chart.Series(sList[i])[j];
                
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetYValues(current_time_count);
                seriesInfoList[activeSeriesIndexList[spectrometersList[i]]].SetOriginValues(mainForm.MorphoControl.GetOriginCounts(measurementPatternIndex, spectrometersList[i]));
            }
        }

        /// <summary>
        /// Linear search for the row whose ID equals the main form's selected ID; returns -1 if
        /// none matches. It walks seriesInfoList.Count rows, which relies on the tables staying the
        /// same length.
        /// </summary>
        private int GetSelectSeriesRowIndex()
        {
            int indexR = -1;
            string sid = mainForm.GetSelectSeriesID();
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                if (dr["ID"].ToString() == sid)
                {
                    indexR = i;
                    break;
                }
            }
            return indexR;
        }

        /// <summary>
        /// Same search for a given ID; returns -1 when no row matches.
        /// </summary>
        private int GetSelectSeriesRowIndex(string id)
        {
            int indexR = -1;
            for (int i = 0; i < seriesInfoList.Count; i++)
            {
                DataRow dr = seriesTable.Rows[i];
                if (dr["ID"].ToString() == id)
                {
                    indexR = i;
                    break;
                }
            }
            return indexR;
        }

        /// <summary>
        /// index is a working position: the visibility flag goes to the live curve's row and the
        /// chart series follows it.
        /// </summary>
        public void ChangeActiveSeriesActive(int index, bool active)
        {
            DataRow dr = seriesTable.Rows[activeSeriesIndexList[index]];
            dr["Visible"] = active;
            chart.Series(seriesList[index]).Active = active;
            
        }

        /// <summary>
        /// Turning on always shows the threshold line (chart series 1). Turning off leaves it as
        /// the main form's smart-threshold display option says.
        /// </summary>
        public void ChangeThresholdSeriesActive(bool active)
        {
            if (active)
                chart.Series(1).Active = active;
            else
                chart.Series(1).Active = (bool)mainForm.smartThreshDisplay.EditValue;
        }

        /// <summary>
        /// Chart series 2 is the baseline line.
        /// </summary>
        public void ChangeBaselineSeriesActive(bool active)
        {
            chart.Series(2).Active = active;
        }

        /// <summary>
        /// Toggles a series: the Visible flag in its row and its chart series' Active flag flip
        /// together.
        /// </summary>
        public void ChangeSeriesActive(string id)
        {
            int dataIndex = GetSelectSeriesRowIndex(id);
            DataRow dr = seriesTable.Rows[dataIndex];
            int viewIndex = System.Convert.ToInt32(dr["ID"]);
            if ((bool)dr["Visible"])
            {
                dr["Visible"] = false;
                chart.Series(viewIndex).Active = false;
            }
            else
            {
                dr["Visible"] = true;
                chart.Series(viewIndex).Active = true;
            }
        }

        public void ChangeSeriesActive(bool active)
        {
            // The selected ID is a chart index; -1 means nothing is selected and nothing changes.
            int viewIndex = System.Convert.ToInt32(mainForm.GetSelectSeriesID());
            if (viewIndex != -1)
                chart.Series(viewIndex).Active = active;
        }

        public void ChangeSeriesActive(int index, bool active)
        {
            if (index != -1)
            {
                chart.Series(index).Active = active;
            }
        }

        /// <summary>
        /// Puts a series back to the visibility its row records. Series with no row are left as
        /// they are.
        /// </summary>
        public void EndFlashSeries(int index)
        {
            int dataIndex = GetSelectSeriesRowIndex(index.ToString());
            if (dataIndex > -1)
            {
                DataRow dr = seriesTable.Rows[dataIndex];
                chart.Series(index).Active = (bool)dr["Visible"];
            }            
        }

        /// <summary>
        /// Goes through every row, live curves included, and turns each chart series on or off; the
        /// Visible flags in seriesTable stay as they were.
        /// </summary>
        public void ChangeAllSeriesAcitve(bool active)
        {
             int size = seriesTable.Rows.Count;
             for (int i = 0; i < size; i++)
             {
                 DataRow dr = seriesTable.Rows[i];
                 int index = System.Convert.ToInt32(dr["ID"]);
                 chart.Series(index).Active = active;
             }
        }

        public bool GetSelectedSeriesActive()
        {
            int index = System.Convert.ToInt32(mainForm.GetSelectSeriesID());
            return chart.Series(index).Active;
        }

        /// <summary>
        /// Live curves cannot be deleted. Any other series is deletable when IsNotSpecialSeries
        /// accepts its row, and that check hides background series that the current pattern does
        /// not use.
        /// </summary>
        private bool IsCanDelete(int index)
        {
            bool result = true;
            if (sList.Contains(index))
                result = false;
            else
            {
                int dataIndex = GetSelectSeriesRowIndex(index.ToString());
                result = IsNotSpecialSeries(dataIndex);
            }
            return result;
        }

        /// <summary>
        /// Deletes chart series index together with its seriesTable row, info and cieTable row. Any
        /// role the row held is cleared in MorphoControl. Every stored row index and chart index
        /// above the removed ones is then lowered by one. Returns false, changing nothing, when
        /// IsCanDelete refuses.
        /// </summary>
        public bool DeleteSeries(int index)
        {
            if (IsCanDelete(index))
            {
                int size = seriesTable.Rows.Count;
                for (int i = 0; i < size; i++)
                {
                    DataRow dataRow = seriesTable.Rows[i];
                    if (System.Convert.ToInt32(dataRow["ID"]) == index)
                    {
                        DataRow drCIE = cieTable.Rows[i];
                        int no = System.Convert.ToInt32(drCIE["No"]);
                        // Rows after the removed one have their No lowered. Deleting No 2 of 0..4
                        // leaves 0, 1, 2, 3.
                        cieTable.Rows.RemoveAt(i);

                        for (int j = 0; j < cieTable.Rows.Count; j++)
                        {
                            drCIE = cieTable.Rows[j];
                            if (System.Convert.ToInt32(drCIE["No"]) > no)
                                drCIE["No"] =  System.Convert.ToInt32(drCIE["No"]) - 1;
                        }

                        // Also kept in the spectrometerIndex field, which
                        // SeriesViewCellValueChanged overwrites as well.
                        spectrometerIndex = System.Convert.ToInt32(dataRow["SpectrometerIndex"]);
                        int spectrometerCount = wavelengthList.Count;
                        // A role held by the removed row is cleared in MorphoControl first. Then
                        // every role row above i moves down one, because seriesInfoList loses row
                        // i. The same two steps follow for each of the four roles.
                        if (allBKIndexList[spectrometerIndex] == i)
                        {
                            mainForm.MorphoControl.ClearBK(measurementPatternIndex, spectrometerIndex);
                            allBKIndexList[spectrometerIndex] = -1;
                        }

                        for (int j = 0; j < spectrometerCount; j++)
                        {
                            if (allBKIndexList[j] > i)
                                allBKIndexList[j]--;
                        }

                        if (lightBKIndexList[spectrometerIndex] == i)
                        {
                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                            lightBKIndexList[spectrometerIndex] = -1;
                        }

                        for (int j = 0; j < spectrometerCount; j++)
                        {
                            if (lightBKIndexList[j] > i)
                                lightBKIndexList[j]--;
                        }

                        if (sampleBKIndexList[spectrometerIndex] == i)
                        {
                            mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                            sampleBKIndexList[spectrometerIndex] = -1;
                        }

                        for (int j = 0; j < spectrometerCount; j++)
                        {
                            if (sampleBKIndexList[j] > i)
                                sampleBKIndexList[j]--;
                        }

                        if (lsIndexList[spectrometerIndex] == i)
                        {
                            mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                            lsIndexList[spectrometerIndex] = -1;
                        }

                        for (int j = 0; j < spectrometerCount; j++)
                        {
                            if (lsIndexList[j] > i)
                                lsIndexList[j]--;
                        }

                        // Live-curve rows above i move down too, so activeSeriesIndexList keeps
                        // pointing at the same curves.
                        for (int j = 0; j < activeSeriesIndexList.Count; j++)
                        {
                            if (activeSeriesIndexList[j] > i)
                                activeSeriesIndexList[j]--;
                        }

                        // Removed last among the row data, so that the row lookups above still saw
                        // row i.
                        seriesTable.Rows.RemoveAt(i);
                        seriesInfoList.RemoveAt(i);

                        break;
                    }
                }

                // The chart renumbers the series above index. The IDs and series indexes of the
                // remaining rows are lowered to match: deleting series 5 makes series 6 and 7
                // become 5 and 6.
                chart.RemoveSeries(index);
                size--;
                for (int i = 0; i < size; i++)
                {
                    DataRow dataRow = seriesTable.Rows[i];
                    if (System.Convert.ToInt32(dataRow["ID"]) > index)
                    {
                        int v = System.Convert.ToInt32(dataRow["ID"]);
                        dataRow["ID"] = v - 1;
                        seriesInfoList[i].SetSeriesIndex(System.Convert.ToInt32(dataRow["ID"]));
                    }
                }

                // Open-file, live and working chart indexes are shifted the same way; a removed
                // open-file series also leaves openSeriesList.
                if (openSeriesList.Contains(index))
                    openSeriesList.Remove(index);

                for (int i = 0; i < openSeriesList.Count; i++)
                {
                    if (openSeriesList[i] > index)
                        openSeriesList[i]--;
                }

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
            else
                return false;
        }

        private void RemoveSeries(int id)
        {
            if (id > 2)
            {
                chart.RemoveSeries(id);
                int size = seriesTable.Rows.Count;
                for (int i = 0; i < size; i++)
                {
                    DataRow dr = seriesTable.Rows[i];
                    int v = System.Convert.ToInt32(dr["ID"]);
                    if (v > id)
                    {
                        dr["ID"] = v - 1;
                        seriesInfoList[i].SetSeriesIndex(System.Convert.ToInt32(dr["ID"]));

                        DataRow drCie = cieTable.Rows[i];
                        drCie["No"] = System.Convert.ToInt32(drCie["No"]) - 1;
                    }
                }

                for (int i = 0; i < seriesList.Count; i++)
                {
                    if (seriesList[i] > id)
                        seriesList[i]--;
                }
            }


        }

        /// <summary>
        /// Returns the list itself, so changes made by the caller reach this view.
        /// </summary>
        public IList<ISeriesInfo> GetSeriesInfoList()
        {
            return seriesInfoList;
        }

        public void ClearOpenSeries()
        {
            // Walks backwards because each DeleteSeries removes its entry and lowers the ones
            // above it; every entry is read only after the deletions above it.
            for (int i = openSeriesList.Count - 1; i >= 0; i--)
            {
                DeleteSeries(openSeriesList[i]);
            }
        }

        /// <summary>
        /// Writes the data list as text lines of wavelength, a tab, then value, in the text the
        /// data list holds (two and four decimals).
        /// </summary>
        public void SaveSeries(string filename)
        {
            StreamWriter sw = new StreamWriter(filename);
            int size = dataListTable.Rows.Count;
            for (int i = 0; i < size; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                sw.WriteLine(dr[1].ToString() + "\t" + dr[2].ToString());
            }

            sw.Close();
        }

        /// <summary>
        /// w asks for wavelengths and v for values. Both give tab-separated pairs per line; one
        /// gives a single column; neither copies nothing.
        /// </summary>
        public void CopyToClipboard(int id, bool w, bool v)
        {
            //Copy to clipboard
            int count = dataListTable.Rows.Count;
            double[] wavelength = new double[count];
            double[] counts = new double[count];
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dataListTable.Rows[i];
                wavelength[i] = System.Convert.ToDouble(dr[1]);
                counts[i] = System.Convert.ToDouble(dr[2]);
            }

            if (w && v)
            {
                Copy(wavelength, counts);
            }
            else if (w)
            {
                Copy(wavelength);
            }
            else if (v)
            {
                Copy(counts);
            }
        }

        /// <summary>
        /// One value per line, four decimals, lines joined with CR LF.
        /// </summary>
        private void Copy(double[] d)
        {
            int size = d.Length;
            string result = d[0].ToString("0.0000");
            for (int i = 1; i < size; i++)
                result = result + "\r\n" + d[i].ToString("0.0000");
            Clipboard.SetText(result);
        }

        /// <summary>
        /// Wavelength with two decimals, a tab, then the count with four decimals, one pair per
        /// line.
        /// </summary>
        private void Copy(double[] w,double[] c)
        {
            int size = w.Length;
            string result = w[0].ToString("0.00") + "\t" + c[0].ToString("0.0000");
            for (int i = 1; i < size; i++)
                result = result + "\r\n" + w[i].ToString("0.00") + "\t" + c[i].ToString("0.0000");
            Clipboard.SetText(result);
        }

        /// <summary>
        /// Recomputes every ordinary series that has a spectrometer, after a change of pattern.
        /// MorphoControl converts its saved raw counts with its integration time into the current
        /// pattern's mode, and the result goes to the info and to the chart. Series opened from
        /// files have index -1 and keep their curves. Series that IsNotSpecialSeries rejects are
        /// hidden instead.
        /// </summary>
        public void ResetSeriesInfo()
        {
            int size = seriesInfoList.Count;            
            for (int i = 0; i < size; i++)
            {
                if (IsNotSpecialSeries(i))
                {
                    int index = seriesInfoList[i].GetSpectrometerIndex();
                    if (index > -1)
                    {
                        double[] count = mainForm.MorphoControl.GetModeCounts(measurementPatternIndex, index, seriesInfoList[i].GetOriginCounts(), seriesInfoList[i].GetIntegrationTime());
                        seriesInfoList[i].SetYValues(count);                       
                        int s = count.Length;
                        for (int j = 0; j < s; j++)
                            chart.Series(seriesInfoList[i].GetSeriesIndex()).YValues[j] = count[j];
                    }
                }
            }
        }

        /// <summary>
        /// Says whether a series counts as an ordinary curve for the current pattern type. Series
        /// without a spectrometer (-1) always do. In OriginPattern every series does. Irradiance
        /// and WithoutBK also accept None, LightSource and SampleBK. The four ratio patterns accept
        /// only None. A rejected series is hidden by SetSpecialSeries as a side effect. An unknown
        /// pattern type returns false without hiding anything.
        /// </summary>
        private bool IsNotSpecialSeries(int index)
        {
            if (seriesInfoList[index].GetSpectrometerIndex() > -1)
            {
                bool result = false;
                string st=seriesInfoList[index].GetSeriesState();
                switch (mainForm.MorphoControl.GetMeasurementPatternType(measurementPatternIndex))
                {                    
                    case "OriginPattern":
                        result = true;
                        break;
                    case "IrradiancePattern":
                    case "WithoutBKPattern":
                        if (st == "None")
                            result = true;
                        else if (st == "LightSource" || st == "SampleBK")
                            result = true;
                        else
                            SetSpecialSeries(index, false);
                        break;
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        if (st == "None")
                            result = true;
                        else
                            SetSpecialSeries(index, false);
                            break;
                }
                return result;
            }
            else
                return true;
        }

        /// <summary>
        /// index is a row, turned into the chart index and back into a row through the ID lookup;
        /// the Visible flag and the chart series change together.
        /// </summary>
        private void SetSpecialSeries(int index, bool active)
        {
            int seriesIndex = seriesInfoList[index].GetSeriesIndex();
            int dataRowIndex = GetSelectSeriesRowIndex(seriesIndex.ToString());
            DataRow dr = seriesTable.Rows[dataRowIndex];
            dr["Visible"] = active;
            chart.Series(seriesIndex).Active = active;
        }

        /// <summary>
        /// Copies the given series details into the main form's info fields; all values arrive as
        /// text.
        /// </summary>
        public void SetMainformSeriesInfo(string sname, string sn, string sename, string ave, string bxr, string intTime, string wstart, string wend)
        {
            mainForm.specName.Text = sname;
            mainForm.specSN.Text = sn;
            mainForm.seriesName.Text = sename;
            mainForm.specAverage.Text = ave;
            mainForm.specBox.Text = bxr;
            if (sname == "PG2000-pro")
            {
                int time = int.Parse(intTime);
                int remainer = time % 10;
                if (remainer > 2.5 || remainer > 7.5)
                    mainForm.specIntTime.Text = (time + 5 - remainer).ToString();
                else
                    mainForm.specIntTime.Text = (time - remainer).ToString();
            }
            else
            {
                mainForm.specIntTime.Text = intTime;
            }
            mainForm.waveStart.Text = wstart;
            mainForm.waveEnd.Text = wend;
        }
        /// <summary>
        /// index picks the parameter: 1 is average, 2 is BXR, 3 is integration time in ms. Each
        /// entry of row is a position in activeSeriesIndexList, and the value goes to the live
        /// curve stored there.
        /// </summary>
        public void ChangeActiveSeriesParas(int index, int value, int[] row)
        {
            int size = row.Length;
            switch (index)
            {
                case 1:
                    for (int i = 0; i < size; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerAverage(value);
                    break;
                case 2:
                    for (int i = 0; i < size; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerBXR(value);
                    break;
                case 3:
                    for (int i = 0; i < size; i++)
                        seriesInfoList[activeSeriesIndexList[row[i]]].SetSpectrometerIntegratioTime(value, "ms");
                    break;
            }
        }
              

        /// <summary>
        /// Shows the selected series, or the first row when nothing is selected, in the info fields
        /// and the data list. With no rows it returns without changes. datalistIndex remembers the
        /// row for DrawMemo and DrawLine.
        /// </summary>
        public void RefreshSeriesInfo()
        {
            int indexR = GetSelectSeriesRowIndex();
            if (indexR == -1)
            {
                if (seriesTable.Rows.Count > 0)
                    indexR = 0;
                else
                    return;
            }
            datalistIndex = indexR;
            SetMainformSeriesInfo(seriesInfoList[indexR].GetSpectrometerName(), seriesInfoList[indexR].GetSpectrometerSeiralNumber(), seriesInfoList[indexR].GetSeriesName(), seriesInfoList[indexR].GetAverage().ToString(), seriesInfoList[indexR].GetWindowsOfBox().ToString(), seriesInfoList[indexR].GetIntegrationTime().ToString(), seriesInfoList[indexR].GetWavelengthRangeStart(), seriesInfoList[indexR].GetWavelengthRangeEnd());
            RefreshDataList(indexR);
        }

        /// <summary>
        /// One data-list row per point: No is the point index, wavelength has two decimals and
        /// value has four.
        /// </summary>
        private void RefreshDataList(int index)
        {
            dataListTable.Clear();
            double[] waves = seriesInfoList[index].GetWavelength();
            double[] counts = seriesInfoList[index].GetCounts();
            int size = waves.Length;
            for (int i = 0; i < size; i++)
            {
                dataListTable.Rows.Add(new object[] { i, waves[i].ToString("0.00"), counts[i].ToString("0.0000") });
            }
        }

        /// <summary>
        /// Applies an edit of column s in the seriesTable row whose ID is index. "Wd" sets the pen
        /// width, "Color" the colour, "Name" the name, and "State" the reference role. Only the
        /// first matching row is handled; the method then returns.
        /// </summary>
        public void SeriesViewCellValueChanged(string s, int index)
        {
            int size = seriesTable.Rows.Count;
            for (int i = 0; i < size; i++)
            {
                DataRow dataRow = seriesTable.Rows[i];
                if (System.Convert.ToInt32(dataRow["ID"]) == index)
                {
                    spectrometerIndex = System.Convert.ToInt32(dataRow["SpectrometerIndex"]);
                    switch (s)
                    {
                        case "Wd":
                            // The chart's pen width is then copied back, so the info holds the
                            // width the chart accepted.
                            chart.Series(index).Pen.Width = System.Convert.ToInt32(dataRow["Width"]);
                            seriesInfoList[i].SetSeriesWidth(chart.Series(index).Pen.Width);
                            break;
                        case "Color":
                            Color c = (Color)dataRow["Color"];
                            uint r = System.Convert.ToUInt32(c.R);
                            uint g = System.Convert.ToUInt32(c.G);
                            uint b = System.Convert.ToUInt32(c.B);
                            // The chart takes colour as blue * 65536 + green * 256 + red. Red 10,
                            // green 20, blue 30 gives 1971210.
                            uint color = b * 256 * 256 + g * 256 + r;
                            chart.Series(index).Color = color;
                            seriesInfoList[i].SetSeriesColor(color);
                            break;
                        case "Name":
                            seriesInfoList[i].SetSeriesName(dataRow["Name"].ToString());
                            // The chart series name combines the series name and the
                            // spectrometer's serial number.
                            chart.Series(seriesInfoList[i].GetSeriesIndex()).Name = "S_" + seriesInfoList[i].GetSeriesName() + "_" + seriesInfoList[i].GetSpectrometerSeiralNumber();
                            DataRow dri = cieTable.Rows[i];
                            dri["SeriesName"] = dataRow["Name"];
                            break;
                        case "State":
                            // Live curves cannot take a role; their state is reset at once.
                            if (sList.Contains(index))
                            {
                                dataRow["State"] = "None";
                            }
                            else
                            {
                                string state = dataRow["State"].ToString();
                                switch (state)
                                {
                                    // Releases whichever single role this row held, both in
                                    // MorphoControl and in the role list.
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
                                    // AllBK serves as both light and sample background. Rows
                                    // holding AllBK, LightBK or SampleBK for this spectrometer are
                                    // reset to None, a LightSource role on this row is dropped,
                                    // and both backgrounds are then set from this row's counts.
                                    case "AllBK":
                                        if (allBKIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow bkrr = seriesTable.Rows[allBKIndexList[spectrometerIndex]];
                                            bkrr["State"] = "None";
                                            seriesInfoList[allBKIndexList[spectrometerIndex]].SetSeriesState(bkrr["State"].ToString());
                                        }
                                        if (lightBKIndexList[spectrometerIndex] != -1)
                                        {
                                            if (lightBKIndexList[spectrometerIndex] != i)
                                            {
                                                DataRow lbkr = seriesTable.Rows[lightBKIndexList[spectrometerIndex]];
                                                lbkr["State"] = "None";
                                                seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(lbkr["State"].ToString());
                                            }
                                            lightBKIndexList[spectrometerIndex] = -1;
                                        }
                                        if (sampleBKIndexList[spectrometerIndex] != -1)
                                        {
                                            if (sampleBKIndexList[spectrometerIndex] != i)
                                            {
                                                DataRow sbkr = seriesTable.Rows[sampleBKIndexList[spectrometerIndex]];
                                                sbkr["State"] = "None";
                                                seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(sbkr["State"].ToString());
                                            }
                                            sampleBKIndexList[spectrometerIndex] = -1;
                                        }
                                        if (lsIndexList[spectrometerIndex] == i)
                                        {
                                            mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                            seriesInfoList[lsIndexList[spectrometerIndex]].SetSeriesState("None");
                                            lsIndexList[spectrometerIndex] = -1;
                                        }
                                        allBKIndexList[spectrometerIndex] = i;
                                        mainForm.MorphoControl.SetLightBK(measurementPatternIndex, System.Convert.ToInt32(dataRow["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                        mainForm.MorphoControl.SetSampleBK(measurementPatternIndex, System.Convert.ToInt32(dataRow["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                        seriesInfoList[i].SetSeriesState("AllBK");
                                        break;
                                    // If this row was AllBK, only its sample half is cleared, so
                                    // its light background stays. If another row was AllBK, that
                                    // row becomes SampleBK and keeps its sample role: AllBK at row
                                    // 5, then LightBK on row 7, leaves row 5 SampleBK and row 7
                                    // LightBK.
                                    case "LightBK":
                                        if (allBKIndexList[spectrometerIndex] == i)
                                            mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                        else if (allBKIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow bkrr = seriesTable.Rows[allBKIndexList[spectrometerIndex]];
                                            bkrr["State"] = "SampleBK";
                                            sampleBKIndexList[spectrometerIndex] = allBKIndexList[spectrometerIndex];
                                            seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(bkrr["State"].ToString());
                                        }
                                        allBKIndexList[spectrometerIndex] = -1;
                                        if (lightBKIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow lbkr = seriesTable.Rows[lightBKIndexList[spectrometerIndex]];
                                            lbkr["State"] = "None";
                                            seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(lbkr["State"].ToString());
                                        }
                                        if (sampleBKIndexList[spectrometerIndex] == i)
                                        {
                                            mainForm.MorphoControl.ClearSampleBK(measurementPatternIndex, spectrometerIndex);
                                            sampleBKIndexList[spectrometerIndex] = -1;
                                        }
                                        if (lsIndexList[spectrometerIndex] == i)
                                        {
                                            mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                            lsIndexList[spectrometerIndex] = -1;
                                        }
                                        lightBKIndexList[spectrometerIndex] = i;
                                        mainForm.MorphoControl.SetLightBK(measurementPatternIndex, System.Convert.ToInt32(dataRow["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                        seriesInfoList[i].SetSeriesState("LightBK");
                                        break;
                                    // The mirror of LightBK. This row's AllBK keeps only its
                                    // sample half; another row's AllBK becomes LightBK. The
                                    // previous SampleBK row goes to None.
                                    case "SampleBK":
                                        if (allBKIndexList[spectrometerIndex] == i)
                                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                        else if (allBKIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow bkrr = seriesTable.Rows[allBKIndexList[spectrometerIndex]];
                                            bkrr["State"] = "LightBK";
                                            lightBKIndexList[spectrometerIndex] = allBKIndexList[spectrometerIndex];
                                            seriesInfoList[lightBKIndexList[spectrometerIndex]].SetSeriesState(bkrr["State"].ToString());
                                        }
                                        allBKIndexList[spectrometerIndex] = -1;
                                        if (sampleBKIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow sbkr = seriesTable.Rows[sampleBKIndexList[spectrometerIndex]];
                                            sbkr["State"] = "None";
                                            seriesInfoList[sampleBKIndexList[spectrometerIndex]].SetSeriesState(sbkr["State"].ToString());
                                        }
                                        if (lightBKIndexList[spectrometerIndex] == i)
                                        {
                                            mainForm.MorphoControl.ClearLightBK(measurementPatternIndex, spectrometerIndex);
                                            lightBKIndexList[spectrometerIndex] = -1;
                                        }
                                        if (lsIndexList[spectrometerIndex] == i)
                                        {
                                            mainForm.MorphoControl.ClearLS(measurementPatternIndex, spectrometerIndex);
                                            lsIndexList[spectrometerIndex] = -1;
                                        }
                                        sampleBKIndexList[spectrometerIndex] = i;
                                        mainForm.MorphoControl.SetSampleBK(measurementPatternIndex, System.Convert.ToInt32(dataRow["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                        seriesInfoList[i].SetSeriesState("SampleBK");
                                        break;
                                    // Any background role this row held is cleared first. The
                                    // previous light-source row goes to None, and this row's
                                    // counts become the light source.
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
                                        if (lsIndexList[spectrometerIndex] != -1)
                                        {
                                            DataRow BKrrr = seriesTable.Rows[lsIndexList[spectrometerIndex]];
                                            BKrrr["State"] = "None";
                                            seriesInfoList[lsIndexList[spectrometerIndex]].SetSeriesState(BKrrr["State"].ToString());
                                        }
                                        lsIndexList[spectrometerIndex] = i;
                                        mainForm.MorphoControl.SetLS(measurementPatternIndex, System.Convert.ToInt32(dataRow["SpectrometerIndex"]), seriesInfoList[i].GetCounts(), seriesInfoList[i].GetIntegrationTime());
                                        seriesInfoList[i].SetSeriesState("LightSource");
                                        break;
                                }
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

        /// <summary>
        /// Two lists of four strings, one for the x axis and one for the y axis: label, minimum,
        /// maximum, increment.
        /// </summary>
        public IList<IList<string>> GetChartList()
        {
            IList<IList<string>> result = new List<IList<string>>();
            IList<string> cx = new List<string>();
            cx.Add("Wavelength");
            cx.Add(chart.Axis.Bottom.Minimum.ToString());
            cx.Add(chart.Axis.Bottom.Maximum.ToString());
            cx.Add(chart.Axis.Bottom.Increment.ToString());
            IList<string> cy = new List<string>();
            cy.Add(axisControl.GetLeftAxisLabel());
            cy.Add(chart.Axis.Left.Minimum.ToString());
            cy.Add(chart.Axis.Left.Maximum.ToString());
            cy.Add(chart.Axis.Left.Increment.ToString());
            result.Add(cx);
            result.Add(cy);
            return result;
        }

        /// <summary>
        /// Default x range: the lowest first wavelength and the highest last wavelength over the
        /// working spectrometers. Both are rounded to two decimals through text and padded by 10.
        /// Ranges 200.123 to 1100.456 and 340 to 1020 give 190.12 to 1110.46.
        /// </summary>
        private void SetXDefaultRange()
        {
            double min = 2500;
            double max = 0;
            double[] startlist = new double[countOfWorkedSpectrometers];
            double[] endlist = new double[countOfWorkedSpectrometers];

            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                startlist[i] = wavelengthList[spectrometersList[i]][0];
                endlist[i] = wavelengthList[spectrometersList[i]][wavelengthList[spectrometersList[i]].Length - 1];
            }
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                if (startlist[i] < min)
                    min = startlist[i];
                if (endlist[i] > max)
                    max = endlist[i];
            }
            
            axisControl.XDefaultRange[0] = System.Convert.ToDouble(min.ToString("0.00"))-10;
            axisControl.XDefaultRange[1] = System.Convert.ToDouble(max.ToString("0.00"))+10;
          
            axisControl.SetXDefaultRange();
        }

        /// <summary>
        /// Every range change starts memoTimer, so notes and flags follow the new axes.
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
        /// Fits y to the active curves from chart index 3 up, so the reserved series do not count.
        /// The range is widened by a twentieth below and a tenth above: counts from 100 to 2100
        /// give 0 to 2300.
        /// </summary>
        private void SetYBest()
        {
            double max = -1000;
            double min = 65535;

            int size = chart.SeriesCount;
            for (int i = 3; i < size; i++)
            {
                if (chart.Series(i).Active)
                {
                    int count = chart.Series(i).YValues.Count;
                    for (int j = 0; j < count; j++)
                    {
                        double v = chart.Series(i)[j];
                        if (v > max)
                            max = v;
                        if (v < min)
                            min = v;
                    }
                }
            }
            if (spectrometersList.Count > 0)
            {
                double newMin = min - (max - min) / 20;
                double newMax = max + (max - min) / 10;
                SetYRange(newMin, newMax);
            }
        }

        public void SetXRange(double from,double to)
        {
            axisControl.SetXRange(from,to);
            memoTimer.Start();
        }

        public void SetYRange(double from,double to)
        {
            axisControl.SetYRange(from,to);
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
        /// Maps the pattern to an axis mode, then stamps that mode on every live curve so later
        /// snapshots carry it.
        /// </summary>
        public void SetMode(MeasurementPatternType m)
        {
            switch (m)
            {
                case MeasurementPatternType.OriginPattern:
                    axisControl.SetOriginMode();
                    break;
                case MeasurementPatternType.IrradiancePattern:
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
                case MeasurementPatternType.WithoutBKPattern:
                    axisControl.SetIrMode();
                    break;
            }
            for (int i = 0; i < activeSeriesIndexList.Count; i++)
                seriesInfoList[activeSeriesIndexList[i]].SetSeriesMode(axisControl.GetMode());
        }

        /// <summary>
        /// Labels the peaks of the selected series, or of the first row when nothing is selected.
        /// Smoothing "low", "middle" and "high" become 1 to 3, and any other text becomes 0. The
        /// chart is redrawn first, which removes the labels of an earlier run.
        /// </summary>
        public void FindPeaks(double slopeThreshold, int smoothwidth, int peakgroup, string smoothtype)
        {
            chart.Refresh();
            chart.Canvas.BackMode = TeeChart.ECanvasBackMode.cbmTransparent;
            
            int smoothtype_int = 0;
            switch (smoothtype )
            {
                    case "low":
                    smoothtype_int = 1;
                    break;
                    case "middle":
                    smoothtype_int = 2;
                    break;
                    case "high":
                    smoothtype_int = 3;
                    break;
              }    

            int index = GetSelectSeriesRowIndex();
            if (index == -1)
            {
                if (mainForm.seriesView.RowCount != 0)
                    index = 0;
                else
                    return;
            }

            TextOut(seriesInfoList[index].GetWavelength(), seriesInfoList[index].GetCounts(), slopeThreshold, smoothwidth, peakgroup, smoothtype_int);



        }
        /// <summary>
        /// Each peak entry gives its x at [1] and its y at [2]. An arrow points down onto the peak
        /// from 10 pixels above it, with the value text rotated 90 degrees beside it.
        /// </summary>
        private void TextOut(double[] w, double[] c, double slopeThreshold, int smoothwidth, int peakgroup, int smoothtype)
        {
           List<List<double>> pp = findPeaks.findPeaks(w, c, slopeThreshold, peakBaseline, smoothwidth, peakgroup, smoothtype);

           string str ="";
           for (int i = 0; i < pp.Count; i++)
           {
                 str = "X:" + pp[i][1].ToString("0.0000") + ",Y:" + pp[i][2].ToString("0.0000");
                 int x = chart.Axis.Bottom.CalcXPosValue(pp[i][1]);
                 int y = chart.Axis.Left.CalcYPosValue(pp[i][2]);
                 chart.Canvas.Arrow(true, x, y - 10, x, y, 10, 10, 0);
                 chart.Canvas.RotateLabel(x - 9, y - 11, str, 90);
           }
        }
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
        /// Ends the previous tool before starting z. The threshold and baseline tools show their
        /// lines, and several tools set their own cursor.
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
        /// Releases the main-form button of the current tool and undoes that tool's cursor, overlay
        /// or helper line, then goes back to unzoom. The x of the press point is parked at -1000,
        /// and any pending peak-labelling state is released too.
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
                    chart.Refresh();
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

        /// <summary>
        /// One zero-filled row per working spectrometer; columns 4 to 32 take the 29 colour values.
        /// </summary>
        private void InitCIETable()
        {
            cieTable.Clear();
            for (int i = 0; i < countOfWorkedSpectrometers; i++)
            {
                DataRow dr = cieTable.NewRow();
                dr["No"] = cieTable.Rows.Count;
                dr["SpectrometerIndex"] = spectrometersList[i];
                dr["SpectrometerName"] = seriesInfoList[activeSeriesIndexList[i]].GetSpectrometerName();
                dr["SeriesName"] = seriesInfoList[activeSeriesIndexList[i]].GetSeriesName();
                for (int j = 4; j < 33; j++)
                    dr[j] = 0;
                cieTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// The four band toggles only change grid visibility; the values in cieTable stay as they
        /// are.
        /// </summary>
        public void SetCRI(bool visible)
        {
            CRIgridBand.Visible = visible;
        }

        public bool IsCRI()
        {
            return CRIgridBand.Visible;
        }

        public void SetXYZ(bool visible)
        {
            XYZgridBand.Visible = visible;
        }

        public bool IsXYZ()
        {
            return XYZgridBand.Visible;
        }

        public void SetLab(bool visible)
        {
            LabgridBand.Visible = visible;
        }

        public bool IsLab()
        {
            return LabgridBand.Visible;
        }

        public void SetOther(bool visible)
        {
            othergridBand.Visible = visible;
        }

        public bool IsOther()
        {
            return othergridBand.Visible;
        }

        /// <summary>
        /// Computes the colour values of working spectrometer index from mainForm.ciecount, which
        /// the caller fills with that spectrometer's counts before each call. It writes them into
        /// that spectrometer's cieTable row, stores them on its series and plots a point on the
        /// chromaticity diagram. selfIlluminant selects ChromaticitySelfLuminous over
        /// ChromaticityAlogrithm. barEditItem12 and barEditItem13 select the observer standard
        /// (1931 or 1964) and the illuminant (A or D65).
        /// </summary>
        public void DrawCIEChart(bool selfIlluminant, int index)
        {
            // The flag is cleared here and set again at the end, so other code can tell whether a
            // call has finished. If any step throws, it stays false.
            chromaViewDrawingFinish = false;
            // Series 0 of the diagram holds only the plotted points. Series 1 holds the locus
            // loaded in InitChromaChartSeries. The callers go through the spectrometers in order,
            // so the points are cleared at the first.
            if (index == 0)
                cieChart.Series(0).Clear();
            // Single pass for working position i; counts holds that spectrometer's values.
            int i = index;
            {
                int size = wavelenList[i].Length;
                double[] counts = new double[size];
                for (int j = 0; j < size; j++)
                {
                    counts[j] = chart.Series(sList[i])[j];
                }
                for (int j = 0; j < size; j++)
                {
                    counts[j] = mainForm.ciecount[j];
                }
                // With a row other than the first focused, the diagram shows that row's stored
                // chromaticity, read before this call writes anything. No focus (a negative
                // handle) plots nothing here.
                if (cieView.FocusedRowHandle > 0)
                {
                    DataRow focusedRow = cieTable.Rows[cieView.FocusedRowHandle];
                    double focusedX, focusedY, focusedZ;
                    double.TryParse(focusedRow["x"].ToString(), out focusedX);
                    double.TryParse(focusedRow["y"].ToString(), out focusedY);
                    double.TryParse(focusedRow["z"].ToString(), out focusedZ);
                    x_CIEvalue = focusedX;
                    y_CIEvalue = focusedY;
                    z_CIEvalue = focusedZ;

                    cieChart.Series(0).AddXY(focusedX, focusedY, "", 0);
                }


                IChromaSelfLuminous CALG = null;
                // Only the first checked gallery item is looked at when deciding whether counts
                // are divided by 100.
                List<DevExpress.XtraBars.Ribbon.GalleryItem> lstAll = mainForm.modeGallery.Gallery.GetCheckedItems();
                if (selfIlluminant)
                {//自透光物体


                    if (mainForm.barEditItem12.EditValue == "1931")
                    {
                        if (mainForm.barEditItem13.EditValue == "A")
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticitySelfLuminous<ChromaticityAlogrithm.CIE_Standard.CIE1931Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_A());
                        }
                        else//如果是D65
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticitySelfLuminous<ChromaticityAlogrithm.CIE_Standard.CIE1931Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_D65());
                        }
                    }
                    else
                    {
                        if (mainForm.barEditItem13.EditValue == "A")
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticitySelfLuminous<ChromaticityAlogrithm.CIE_Standard.CIE1964Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_A());
                        }
                        else//如果是D65
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticitySelfLuminous<ChromaticityAlogrithm.CIE_Standard.CIE1964Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_D65());
                        }
                    }



                }
                else
                {
                    if (mainForm.barEditItem12.EditValue == "1931")
                    {
                        if (mainForm.barEditItem13.EditValue == "A")
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticityAlogrithm<ChromaticityAlogrithm.CIE_Standard.CIE1931Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_A());
                        }
                        else//如果是D65
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticityAlogrithm<ChromaticityAlogrithm.CIE_Standard.CIE1931Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_D65());
                        }
                    }
                    else
                    {
                        if (mainForm.barEditItem13.EditValue == "A")
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticityAlogrithm<ChromaticityAlogrithm.CIE_Standard.CIE1964Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_A());
                        }
                        else//如果是D65
                        {
                            //如果是反射测量的话，数据需要除以100
                            if (lstAll != null && lstAll.Count > 0 && (lstAll[0].Caption == "reflection" || lstAll[0].Caption == "transmission"))
                            {
                                for (int s = 0; s < counts.Length; s++)
                                {
                                    counts[s] = counts[s] / 100;
                                }
                            }
                            CALG = new ChromaticityAlogrithm.ChromaticityAlogrithm<ChromaticityAlogrithm.CIE_Standard.CIE1964Standard>(wavelenList[i], counts,
                            new ChromaticityAlogrithm.CIE_Source.CIE_D65());
                        }
                    }
                }



                double x, y;


                x = chroma.Getx(CIEType.ciex2, MathAlgorithm.IlluminantType.D65, wavelenList[i], counts);
                y = chroma.Gety(CIEType.ciex2, MathAlgorithm.IlluminantType.D65, wavelenList[i], counts);


                // The calculator's chromaticity is what the grid and the diagram use.
                x = CALG.x;
                y = CALG.y;

                // The row is the live curve's row, found through activeSeriesIndexList, not
                // position i.
                DataRow dr = cieTable.Rows[activeSeriesIndexList[i]];
                dr["X"] = CALG.X.ToString("0.0000");
                dr["Y"] = CALG.Y.ToString("0.0000");
                dr["Z"] = CALG.Z.ToString("0.0000");
                dr["x"] = x.ToString("0.0000");
                dr["y"] = y.ToString("0.0000");
                dr["z"] = CALG.z.ToString("0.0000");
               
                dr["L"] = CALG.L.ToString("0.0000");
                dr["a"] = CALG.a.ToString("0.0000");
                dr["b"] = CALG.b.ToString("0.0000");
                dr["DW"] = CALG.DW.ToString("0.0000");
                dr["CCT"] = CALG.CCT.ToString("0.0000");
                dr["Whiteness"] = CALG.WHITENESS.ToString("0.0000");
                dr["R1"] = CALG.R1.ToString("0.0000");
                dr["R2"] = CALG.R2.ToString("0.0000");
                dr["R3"] = CALG.R3.ToString("0.0000");
                dr["R4"] = CALG.R4.ToString("0.0000");
                dr["R5"] = CALG.R5.ToString("0.0000");
                dr["R6"] = CALG.R6.ToString("0.0000");
                dr["R7"] = CALG.R7.ToString("0.0000");
                dr["R8"] = CALG.R8.ToString("0.0000");
                dr["R9"] = CALG.R9.ToString("0.0000");
                dr["R10"] = CALG.R10.ToString("0.0000");
                dr["R11"] = CALG.R11.ToString("0.0000");
                dr["R12"] = CALG.R12.ToString("0.0000");
                dr["R13"] = CALG.R13.ToString("0.0000");
                dr["R14"] = CALG.R14.ToString("0.0000");
                dr["R15"] = CALG.R15.ToString("0.0000");
                dr["RA"] = CALG.Ra.ToString("0.0000");

                // With the first row focused, the point just computed is plotted and becomes the
                // last plotted chromaticity.
                if (cieView.FocusedRowHandle == 0)
                {
                    cieChart.Series(0).AddXY(x, y, "", 0);
                    x_CIEvalue = x;
                    y_CIEvalue = y;
                    double.TryParse(dr["z"].ToString(), out z_CIEvalue);
                }
                IList<double> cv = new List<double>();
                // Reads the 29 values back from the row's text, so the series stores them already
                // rounded to four decimals: x 0.31271 is stored as 0.3127.
                for (int j = 0; j < 29; j++)
                    cv.Add(System.Convert.ToDouble(dr[4 + j]));
                seriesInfoList[activeSeriesIndexList[i]].SetChromaInfo(cv);
            }
            chromaViewDrawingFinish = true;
        }

        /// <summary>
        /// The diagram shows the spectral locus (cieChart series 1) as points in their own
        /// colours; the line view hides them and draws the locus as one closed line in series 2.
        /// </summary>
        private bool diagramView;

        public bool IsDiagram()
        {
            return diagramView;
        }

        /// <summary>
        /// Shows the chromaticity diagram: x from 0 to 0.8, y from 0 to 0.9, the locus in colour.
        /// </summary>
        public void SetChromaDiagramView()
        {
            diagramView = true;
            cieChart.Axis.Bottom.SetMinMax(0, 0.8);
            cieChart.Axis.Left.SetMinMax(0, 0.9);
            cieChart.Series(2).Clear();
            cieChart.Series(1).Active = true;
        }

        /// <summary>
        /// Shows the locus as a line through its points, closed from the last back to the first.
        /// </summary>
        public void SetChromaLineView()
        {
            diagramView = false;
            TeeChart.ISeries locus = cieChart.Series(1);
            int n = locus.XValues.Count;
            cieChart.Series(2).Clear();
            for (int i = 0; i < n; i++)
                cieChart.Series(2).AddXY(locus.XValues[i], locus.YValues[i], "", 0);
            // Repeats the first point so the line closes: a locus of 3 points is drawn with 4.
            if (n > 0)
                cieChart.Series(2).AddXY(locus.XValues[0], locus.YValues[0], "", 0);
            locus.Active = false;
        }

        /// <summary>
        /// Reads the spectral locus into diagram series 1. Each line holds x, y and red, green,
        /// blue as fractions separated by single spaces. The fractions are scaled to 0..255 and
        /// packed as blue * 65536 + green * 256 + red, so 0.5 becomes 128.
        /// </summary>
        private void InitChromaChartSeries()
        {
            SetChromaDiagramView();
            StreamReader sr = new StreamReader(Application.StartupPath + "//data//ChromaticityDiagramLine.dat");
            int r = 0, g = 0, b = 0;
            double x = 0, y = 0;
            while (!sr.EndOfStream)
            {
                string[] p = sr.ReadLine().Split(' ');
                x = System.Convert.ToDouble(p[0]);
                y = System.Convert.ToDouble(p[1]);
                r = System.Convert.ToInt32(System.Convert.ToDouble(p[2]) * 255);
                g = System.Convert.ToInt32(System.Convert.ToDouble(p[3]) * 255);
                b = System.Convert.ToInt32(System.Convert.ToDouble(p[4]) * 255);
                cieChart.Series(1).AddXY(x, y, "", System.Convert.ToUInt32(b * 256 * 256 + g * 256 + r));
            }
        }

        public AxTeeChart.AxTChart GetChart()
        {
            return chart;
        }

        /// <summary>
        /// Writes new values into live curve i. When barEditItem7 is on and mainForm.pf exists,
        /// each change is also passed to mainForm.pf through writeToBuffer and flushBuffer as a
        /// time line, then the space-separated values, then CR LF.
        /// </summary>
        public void ChartRefresh(int i, double[] value)
        {
            if (bool.Parse(mainForm.barEditItem7.EditValue.ToString()) && mainForm.pf != null)
            {
                double[] counts = new double[value.Length];
                for (int c = 0; c < counts.Length; c++)
                {
                    counts[c] = value[c];
                }
                bool dataChanged = false;
                int length = value.Length;
                for (int j = 0; j < length; j++)
                {
                    // Change is judged on whole counts: old 100.7 and new 100.2 both give 100, so
                    // nothing is written for that point.
                    if (((int)chart.Series(sList[i]).YValues[j]) != ((int)counts[j]))
                    {
                        dataChanged = true;
                        break;
                    }
                }
                if ((dataChanged))
                {
                    mainForm.pf.writeToBuffer(i, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "\r\n");
                }
                for (int j = 0; j < length; j++)
                {
                    chart.Series(sList[i]).YValues[j] = counts[j];
                    if (smartDetect)
                    {
                        // Any single value at or above threshold ends smart detection.
                        if (value[j] >= threshold)
                            smartDetect = false;
                    }
                    if ((dataChanged))
                    {
                        mainForm.pf.writeToBuffer(i, counts[j].ToString() + " ");
                    }
                }
                if ((dataChanged))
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
                    chart.Series(sList[i]).YValues[j] = value[j];
                    if (smartDetect)
                    {
                        if (value[j] >= threshold)
                            smartDetect = false;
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
            // Stores the press point for the move and release handlers; zoom is told the tool and
            // the point.
            zoomMouseDown = true;
            zoomMouseX = chart.Axis.Bottom.CalcPosPoint(e.x);
            zoomMouseY = chart.Axis.Left.CalcPosPoint(e.y);
            zoom.Start(zoomState, zoomMouseX, zoomMouseY);
            if (zoomState == ZoomState.memo)
                AddMemo(e.x, e.y);
        }

        private void chart_OnMouseMove(object sender, AxTeeChart.ITChartEvents_OnMouseMoveEvent e)
        {
            // Movement without a press draws nothing.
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
                        // For x-only zoom the rectangle is stretched 100 beyond the y axis range,
                        // so it spans the full height; y-only zoom stretches 10 beyond the x
                        // range.
                        zoom.DrawRect(zoomMouseX, chart.Axis.Left.Minimum - 100, x, chart.Axis.Left.Maximum + 100);
                        break;
                    case ZoomState.zoomy:
                        zoom.DrawRect(chart.Axis.Bottom.Minimum - 10, zoomMouseY, chart.Axis.Bottom.Maximum + 10, y);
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
                    case ZoomState.drag:
                        // Shifts both axes against the mouse travel in axis units, so the curve
                        // follows the pointer.
                        chart.Axis.Bottom.Minimum = chart.Axis.Bottom.Minimum - (x - zoomMouseX);
                        chart.Axis.Bottom.Maximum = chart.Axis.Bottom.Maximum - (x - zoomMouseX);
                        chart.Axis.Left.Minimum = chart.Axis.Left.Minimum - (y - zoomMouseY);
                        chart.Axis.Left.Maximum = chart.Axis.Left.Maximum - (y - zoomMouseY);
                        break;
                }
            }
        }

        private void chart_OnMouseUp(object sender, AxTeeChart.ITChartEvents_OnMouseUpEvent e)
        {
            double x = chart.Axis.Bottom.CalcPosPoint(e.x);
            double y = chart.Axis.Left.CalcPosPoint(e.y);
            switch (zoomState)
            {
                case ZoomState.zoomxy:
                    // The press and release corners are sorted so the range runs low to high
                    // whichever way the box was dragged; memoTimer then repositions the memos.
                    double x1 = zoomMouseX > x ? x : zoomMouseX;
                    double x2 = zoomMouseX < x ? x : zoomMouseX;
                    double y1 = zoomMouseY > y ? y : zoomMouseY;
                    double y2 = zoomMouseY < y ? y : zoomMouseY;
                    axisControl.SetXYRange(x1, x2, y1, y2);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomx:
                    double x3 = zoomMouseX > x ? x : zoomMouseX;
                    double x4 = zoomMouseX < x ? x : zoomMouseX;
                    axisControl.SetXRange(x3, x4);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.zoomy:
                    double y3 = zoomMouseY > y ? y : zoomMouseY;
                    double y4 = zoomMouseY < y ? y : zoomMouseY;
                    axisControl.SetYRange(y3, y4);
                    zoom.Clear();
                    CheckZoomStateClear();
                    memoTimer.Start();
                    break;
                case ZoomState.width:
                    zoom.DrawWidthLastLine(x);
                    break;
                case ZoomState.height:
                    zoom.DrawHeightLastLine(y);
                    break;
                case ZoomState.cutoff:
                    // Cut-off on the selected series. The box's left and right edges pick the
                    // points between them. If none of those points rises above the box top, points
                    // above the box bottom are changed. If they form only part of the span, they
                    // are set to the release y. If they fill the whole span, they become a
                    // straight line.
                    double x5 = zoomMouseX > x ? x : zoomMouseX;
                    double x6 = zoomMouseX < x ? x : zoomMouseX;
                    double y5 = zoomMouseY > y ? y : zoomMouseY;
                    double y6 = zoomMouseY < y ? y : zoomMouseY;
                    int indexR = GetSelectSeriesRowIndex();
                    if (indexR == -1)
                    {
                        zoom.Clear();
                        CheckZoomStateClear();
                        break;
                    }
                    double[] w = seriesInfoList[indexR].GetWavelength();
                    double[] c = seriesInfoList[indexR].GetCounts();
                    int startIndex = -1;
                    int endIndex = -1;
                    for (int i = 0; i < w.Length; i++)
                    {
                        // First point past the left edge; -1 when every wavelength lies at or
                        // before it.
                        if (w[i] > x5)
                        {
                            startIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < w.Length; i++)
                    {
                        // First point past the right edge, which stays outside the span; -1 when
                        // the box reaches past the last wavelength.
                        if (w[i] > x6)
                        {
                            endIndex = i;
                            break;
                        }
                    }
                    if (IsCutOff(c, startIndex, endIndex, y6))
                    {
                        int index = seriesInfoList[indexR].GetSeriesIndex();
                        int start = -1;
                        int end = -1;
                        for (int i = startIndex; i < endIndex; i++)
                        {
                            if (c[i] > y5)
                            {
                                if (start == -1)
                                    start = i;
                                end = i + 1;
                            }
                        }
                        if (start != startIndex || end != endIndex || start == -1)
                        {
                            for (int i = start; i < end; i++)
                            {
                                c[i] = y;
                                chart.Series(index).YValues[i] = c[i];
                            }
                        }
                        else
                        {
                            // Straight line from c[start] with the step (c[end - 1] - c[start]) /
                            // size. For start 10, end 14, c[10] = 5 and c[13] = 9, the step is 1
                            // and the points become 5, 6, 7, 8.
                            int size = end - start;
                            double delta = c[end - 1] - c[start];
                            for (int i = start; i < end; i++)
                            {
                                c[i] = c[start] + (i - start) * delta / size;
                                chart.Series(index).YValues[i] = c[i];
                            }
                        }
                        // The edited array goes back to the series so the data list and snapshots
                        // see the cut.
                        seriesInfoList[indexR].SetYValues(c);
                    }
                    zoom.Clear();
                    CheckZoomStateClear();
                    break;
                case ZoomState.threshold:
                    zoom.DrawThresholdLine(y);
                    // The threshold and baseline tools stay active after release, so the line can
                    // be dragged again.
                    threshold = y;
                    break;
                case ZoomState.baseline:
                    zoom.DrawBaseLine(y);
                    peakBaseline = y;
                    break;
                case ZoomState.memo:
                    CheckZoomStateClear();
                    break;
                case ZoomState.drag:
                    memoTimer.Start();
                    break;
            }
            zoomMouseDown = false;
        }

        /// <summary>
        /// Axis bounds are inclusive; memos outside them are hidden.
        /// </summary>
        private bool IsPointInChart(double x,double y)
        {
            if (x < chart.Axis.Bottom.Minimum)
                return false;
            else if (x > chart.Axis.Bottom.Maximum)
                return false;
            else if (y < chart.Axis.Left.Minimum)
                return false;
            else if (y > chart.Axis.Left.Maximum)
                return false;
            return true;
        }

        /// <summary>
        /// True when no point in [start, end) is above max; an empty span gives true.
        /// </summary>
        private bool IsCutOff(double[] c, int start, int end, double max)
        {
            bool result = true;
            for (int i = start; i < end; i++)
            {
                if (c[i] > max)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a note (memoIndex 0) or a flag (1 to 3) as a child control of the chart at pixel x,
        /// y. AddLocation then stores the position in axis units under the same group.
        /// </summary>
        public void AddMemo(int x, int y)
        {
            if (memoIndex == 0)
            {
                TextBox tb = new TextBox();
                tb.ContextMenuStrip = mainForm.deleteMemo;
                tb.MouseHover+= new EventHandler(tb_MouseHover);
                tb.Text = "Memo";
                tb.BackColor = Color.FromArgb(38,57,125);
                tb.Multiline = true;
                tb.BorderStyle = BorderStyle.None;
                tb.Location = new Point(x, y);
                memoTextList.Add(tb);
                chart.Controls.Add(tb);
            }
            else
            {
                Label label = new Label();
                
                label.MouseClick +=new MouseEventHandler(label_MouseClick);
                label.BackColor = Color.FromArgb(38,57,125);
                label.AutoSize = false;
                label.Width = 16;
                label.Height = 16;
                label.ImageList = mainForm.memoImage;
                label.ImageIndex = memoIndex - 1;
                label.Location = new Point(x, y);
                // The label's Name carries the id that AddLocation is about to store, which lets
                // the drag handler find the label's stored position.
                label.Name = flagIndex.ToString();
                label.MouseDown += delegate { memoMoveState = true; }; 
                label.MouseMove += delegate(object sender, MouseEventArgs e)
                {
                    if (memoMoveState)
                    {
                        Label l = sender as Label;
                        // e is relative to the label, so this moves the label's top-left corner to
                        // the pointer.
                        int vx = l.Location.X + e.X;
                        int vy = l.Location.Y + e.Y;
                        l.Location = new Point(vx, vy);
                        int ix = 0;
                        for (int i = 0; i < 3;i++ )
                        {
                            // Flags live in groups 1 to 3. The stored entry whose id matches the
                            // label gets the new position in axis units.
                            ix = i + 1;
                            int size = memoAxisList[ix].Count;
                            for (int j=0;j<size ;j++)
                            {
                                if (memoAxisList[ix][j][2] == double.Parse(label.Name))
                                {
                                    memoAxisList[ix][j][0] = chart.Axis.Bottom.CalcPosPoint(vx);
                                    memoAxisList[ix][j][1] = chart.Axis.Left.CalcPosPoint(vy);
                                }
                            }
                        }
                    }
                };
                label.MouseUp += delegate { memoMoveState = false; }; 
                memoFlagList[memoIndex - 1].Add(label);
                chart.Controls.Add(label);

            }
            AddLocation(x, y);
        }

        /// <summary>
        /// Finds the memo whose stored position, converted to pixels, lies within one pixel of the
        /// point, and returns {0, 0} when none matches. A match in a later group replaces an
        /// earlier one.
        /// </summary>
        public int[] GetSelectedMemo(int x, int y)
        {
            // The loop breaks out of the inner group only, so a later group can still replace a
            // match.
            int[] result = new int[2];

            for (int i = 0; i < 4; i++)
            {
                int size = memoAxisList[i].Count;
                for (int j = 0; j < size; j++)
                {
                    if (Math.Abs(chart.Axis.Bottom.CalcXPosValue(memoAxisList[i][j][0]) - x) <= 1 && Math.Abs(chart.Axis.Left.CalcYPosValue(memoAxisList[i][j][1]) - y) <= 1)
                    {
                        result[0] = i;
                        result[1] = j;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A hovered note becomes the memo DeleteMemo removes.
        /// </summary>
        private void tb_MouseHover(object sender, EventArgs e)
        {
            int x = ((TextBox)sender).Location.X;
            int y = ((TextBox)sender).Location.Y;
            selectMemoIndex = GetSelectedMemo(x, y);
        }

        private void label_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click opens the delete menu at the click and selects this flag for deletion.
            if (e.Button == MouseButtons.Right)
            {
                int x = ((Label)sender).Location.X;
                int y = ((Label)sender).Location.Y;
                mainForm.deleteMemo.Show(chart, new Point(x + e.X, y+e.Y));
                selectMemoIndex = GetSelectedMemo(x, y);
            }
        }

        /// <summary>
        /// Stores the pixel point in axis units together with the next id; the id counter grows for
        /// notes and flags alike.
        /// </summary>
        private void AddLocation(int x, int y)
        {
            double[] location = new double[3];

            location[0] = chart.Axis.Bottom.CalcPosPoint(x);
            location[1] = chart.Axis.Left.CalcPosPoint(y);
            location[2] = flagIndex;
            flagIndex++;
            memoAxisList[memoIndex].Add(location);
        }

        /// <summary>
        /// Removes the memo that selectMemoIndex names, both its control and its stored position.
        /// Group 0 is a note; groups 1 to 3 are flags in memoFlagList[group - 1].
        /// </summary>
        public void DeleteMemo()
        {            
            if (selectMemoIndex[0] == 0)
            {
                TextBox tb = memoTextList[selectMemoIndex[1]];
                tb.Dispose();
                memoTextList.RemoveAt(selectMemoIndex[1]);
                memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
            }
            else
            {
                Label lb = memoFlagList[selectMemoIndex[0] - 1][selectMemoIndex[1]];
                lb.Dispose();
                memoFlagList[selectMemoIndex[0] - 1].RemoveAt(selectMemoIndex[1]);
                memoAxisList[selectMemoIndex[0]].RemoveAt(selectMemoIndex[1]);
            }
        }

        /// <summary>
        /// Runs once per start: the timer stops itself, then every memo is placed at its axis
        /// position under the current scale.
        /// </summary>
        private void memoTimer_Tick(object sender, EventArgs e)
        {
            memoTimer.Stop();
            ReChartNote();
            ReChartFlag();
        }

        /// <summary>
        /// Moves each note to the pixel of its stored axis point, and hides it while that point is
        /// outside the axes.
        /// </summary>
        private void ReChartNote()
        {
            int memoSpectrumGroupIndex = 0;
            int size = memoAxisList[memoSpectrumGroupIndex].Count;
            for (int i = 0; i < size; i++)
            {
                double x = memoAxisList[memoSpectrumGroupIndex][i][0];
                double y = memoAxisList[memoSpectrumGroupIndex][i][1];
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
        /// Same for the three flag groups; memoFlagList[i] pairs with memoAxisList[i + 1].
        /// </summary>
        private void ReChartFlag()
        {
            int memoFlagNumber = 0;
            for (int i = 0; i < 3; i++)
            {
                memoFlagNumber = i + 1;
                int size = memoAxisList[memoFlagNumber].Count;
                for (int j = 0; j < size; j++)
                {
                    double x = memoAxisList[memoFlagNumber][j][0];
                    double y = memoAxisList[memoFlagNumber][j][1];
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
        /// Places a memo on point index of the series in the data list, then ends the memo tool.
        /// </summary>
        public void DrawMemo(int index)
        {
            double[] waves = seriesInfoList[datalistIndex].GetWavelength();
            double[] counts = seriesInfoList[datalistIndex].GetCounts();
            int x = chart.Axis.Bottom.CalcXPosValue(waves[index]);
            int y = chart.Axis.Left.CalcYPosValue(counts[index]);
            AddMemo(x, y);
            CheckZoomStateClear();
        }

        public void DrawLine(int index)
        {
            double[] waves = seriesInfoList[datalistIndex].GetWavelength();
            double[] counts = seriesInfoList[datalistIndex].GetCounts();
            int x = chart.Axis.Bottom.CalcXPosValue(waves[index]);
            int y = chart.Axis.Left.CalcYPosValue(counts[index]);
            // Draws a vertical line at the wavelength of that point.
            zoom.DrawV_Line(waves[index]);
        }

        private void cieChart_OnAfterDraw(object sender, EventArgs e)
        {
           
        }

        private void ChromaView_SizeChanged(object sender, EventArgs e)
        {
        }

        private void cieView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {

        }

        #endregion
    }
}
