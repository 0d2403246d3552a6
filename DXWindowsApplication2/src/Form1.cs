/*
 * Manages the spectrometers attached through a MorphoControl object and the acquisition settings
 * for each of them. The grid table spectrometerDS.Spectrometer holds one row per spectrometer in
 * the current measurement pattern. Row handles are used directly as spectrometer indices in
 * MorphoControl calls, and irradianceState is also read by row handle. Editor handlers write each
 * value to every selected spectrometer and then pass it to the view on the selected tab. That view
 * is picked by the first four characters of the tab text ("Spec", "Rama", "Chro", "Sequ") and
 * looked up through viewPageIndexList[selectedPageIndex]. While continuous, multiple or smart
 * detection is on, handlers call OnSpectrum and StopContinueDetect before changing settings and
 * OffSpectrum and StartContinueDetect afterwards. Attach and removal events from MorphoControl
 * rebuild the grid through the refresh handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SolbeRa.MorphoControl;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using SolbeRa.OperateFile;
using ChromaticityAlogrithm;
namespace DXWindowsApplication2 {
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm {

        /// <summary>
        /// The setter only replaces the field; the SpectrometerRemoved and SpectrometerAttached
        /// handlers are subscribed in InitData on the instance created there, so an instance
        /// assigned here does not reach them unless it is subscribed separately.
        /// </summary>
        public MorphoControl MorphoControl {
            get { return morphoControl; }
            set { morphoControl = value; }
        }
        
        /// <summary>
        /// 控温标志位
        /// </summary>
        public bool TecFlag=false;
        private Object locker = new Object();
        public bool isSingle = false;
        public double[] ciecount = null;

        public PxfFile pf = null;
        /// <summary>
        /// 用于计时器作图时间测试为使作图流畅的标志位
        /// </summary>
        private int timeForTimer = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        ///  初始化界面控件
        /// </summary>
        public Form1() {
            // InitializeComponent must run first, because InitData reads and writes
            // designer-created members such as timer, timer1, spectrometerDS and the grid editors.
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// 初始化各间变量及界面控件
        /// </summary>
        private void InitData() {
            seriesRowChanged = false;
            morphoControl = new MorphoControl();
            morphoControl.SpectrometerRemoved += new EventHandler(morphoControl_SpectrometerRemoved);
            morphoControl.SpectrometerAttached += new EventHandler(morphoControl_SpectrometerAttached);
            fileManager = new FileManager();
            spectrumViewList = new List<SpectrumView>();
            ramanViewList = new List<RamanView>();
            chromaViewList = new List<ChromaView>();
            timeSequenceView = null;
            viewPageIndexList = new List<int>();
            measurementPatternIndexList = new List<int>();

            // The first measurement pattern takes the index of the selected page and gets a
            // spectrum view. Its index is stored both in measurementPatternIndex and as the first
            // entry of measurementPatternIndexList.
            measurementPatternIndex = selectedPageIndex;
            AddSpectrumView(measurementPatternIndex);
            
            spectrumPageIndex = -1;
            sequencePageIndex = -1;
            measurementPatternIndexList.Add(measurementPatternIndex);
            // The index list and countOfSpectrometers must be set before InitSpectrometersView
            // runs, because that method loops countOfSpectrometers times and reads
            // spectrometersIndexList[i].
            spectrometersIndexList = morphoControl.GetSpectrometerIndexList(selectedPageIndex);
            countOfSpectrometers = spectrometersIndexList.Count;
            deteInterval = 100;
            multiDetect = 10;
            // pattern accepts an optional minus sign followed by digits only, so "-12" matches and
            // "1.5" does not. pattern1 also allows a decimal point and any number of fraction
            // digits, so "1.5", "3." and "7" all match.
            pattern = @"^-?\d+$";
            pattern1 = @"^-?\d+\.?\d{0,}$";
            flashCounts = 1;
            // irradianceState is created before InitSpectrometersView, which appends one entry per
            // spectrometer row.
            irradianceState = new List<bool>();
                InitSpectrometersView();
            sequenceDeteInterval = 500;
            sequenceDetectTime = 100000;

            // Interval values are in milliseconds, as System.Windows.Forms timers use.
            timer.Interval = 500;
            sequenceDetecMode = SequenceDetect.interval;
            changePage = false;
            m_checkStatus = true;
            timer1.Interval = 50;

        }
        /// <summary>
        /// An attached spectrometer triggers the same full refresh as the refresh ribbon item,
        /// called with null sender and arguments.
        /// </summary>
        void morphoControl_SpectrometerAttached(object sender, EventArgs e) {
            refresh_ItemClick(null,null);
        }
        /// <summary>
        /// 光谱采集开始并完成后光谱仪的GUI参数控件Enable属性为true
        /// </summary>
        private void ParametersEnable(bool active) {
            comSpecIntTime.Enabled = active;
            spinBoxer.Enabled = active;
            spinAve.Enabled = active;
            comboTriggerMode.Enabled = active;
            buttonEdit1.Enabled = active;
            checkEdit1.Enabled = active;
        }

        /// <summary>
        /// Enables the TEC and fan buttons with "Off" labels and checks checkTemp. It also starts
        /// timer_tec, so temperature polling begins as soon as a TEC-capable spectrometer is shown.
        /// </summary>
        private void TECControlEnable() {

            setTEC.Enabled = true;
            readTemp.Enabled = true;
            setTemp.Enabled = true;
            checkTemp.Enabled = true;
            fan.Enabled = true;
            fan.Text = "Set Fan Off";
            tec.Enabled = true;
            tec.Text = "Set TEC Off";
            checkTemp.Checked = true;
            timer_tec.Start();

        }

        /// <summary>
        /// The reverse of TECControlEnable: it disables the controls, shows the "On" labels,
        /// unchecks checkTemp and stops timer_tec.
        /// </summary>
        private void TECControlUnEnable() {

            setTEC.Enabled = false;
            readTemp.Enabled = false;
            setTemp.Enabled = false;
            checkTemp.Enabled = false;
            fan.Enabled = false;
            fan.Text = "Set Fan On";
            tec.Enabled = false;
            tec.Text = "Set TEC On";
            checkTemp.Checked = false;
            timer_tec.Stop();

        }

        /// <summary>
        /// 判断当前是否为连续采谱模式
        /// </summary>
        private bool IsDetect() {
            // Only the continuous, multiple and smart toggle buttons count as running detection;
            // single and pause do not. Callers use this to decide whether to pause detection
            // around a settings change and resume it afterwards.
            if (continueDete.Down)
                return true;
            else if (multiple.Down)
                return true;
            else if (smart.Down)
                return true;
            else return false;
        }
        /// <summary>
        /// 设置光谱探测各GUI参数在光谱仪未移除等状态下，移除后状态下的Enable状态
        /// </summary>
        private void SetSpectrumDetectEnable(bool active) {
            // Disables or enables the mode gallery, the light and bk buttons, the smart-threshold
            // items and, through SetContinueDetectEnable, the single, pause and continuous
            // controls, including their menu-item copies.
            modeGallery.Enabled = active;
            light.Enabled = active;
            bk.Enabled = active;
            SetContinueDetectEnable(active);
            barSubItem2.Enabled = active;
            smart.Enabled = active;
            smartThreshDisplay.Enabled = active;
            smartThreshold.Enabled = active;
        }
        private void SetContinueDetectEnable(bool active) {
            singleToolStripMenuItem.Enabled = active;
            pauseToolStripMenuItem.Enabled = active;
            continueToolStripMenuItem.Enabled = active;
            pause.Enabled = active;
            single.Enabled = active;
            continueDete.Enabled = active;
        }
        /// <summary>
        /// 有光谱仪被移除，自动进行刷新操作，使界面显示与光谱仪实际状态保持统一
        /// </summary>
     
        void morphoControl_SpectrometerRemoved(object sender, EventArgs e) {
            // Detection and TEC polling are stopped before any view is touched, so no timer tick
            // reaches a spectrometer that is gone.
            StopDetect();
            timer_tec.Stop();
            checkTemp.Checked = false;

            // Substring(0, 4) needs tab text of at least four characters, or it throws
            // ArgumentOutOfRangeException. Spectrum and Raman views also have their timers
            // disabled; chroma and sequence views only get their zoom state cleared.
            switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    break;
                case "Sequ":
                    timeSequenceView.CheckZoomStateClear();
                    break;
                default:
                    break;
            }

            MessageBox.Show("Spectrometer is removed." + '\n' + "Automatically refresh.", "Tips",MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
            // The refresh runs after the message box is closed, because MessageBox.Show blocks
            // until the user confirms.
            refresh_ItemClick(null, null);
        }
        /// <summary>
        /// 初始化光谱仪表格，更新各光谱仪GUI参数，使界面显示当前连接光谱仪
        /// </summary>
        private void InitSpectrometersView() {
            // Clears the table and disables the parameter editors. They are enabled again only
            // when at least one spectrometer row is added, so with zero spectrometers they stay
            // disabled.
            spectrometerDS.Spectrometer.Clear();
            ParametersEnable(false);
            for (int i = 0; i < countOfSpectrometers; i++) {
                String spectrometerModelName = morphoControl.GetSpectrometerName(measurementPatternIndex, spectrometersIndexList[i]);
                // Row columns in order: model name, serial number, start and end wavelength, type
                // image chosen by GetImageIndex, and the Work flag, which starts as true.
                spectrometerDS.Spectrometer.Rows.Add(new object[] {
                    spectrometerModelName,        //Spectrometers
                    morphoControl.GetSerialNumber(measurementPatternIndex, spectrometersIndexList[i]),             //SerialNumber
                    morphoControl.GetWavelengthStart(measurementPatternIndex, spectrometersIndexList[i]),             //WavelengthStart
                    morphoControl.GetWavelengthEnd(measurementPatternIndex, spectrometersIndexList[i]),               //WavelengthEnd
                    image.Images[GetImageIndex(spectrometerModelName)], //Type
                    true                                                      //Work                               
                });
                SetIntTimeText(i);
                // The editors and the TEC controls follow the first spectrometer, because row 0 is
                // the one shown by default.
                if (i == 0) {
                    ParametersEnable(true);

                    if (morphoControl.IsSupportTEC(measurementPatternIndex, i))
                        TECControlEnable();
                    else TECControlUnEnable();
                }
                // One false entry is appended per spectrometer; specView_RowClick reads it by row
                // handle to set the irradiance check box.
                irradianceState.Add(false);
            }
        }
        /// <summary>
        /// Maps a model name to an index in the image list by exact, case-sensitive match. For
        /// example "NIR2500" gives 4, "Sino2040" gives 8 and "NOVA2S" gives 5. Any unlisted name
        /// falls back to 0, the same image as the PG2000-Pro models.
        /// </summary>
        private int GetImageIndex(string specName) {
            int i = 0;
            switch (specName) {
                case "PG2000-Pro": i = 0; break;
                case "PG2000-Pro+eS": i = 0; break;
                case "PG4000": i = 6; break;
                case "FX4000": i = 1; break;
                case "FX2000": i = 2; break;
                case "PG2000": i = 3; break;
                case "NIR1700": case "NIR2500+Px": case "NIR1700+Px": case "NIR17+Px": case "NIR1900": case "NIR2150": case "NIR2200": case "NIR22+Px": case "NIR2500": case "NIR25+Px":
                case "NIR17S": case "NIR25S": case "NIR19S": case "NIR20S": case "NIR22S": i = 4; break;
                case "NOVA": case "NOVA2+Px": case "NOVA-EX": case "NOVA2-EX+Px": case "NOVA2S": i = 5; break;
                case "E820": i = 7; break;
                case "Sino2020": case "Sino2040": i = 8; break;
                default: break;
            }
            return i;
        }
        /// <summary>
        /// 刷新光谱仪表格，更新光谱仪个数以及各GUI参数
        /// </summary>
        private void RefreshSpectrometersView() {
            // The index list is re-queried for the current pattern so that countOfSpectrometers
            // matches the hardware before InitSpectrometersView rebuilds the rows.
            spectrometerDS.Spectrometer.Rows.Clear();
            spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            countOfSpectrometers = spectrometersIndexList.Count;
            InitSpectrometersView();
        }
        /// <summary>
        /// 光谱仪表格Avtive或Unavtive状态改变,光谱序列有光谱仪添加或删除，更新光谱采集线程中光谱序列，同时整除窗口的光谱数据图始终与光谱采集线程中光谱序列一致
        /// </summary>
        private void checkSpectrometer_CheckedChanged(object sender, EventArgs e) {

            // changePage acts as a one-shot guard. When it is set, this event is swallowed and the
            // flag is reset, so a check change caused by switching pages does not toggle a
            // spectrometer.
            if (!changePage) {
                if (IsDetect()) {
                    OnSpectrum();
                    morphoControl.StopContinueDetect(measurementPatternIndex);
                }
                // The focused row handle is used both as the DataTable row index and as the
                // spectrometer index passed to RemoveSpectrometerIndex and AddSpectrometerIndex,
                // so grid order has to match spectrometer order.
                int fri = specView.FocusedRowHandle;

                DataRow dr = spectrometerDS.Spectrometer.Rows[fri];
                // Flips Work for the row, shows or hides the matching series in the current view,
                // and adds or removes the spectrometer from the active set of the pattern.
                if ((bool)dr["Work"] == true) {
                    dr["Work"] = false;

                    switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                        case "Spec":
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, false);
                            break;
                        case "Rama":
                            ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, false);
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, false);
                            break;
                        default:
                            break;
                    }
                    morphoControl.RemoveSpectrometerIndex(measurementPatternIndex, fri);
                }
                else {
                    dr["Work"] = true;
                    switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                        case "Spec":
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, true);
                            break;
                        case "Rama":
                            ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, true);
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesActive(fri, true);
                            break;
                        default:
                            break;
                    }
                    morphoControl.AddSpectrometerIndex(measurementPatternIndex, fri);
                }

                spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
                // Each active spectrometer has its current integration time written back with the
                // same value, so every active device gets its time set again after the set
                // changes.
                for (int i = 0; i < spectrometersIndexList.Count; i++) {
                    morphoControl.SetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i], morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]));
                }
                // IsDetect is asked again here; nothing between the two calls changes the toggle
                // buttons, so this matches the pause done at the top. If the last spectrometer was
                // deactivated, detection is not resumed: the three mode buttons are released and
                // enabled, and timer_dete, timer_multi and timer_smart are stopped.
                if (IsDetect()) {
                    if (spectrometersIndexList.Count == 0) {
                        continueDete.Down = false;
                        smart.Down = false;
                        multiple.Down = false;
                        single.Enabled = true;
                        smart.Enabled = true;
                        multiple.Enabled = true;
                        continueDete.Enabled = true;
                        timer_dete.Stop();
                        timer_multi.Stop();
                        timer_smart.Stop();
                    }
                    else {

                        OffSpectrum();
                        morphoControl.StartContinueDetect(measurementPatternIndex);
                    }
                }
                // The view always gets the updated active list, whether or not detection was
                // running.
                switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSpectrometerList(spectrometersIndexList);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetSpectrometerList(spectrometersIndexList);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetSpectrometerList(spectrometersIndexList);
                        break;
                    default:
                        break;
                }
            }
            else changePage = false;
        }
        /// <summary>
        /// 选中光谱仪改变，更新界面上对应的采集参数显示
        /// </summary>
        private void specView_RowClick(object sender, RowClickEventArgs e) {
            // When the selected spectrometers share integration time, average and box-window
            // width, the editors show the values of the first selected one. Trigger mode,
            // irradiance, non-linearity and TEC settings are shown only when exactly one row is
            // selected; a multiple selection disables the TEC controls.
            if (IsSelectedSpecSamePara()) {
                int n = specView.SelectedRowsCount;
                int[] ss = specView.GetSelectedRows();
                if (n > 0) {
                    int selectedSpecIndex = ss[0];
                    comSpecIntTime.EditValue = morphoControl.GetIntegrationTime(measurementPatternIndex, selectedSpecIndex).ToString();
                    spinBoxer.EditValue = morphoControl.GetWindowsOfBox(measurementPatternIndex, selectedSpecIndex).ToString();
                    spinAve.EditValue = morphoControl.GetAverage(measurementPatternIndex, selectedSpecIndex).ToString();
                    if (n == 1) {
                        switch (morphoControl.GetTriggerMode(measurementPatternIndex, selectedSpecIndex)) {
                            case TriggerControlMode.software: comboTriggerMode.SelectedIndex = 0; break;
                            case TriggerControlMode.synchronous: comboTriggerMode.SelectedIndex = 1; break;
                            case TriggerControlMode.level: comboTriggerMode.SelectedIndex = 2; break;
                            case TriggerControlMode.posedge: comboTriggerMode.SelectedIndex = 3; break;
                            case TriggerControlMode.negedge: comboTriggerMode.SelectedIndex = 4; break;
                        }
                        checkEdit1.EditValue = irradianceState[selectedSpecIndex];
                        IList<String> path = morphoControl.GetIrradianceFilename(measurementPatternIndex, selectedSpecIndex);
                        buttonEdit1.EditValue = path[1];
                        nonLinearityCorrection.EditValue = morphoControl.GetNonlinearityState(measurementPatternIndex, selectedSpecIndex);
                        if (morphoControl.IsSupportTEC(measurementPatternIndex, selectedSpecIndex)) {
                            TECControlEnable();
                            fan.Checked = morphoControl.IsFanON(measurementPatternIndex, selectedSpecIndex);
                            if (fan.Checked)
                                fan.Text = "Set Fan Off";
                            else fan.Text = "Set Fan On";
                            tec.Checked = morphoControl.IsTECON(measurementPatternIndex, selectedSpecIndex);
                            if (tec.Checked)
                                tec.Text = "Set TEC Off";
                            else tec.Text = "Set TEC On";
                            // TECControlEnable starts timer_tec, so it is turned off again here;
                            // temperature polling stays off after a row click until checkTemp is
                            // checked.
                            timer_tec.Enabled = false;
                            checkTemp.Checked = false;
                        }
                        else TECControlUnEnable();
                    }
                    else TECControlUnEnable();
                }
            }
            else {
                // Mismatched parameters blank the integration time and reset box-window width to 0
                // and average to 1 before the warning is shown.
                comSpecIntTime.Text = "";
                spinBoxer.EditValue = 0;
                spinAve.EditValue = 1;
                MessageBox.Show("Parameters don't match!");
            }
        }
        /// <summary>
        /// 判断不同确选定光谱仪是否满足采集参数相同的条件
        /// </summary>
        private bool IsSelectedSpecSamePara() {
            // Unless exactly Ctrl or exactly Shift is held, the selection is reduced to the
            // focused row. A plain click therefore always gives a single selection and returns
            // true. Holding Ctrl+Shift together matches neither key, so the selection is reduced
            // too.
            if (Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift) {
                specView.ClearSelection();
                specView.SelectRow(specView.FocusedRowHandle);
            }
            IList<int> list1 = new List<int>();
            IList<int> list2 = new List<int>();
            IList<int> list3 = new List<int>();
            int n = specView.SelectedRowsCount;
            int[] ss = specView.GetSelectedRows();
            for (int i = 0; i < n; i++) {
                list1.Add(morphoControl.GetIntegrationTime(measurementPatternIndex, ss[i]));
                list2.Add(morphoControl.GetAverage(measurementPatternIndex, ss[i]));
                list3.Add(morphoControl.GetWindowsOfBox(measurementPatternIndex, ss[i]));
            }
            // Comparing neighbouring entries is enough because equality is transitive. For
            // integration times 100, 100, 50 the check fails at i = 1. With zero or one selected
            // row the loop does not run and the result is true.
            for (int i = 0; i < n - 1; i++) {
                if (!list1[i].Equals(list1[i + 1])) return false;
                if (!list2[i].Equals(list2[i + 1])) return false;
                if (!list3[i].Equals(list3[i + 1])) return false;
            }
            return true;
        }
        /// <summary>
        /// 根据单位计算积分时间
        /// </summary>
        private int GetIntegrationTime() {
            int myIntegrationTime = 0;
            double temp = Convert.ToDouble(comSpecIntTime.EditValue);
            switch (unitIntTime.Text) {
                case "us":
                    myIntegrationTime = (int)(temp / 1000.00);
                    break;
                case "ms":
                    myIntegrationTime = (int)(temp);
                    break;
                case "s":
                    myIntegrationTime = (int)(temp * 1000.00);
                    break;
                default:
                    break;
            }
            return myIntegrationTime;
        }

        private double GetMinSpecIntTimeEditValue(int index) {
            // Does the reverse conversion: the minimum from MorphoControl is treated as
            // milliseconds, since the "ms" case passes it through. 2 becomes 2000 with "us" and
            // 0.002 with "s"; any other unit gives 0.
            int temp = morphoControl.GetMinimumIntegrationTime(measurementPatternIndex, index);
            double myIntegrationTime = 0;
            switch (unitIntTime.Text) {
                case "us":
                    myIntegrationTime = temp * 1000.00;
                    break;
                case "ms":
                    myIntegrationTime = temp;
                    break;
                case "s":
                    myIntegrationTime = temp / 1000.00;
                    break;
                default:
                    break;
            }
            return myIntegrationTime;
        }
        private void comSpecIntTime_KeyDown(object sender, KeyEventArgs e) {
            // Key value 13 is Enter. Moving focus to the grid raises the editor's Leave event,
            // which is what applies the typed value.
            if (e.KeyValue == 13)
                specView.Focus();
        }
        /// <summary>
        /// 给选定光谱仪赋积分时间
        /// </summary>
        private void comSpecIntTime_Leave(object sender, EventArgs e) {

            // An empty editor is reset to 100 and nothing is applied.
            if (comSpecIntTime.EditValue.ToString() != "") {
                Match m = Regex.Match(comSpecIntTime.EditValue.ToString(), pattern);
                if (IsDetect()) {
                    OnSpectrum();

                    morphoControl.StopContinueDetect(measurementPatternIndex);
                }
                // If Convert.ToInt32 throws, for example on "1.5", myTime keeps 1 and is then
                // raised to each spectrometer's minimum below. A value of zero or less sets the
                // editor to 1 without applying it.
                int myTime = 1;
                try {
                    myTime = Convert.ToInt32(comSpecIntTime.EditValue);
                }
                catch (Exception) {
                  
                }
                if (myTime > 0) {
                    #region 赋选中光谱仪积分时间

                    int n = specView.SelectedRowsCount;
                    if (n > 0) {
                        int[] ss = specView.GetSelectedRows();
                        for (int i = 0; i < n; i++) {
                            // Each selected spectrometer raises myTime to its device minimum.
                            // Models containing "pg2000-pro" get at least 8, and models containing
                            // "nova" get at least 8 except "nova2s", which gets at least 4. myTime
                            // carries over between spectrometers: with 3 entered for a NOVA and
                            // then a PG2000, the NOVA raises it to 8 and the PG2000 also gets 8.
                            int minIntTime = morphoControl.GetMinimumIntegrationTime(measurementPatternIndex, ss[i]);

                            if (myTime < minIntTime) {
                                comSpecIntTime.EditValue = minIntTime;
                                myTime = minIntTime;
                            }
                            string name = morphoControl.GetSpectrometerName(measurementPatternIndex, ss[i]).ToLower();

                            if (name.Contains("pg2000-pro".ToLower()) && myTime < 8) {
                                comSpecIntTime.EditValue = 8;
                                myTime = 8;
                            }
                            if (name.Contains("nova".ToLower()) && myTime < 8) {
                                if (name.Contains("nova2s".ToLower())) {
                                    if (myTime < 4) {
                                        comSpecIntTime.EditValue = 4;
                                        myTime = 4;
                                    }
                                }
                                else {
                                    comSpecIntTime.EditValue = 8;
                                    myTime = 8;
                                }
                            }
                               comSpecIntTime.EditValue = myTime;
                            morphoControl.SetIntegrationTime(measurementPatternIndex, ss[i], myTime);
                        }


                        // The timer period is the largest value of integration time × averages
                        // over all active spectrometers, passed through spectrometerTimerDetect
                        // with the current unit. For example, 100 × 10 gives 1000 before that
                        // call. With no active spectrometer, deteInterval stays 1, the smallest interval a timer
                        // accepts.
                        deteInterval = 1;
                        for (int i = 0; i < spectrometersIndexList.Count; i++) {
                           int tempInterval = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]) * morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                            tempInterval = spectrometerTimerDetect(unitIntTime.Text, tempInterval);
                            if (tempInterval >= deteInterval) {
                                deteInterval = tempInterval;
                                switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                                    case "Spec":
                                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerInterval(deteInterval);
                                        break;
                                    case "Rama":
                                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerInterval(deteInterval);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // All three detection timers share the interval computed above, so
                        // continuous, multiple and smart modes tick at the same rate.
                        timer_dete.Interval = deteInterval;
                        timer_multi.Interval = deteInterval;
                        timer_smart.Interval = deteInterval;
                        // Code 3 is what this handler passes with the integration time; the
                        // box-window width handler passes 2 and the average handler passes 1. Only
                        // the selected rows in ss are changed in the view.
                        switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(3, myTime, ss);
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(3, myTime, ss);
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(3, myTime, ss);
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion

                    seriesRowChanged = false;
                    seriesView_FocusedRowChanged(null, null);

                    // Detection paused at the start of this handler is resumed only on the path
                    // where myTime > 0.
                    if (IsDetect()) {
                        OffSpectrum();
                        morphoControl.StartContinueDetect(measurementPatternIndex);
                    }
                }
                else comSpecIntTime.EditValue = 1;
            }
            else comSpecIntTime.EditValue = 100;
        }
        private void usIntTime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The three unit items only change the label. The editor value is not converted and
            // nothing is reapplied, but later conversions and the timer calculation read this
            // text.
            unitIntTime.Text = "us";

        }

        private void msIntTime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            unitIntTime.Text = "ms";

        }

        private void sIntTime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            unitIntTime.Text = "s";
        }
        /// <summary>
        /// 给选定光谱仪赋盒窗宽度
        /// </summary>
        private void spinBoxer_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13)
                specView.Focus();
        }
        private void spinBoxer_Leave(object sender, EventArgs e) {

          // Convert.ToInt32 has no try here, so text that is not numeric makes it throw. A width
          // of 0 or more goes to every selected row; a negative width resets the editor to 0.
          // Unlike the integration-time and average handlers, this one neither pauses detection
          // nor recomputes timer intervals.
          int myWidth=Convert.ToInt32(spinBoxer.EditValue);
            if (myWidth >= 0) {
                int n = specView.SelectedRowsCount;
                int[] ss = specView.GetSelectedRows();
                for (int i = 0; i < n; i++) morphoControl.SetWindowsOfBox(measurementPatternIndex, ss[i], myWidth);

                switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(2, myWidth, ss);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(2, myWidth, ss);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(2, myWidth, ss);
                        break;
                    default:
                        break;
                }

                seriesRowChanged = false;
                seriesView_FocusedRowChanged(null, null);
            }
            else spinBoxer.EditValue = 0;
        }
        /// <summary>
        /// 给选定光谱仪赋采集次数
        /// </summary>
        private void spinAve_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13)
                specView.Focus();
        }
        private void spinAve_Leave(object sender, EventArgs e) {
  
            // An average of 1 or more is applied to the selected rows; 0 or less resets the editor
            // to 1. The timer interval is then recomputed over all active spectrometers, not only
            // the selected ones.
            int myAve = Convert.ToInt32(spinAve.EditValue);
            if (myAve > 0) {
                int n = specView.SelectedRowsCount;
                int[] ss = specView.GetSelectedRows();
                for (int i = 0; i < n; i++) morphoControl.SetAverage(measurementPatternIndex, ss[i], myAve);

                deteInterval = 1;
                for (int i = 0; i < spectrometersIndexList.Count; i++) {
                    int tempInterval = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]) * morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                    tempInterval = spectrometerTimerDetect(unitIntTime.Text, tempInterval);
                    // This uses a strict comparison, so a later spectrometer with an equal product
                    // does not send SetTimerInterval again. For example, 100 ms × 10 and 50 ms ×
                    // 20 both give 1000 before spectrometerTimerDetect, and the view is updated
                    // only for the first one.
                    if (tempInterval > deteInterval) {
                        deteInterval = tempInterval;
                        switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                            case "Spec":  
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerInterval(deteInterval);
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerInterval(deteInterval);
                                break;
                            default:
                                break;
                        }
                    }
                }
                timer_dete.Interval = deteInterval;
                timer_multi.Interval = deteInterval;
                timer_smart.Interval = deteInterval;
                switch (((XtraTabPage)viewTab.SelectedTabPage).Text.Substring(0, 4)) {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(1, myAve, ss);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(1, myAve, ss);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeActiveSeriesParas(1, myAve, ss);
                        break;
                    default:
                        break;
                }

                seriesRowChanged = false;
                seriesView_FocusedRowChanged(null, null);
            }
            else spinAve.EditValue = 1;
        }
        /// <summary>
        /// 给选定光谱仪赋触发方式
        /// </summary>
        private void comboTriggerMode_SelectedIndexChanged(object sender, EventArgs e) {
            // Combo indices 0 to 4 map to software, synchronous, level, posedge and negedge, the
            // same order specView_RowClick uses to show a spectrometer's mode. Only the focused
            // row is changed, even when several are selected, and the pattern index comes from
            // measurementPatternIndexList[selectedPageIndex].
            switch (((ComboBoxEdit)sender).SelectedIndex) {
                case 0:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, TriggerControlMode.software);
                    break;
                case 1:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, TriggerControlMode.synchronous);
                    break;
                case 2:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, TriggerControlMode.level);
                    break;
                case 3:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, TriggerControlMode.posedge);
                    break;
                case 4:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, TriggerControlMode.negedge);
                    break;
            }
        }
        /// <summary>
        /// 给选定光谱仪赋辐照度校准文件
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e) {

            // Choosing a file only stores its path in the editor and clears the irradiance check
            // and the focused row's irradianceState, so the new file stays off until checked
            // again. Cancelling the dialog changes nothing. The caret is moved to the end so the
            // file-name part of a long path is visible.
            if (openIrr.ShowDialog() == DialogResult.OK) {
                buttonEdit1.EditValue = openIrr.FileName;
                checkEdit1.Checked = false;
                irradianceState[specView.FocusedRowHandle] = false;
                buttonEdit1.SelectionStart = buttonEdit1.Text.Length;
            }
           
        }
    }
}
