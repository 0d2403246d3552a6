/*
 * Ribbon and button handlers for the main form cover two areas: building and setting up chroma
 * views, and controlling the time-sequence view's x-axis and timed detection. Creating a chroma
 * view adds a new origin measurement pattern through morphoControl and opens a tab for it. It then
 * copies the new view's state back into the ribbon controls. Tabs map to views through
 * viewPageIndexList, indexed by tab position, and the chroma handlers address the current view as
 * chromaViewList[viewPageIndexList[selectedPageIndex]], so selectedPageIndex must point at a
 * chroma tab when they run. The sequence handlers share the fields sequenceDeteInterval,
 * deteInterval and sequenceDetectTime, and pass each change to timeSequenceView and the form's
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Chroma
        /// <summary>
        /// Creates a new chroma view on a fresh origin measurement pattern. The tab type is told
        /// apart by the first four characters of the selected tab's text. If the selected page is
        /// the spectrum or sequence page and the sequence view is linked to a spectrum view, the
        /// user must confirm breaking that link, and cancelling leaves without creating anything.
        /// Afterwards every spectrometer is re-enabled with its current settings and the detection
        /// timers are reset to 100 ms.
        /// </summary>
        private void cieView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Read before StopDetect runs, so that continuous detection can be switched back on
            // for the new view at the end.
            bool continueDetect = false;
            if (continueDete.Down)
            {
                continueDetect = true;
            }
            int i;
            DataRow spectrometerRow;

            // Checked first because the spectrum and sequence pages can be linked, and creating a
            // view from them may need to undo that link.
            if ((sequencePageIndex == selectedPageIndex || spectrumPageIndex == selectedPageIndex) && viewTab.SelectedTabPageIndex != -1)
            {
                if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                {
                    if (MessageBox.Show("Do you want to remove the relationship between this spectrum view and the sequence view ?", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                         
                        chromaRibbonPage.Visible = true;
                        ribbonControl.SelectedPage = chromaRibbonPage;
                        // Detection is stopped before the view being left has its zoom state and
                        // timer cleared.
                        StopDetect();

                       
                        switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                // This checks the spectrum view at spectrumPageIndex, the one the
                                // sequence view is linked to. If that view is detecting
                                // continuously, its detection is turned off and the single, smart,
                                // multiple and continuous buttons are enabled again.
                                if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect())
                                {
                                    OnSpectrum();
                                    continueDete.Down = false;
                                    single.Enabled = true;
                                    smart.Enabled = true;
                                    multiple.Enabled = true;
                                    continueDete.Enabled = true;
                                    timer_dete.Stop();
                                    morphoControl.StopContinueDetect(measurementPatternIndex);
                                }
                                break; 
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                break;
                            case "Sequ":
                                timeSequenceView.CheckZoomStateClear();
                                if (timeSequenceView.GetContinueDetect())
                                {
                                    timeContinue.Down = false;
                               
                                    timer.Stop();  
                                }
                                timeRibbonPage.Visible = false;
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                break;
                            default:
                                break;
                        }
                       
                        // The return value of AddMeasurementPattern minus one is used as the new
                        // pattern's index, so a return of 3 gives index 2. The index is also
                        // appended to measurementPatternIndexList.
                        measurementPatternIndex = this.morphoControl.AddMeasurementPattern(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern) - 1;
                  
                        this.measurementPatternIndexList.Add(measurementPatternIndex);
                        modeGallery.Gallery.Groups[0].Items[0].Checked = true;     
                        // AddChromaView moves selectedPageIndex to the new tab, so every later
                        // chromaViewList[viewPageIndexList[selectedPageIndex]] in this method
                        // addresses the new view.
                        this.AddChromaView(measurementPatternIndex);
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                        // Must run before spectrumPageIndex is set to -1 below, because it uses
                        // that index to find the linked spectrum view.
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();
                        spectrumPageIndex = -1;
                        timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;
                        
                    }
                    else
                    {
                        // Cancel reselects the tab at selectedPageIndex and returns without
                        // creating a view.
                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                        return;
                    }
                }
                else
                {
                    // No link exists, so no confirmation is asked. The view is created directly,
                    // without stopping detection or clearing zoom on the current view.
                    spectrumPageIndex = -1;
                    measurementPatternIndex = this.morphoControl.AddMeasurementPattern(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern) - 1;
                    this.measurementPatternIndexList.Add(measurementPatternIndex);
                    modeGallery.Gallery.Groups[0].Items[0].Checked = true;     
                    this.AddChromaView(measurementPatternIndex);

                }
            }
            else
            {
                // On any other page the chroma ribbon is shown. If a tab is selected, detection is
                // stopped and the current view's timer and zoom are cleared before the new view is
                // added.
                chromaRibbonPage.Visible = true;
                ribbonControl.SelectedPage = chromaRibbonPage;
                if (viewTab.SelectedTabPageIndex > -1)
                {

         
                    StopDetect();
                   
                    switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                    {
                        case "Spec":
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        case "Rama":
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                            ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        case "Sequ":
                            timeSequenceView.CheckZoomStateClear();
                            // Leaving the sequence tab in this branch hides that tab.
                            viewTab.TabPages[sequencePageIndex].PageVisible = false;
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        default:
                            break;
                    }
                }
                measurementPatternIndex = this.morphoControl.AddMeasurementPattern(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern) - 1;

                this.measurementPatternIndexList.Add(measurementPatternIndex);
                modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                this.AddChromaView(measurementPatternIndex);
                // spectrumPageIndex is kept only while the sequence view is still linked to a
                // spectrum view; a null timeSequenceView counts as unlinked.
                if (timeSequenceView == null || timeSequenceView.SpectrumViewMeasurementPatternIndex == -1) spectrumPageIndex = -1;
            }

            
            // From here selectedPageIndex is the new chroma tab. The new pattern's spectrometer
            // list is stored and the view is given its pattern index.
            this.spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            chromaViewList[viewPageIndexList[selectedPageIndex]].SetMeasurementPatternIndex(measurementPatternIndex);
            // Each of the countOfSpectrometers spectrometers is marked working in the data set.
            // Its average, box window and integration time for the new pattern are read and
            // written back through SetParams.
            for (i = 0; i < countOfSpectrometers; i++)
            {
                SetIntTimeText(i);
                spectrometerRow = spectrometerDS.Spectrometer.Rows[i];
                spectrometerRow["Work"] = true;
                morphoControl.SetParams(measurementPatternIndex, i, morphoControl.GetAverage(measurementPatternIndex, i), morphoControl.GetWindowsOfBox(measurementPatternIndex, i), morphoControl.GetIntegrationTime(measurementPatternIndex, i));
            }
            // All three detection timers share deteInterval, reset here to 100 ms. The sequence
            // interval handler also uses this value as its lower limit.
            this.deteInterval = 100;
            this.timer_dete.Interval = this.deteInterval;
            this.timer_multi.Interval = this.deteInterval;
            this.timer_smart.Interval = this.deteInterval;
            // Both handlers are invoked directly with null arguments, so their logic runs once for
            // the new pattern without a user event.
            checkSpectrometer_CheckedChanged(null, null);
            specView_RowClick(null, null);
            SetChromaViewState();
            chromaViewList[viewPageIndexList[selectedPageIndex]].MessageShow();
            // Restores continuous detection if it was on at entry, by pressing the button and
            // invoking its handler.
            if (continueDetect == true)
            {
                continueDete.Down = true;
                continueDete_ItemClick(null,null);
            }
            

        }
        /// <summary>
        /// Brings the chroma ribbon in line with the current view. The state combo's entries depend
        /// on the pattern type and the dock panels are switched. The x range and the XYZ, Lab, CRI,
        /// other, diagram and line toggles are copied from the view.
        /// </summary>
        private void SetChromaViewState()
        {
            chromaRibbonPage.Visible = true;
            ribbonControl.SelectedPage = chromaRibbonPage;
           
            string measureType = morphoControl.GetMeasurementPatternType(measurementPatternIndex);
            switch (measureType)
            {

                // "None" is offered only for an origin pattern and removed for any other type. The
                // Contains checks keep repeated calls from adding duplicates.
                case "OriginPattern":
                    if (!comboState.Items.Contains("None")) comboState.Items.Add("None");
                    break;
                default:
                    if (comboState.Items.Contains("None")) comboState.Items.Remove("None");
                    break;
            }

            if (!comboState.Items.Contains("AllBK")) comboState.Items.Add("AllBK");
            if (!comboState.Items.Contains("LightBK")) comboState.Items.Add("LightBK");
            if (!comboState.Items.Contains("LightSource")) comboState.Items.Add("LightSource");
            SetSpectrumDetectEnable(true);
            if (dockPanel1.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden) dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            if (dockPanel4.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible) dockPanel4.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            colWavelength.Caption = "Wavelength";
            copyWavelength.Caption = "Wavelength";
            sequenceSetToolStripMenuItem.Enabled = false;
            seriesToolStripMenuItem.Enabled = true;
            // Index 0 of the returned range fills the from box and index 1 fills the to box.
            double[] xRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetXRange();
            xfrom.EditValue = xRange[0];
            xto.EditValue = xRange[1];
            XYZ.EditValue = chromaViewList[viewPageIndexList[selectedPageIndex]].IsXYZ();
            Lab.EditValue = chromaViewList[viewPageIndexList[selectedPageIndex]].IsLab();
            CRI.EditValue = chromaViewList[viewPageIndexList[selectedPageIndex]].IsCRI();
            other.EditValue = chromaViewList[viewPageIndexList[selectedPageIndex]].IsOther();
            // Diagram and line are kept mutually exclusive, so exactly one of them ends up
            // pressed.
            if (chromaViewList[viewPageIndexList[selectedPageIndex]].IsDiagram())
            {
                diagram.Down = true;
                line.Down = false;
            }
            else
            {
                diagram.Down = false;
                line.Down = true;
            }
            // Focus is moved to -1 and then to row 0, so row 0 gets focus afresh even if it
            // already had it. This runs only when the grid has rows.
            if (seriesView.RowCount > 0)
            {
                this.seriesView.FocusedRowHandle = -1;
                this.seriesView.FocusedRowHandle = 0;
                chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();

            }
        }
        /// <summary>
        /// Creates a ChromaView for pattern meaIndex on a new tab and selects that tab.
        /// viewPageIndexList is indexed by tab position and holds the view's position in
        /// chromaViewList. The new entry is chromaViewList.Count taken before the add, which is the
        /// index the view gets at the later Add. For example, with 2 tabs and 1 chroma view,
        /// selectedPageIndex becomes 2, viewPageIndexList gains 1, and the tab is titled "Chroma
        /// 2". This relies on viewPageIndexList having one entry per existing tab.
        /// </summary>
        private void AddChromaView(int meaIndex)
        {
            addPage = true;
            changePage = true;
            this.selectedPageIndex = viewTab.TabPages.Count;
            this.viewPageIndexList.Add(this.chromaViewList.Count);
            ChromaView chromaView1 = new ChromaView(this,meaIndex);
            chromaView1.Dock = DockStyle.Top;
            DevExpress.XtraTab.XtraTabPage xtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage.ImageIndex = 0;
            // A tab title starting with "Chro" is what the four-character switches use to
            // recognise a chroma tab.
            xtraTabPage.Text = "Chroma " + (viewPageIndexList[selectedPageIndex] + 1).ToString();
            xtraTabPage.Controls.Add(chromaView1);
            viewTab.TabPages.Add(xtraTabPage);
            viewTab.SelectedTabPageIndex = selectedPageIndex;
            viewTab.Size = new System.Drawing.Size(40, 50);
            chromaViewList.Add(chromaView1);
            chromaViewList[viewPageIndexList[selectedPageIndex]].Dock = DockStyle.Fill;
            // Items 1 to 6 of the mode gallery are unchecked and item 0 is checked, leaving the
            // first mode as the only one selected.
            for (int i = 1; i < 7; i++) modeGallery.Gallery.Groups[0].Items[i].Checked = false;
            modeGallery.Gallery.Groups[0].Items[0].Checked = true;
            double[] xRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetXRange();
            xfrom.EditValue = xRange[0];
            xto.EditValue = xRange[1];
        }

        private void roman_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ramanRibbonPage.Visible = true;
            ribbonControl.SelectedPage = ramanRibbonPage;
        }

        /// <summary>
        /// Each click flips the ribbon's XYZ value and passes the flipped value to the current
        /// chroma view. The other, CRI and Lab handlers below work the same way for their own
        /// flags.
        /// </summary>
        private void checkXYZ_CheckedChanged(object sender, EventArgs e)
        {
            bool a = Convert.ToBoolean(XYZ.EditValue);
            XYZ.EditValue = !a;
            chromaViewList[viewPageIndexList[selectedPageIndex]].SetXYZ(!a);
        }

        private void checkOther_CheckedChanged(object sender, EventArgs e)
        {
            bool a = Convert.ToBoolean(other.EditValue);
            other.EditValue = !a;
            chromaViewList[viewPageIndexList[selectedPageIndex]].SetOther(!a);
        }

        private void checkCRI_CheckedChanged(object sender, EventArgs e)
        {
            bool a = Convert.ToBoolean(CRI.EditValue);
            CRI.EditValue = !a;
            chromaViewList[viewPageIndexList[selectedPageIndex]].SetCRI(!a);
        }

        private void checkLab_CheckedChanged(object sender, EventArgs e)
        {
            bool a = Convert.ToBoolean(Lab.EditValue);
            Lab.EditValue = !a;
            chromaViewList[viewPageIndexList[selectedPageIndex]].SetLab(!a);
        }

        /// <summary>
        /// If the click released the diagram button, it is pressed again, so one of diagram and
        /// line always stays down. Otherwise line is released and the view switches to the diagram.
        /// </summary>
        private void diagram_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (diagram.Down)
            {
                if (line.Down) line.Down = false;
                chromaViewList[viewPageIndexList[selectedPageIndex]].SetChromaDiagramView();
            }
            else diagram.Down = true;
        }

        /// <summary>
        /// Mirror of diagram_ItemClick for the line view.
        /// </summary>
        private void line_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (line.Down)
            {
                if (diagram.Down) diagram.Down = false;
                chromaViewList[viewPageIndexList[selectedPageIndex]].SetChromaLineView();
            }
            else line.Down = true;
        }

        /// <summary>
        /// Shows the start, advanced and help pages and selects the advanced one; the chroma page
        /// itself stays visible.
        /// </summary>
        private void chromaClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            startRibbonPage.Visible = true;
            advanceRibbonPage.Visible = true;
            helpRibbonPage.Visible = true;
            ribbonControl.SelectedPage = advanceRibbonPage;
        }
        #endregion

        #region XAxis in Sequence View

        /// <summary>
        /// barEditItem22 and barEditItem23 choose the sequence x-axis change mode. With 22 set and
        /// 23 clear the mode is free. Clearing 22 also clears 23 and gives times mode. With both
        /// set, nothing changes here.
        /// </summary>
        private void checkExpandtimes_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(barEditItem22.EditValue))
            {
                if (!Convert.ToBoolean(barEditItem23.EditValue)) timeSequenceView.SetXChangeMode(XChandeMode.free);
            }
            else
            {
                if (Convert.ToBoolean(barEditItem23.EditValue)) barEditItem23.EditValue = false;
                timeSequenceView.SetXChangeMode(XChandeMode.times);
            }
        }

        private void barEditItem25_EditValueChanged(object sender, EventArgs e)
        {
            timeSequenceView.SetExpandTimes(Convert.ToInt32(barEditItem25.EditValue));
        }

        /// <summary>
        /// Counterpart of checkExpandtimes_CheckedChanged. With 23 set and 22 clear the mode is
        /// free. Clearing 23 also clears 22 and gives fix mode.
        /// </summary>
        private void checkFixed_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(barEditItem23.EditValue))
            {
                if (!Convert.ToBoolean(barEditItem22.EditValue)) timeSequenceView.SetXChangeMode(XChandeMode.free);
            }
            else
            {
                if (Convert.ToBoolean(barEditItem22.EditValue)) barEditItem22.EditValue = false;
                timeSequenceView.SetXChangeMode(XChandeMode.fix);
            }


        }
        /// <summary>
        /// Converts the fixed start to milliseconds by the unit text. "s" multiplies by 1000, "min"
        /// by 60000, and any other unit leaves the value unchanged. For example, 2 with "min" gives
        /// 120000.
        /// </summary>
        private void barEditItem24_EditValueChanged(object sender, EventArgs e)
        {
            double start = Convert.ToDouble(barEditItem24.EditValue);
            switch (fixedUnit.EditValue.ToString())
            {
                case "s":
                    start *= 1000;
                    break;
                case "min":
                    start *= 60000;
                    break;
            }
            timeSequenceView.SetFixedStart(start);
        }

        private void barEditItem26_EditValueChanged(object sender, EventArgs e)
        {
            // The end value goes through Convert.ToInt32, unlike the start, before the same unit
            // scaling.
            double end = Convert.ToInt32(barEditItem26.EditValue);
            switch (fixedUnit.EditValue.ToString())
            {
                case "s":
                    end *= 1000;
                    break;
                case "min":
                    end *= 60000;
                    break;
            }
            timeSequenceView.SetFixedEnd(end);
        }
        /// <summary>
        /// On a unit change both bounds are rescaled by the combo's selected index rather than its
        /// text. Index 1 multiplies by 1000, index 2 by 60000, and any other index leaves them as
        /// they are.
        /// </summary>
        private void checkFixedUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            double Start = Convert.ToDouble(barEditItem24.EditValue);
            double End = Convert.ToInt32(barEditItem26.EditValue);
            switch (((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedIndex)
            {
                case 1:
                    Start *= 1000;
                    End *= 1000;
                    break;
                case 2:
                    Start *= 60000;
                    End *= 60000;
                    break;
            }
            timeSequenceView.SetFixedStart(Start);
            timeSequenceView.SetFixedEnd(End);
        }
        #endregion

        #region TimeSequence detection
        /// <summary>
        /// Starts or stops continuous sequence detection. It acts only when the selected tab is the
        /// sequence tab, the sequence view is linked to a spectrum view, and IsCanDetect is true.
        /// In every other case the button is released again.
        /// </summary>
        private void timeContinue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (viewTab.SelectedTabPageIndex != -1)
            {
                if (viewTab.SelectedTabPage.Text.Substring(0, 4) == "Sequ")
                    if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1 && timeSequenceView.IsCanDetect())
                    {
                        if (timeContinue.Down)
                        {
                            // On press, the linked spectrum view at spectrumPageIndex must already
                            // be detecting continuously, or the button is released with a message.
                            // Otherwise the start time is recorded, pause and stop are enabled,
                            // and timer starts driving ChartRefresh.
                            timeSequenceView.DetectStopState();
                            if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect() == false)
                            {
                                timeContinue.Down = false;
                                MessageBox.Show("Main Spectrum View detect first!");
                            }
                            else
                            {
                                timeSequenceView.nowTime = Convert.ToDateTime(DateTime.Now);
                                timePause.Down = false;
                                timePause.Enabled = true;
                                barButtonItem5.Enabled = true;
                                timer.Start();
                                timeSequenceView.SetContinueDetect(true);
                                sequenceDetect = true;
                            }
                        }
                        else
                        {
                            // On release, the timer stops, pause and stop are disabled, and the
                            // view's series info is refreshed.
                            timer.Stop();
                            timePause.Enabled = false;
                            barButtonItem5.Enabled = false;
                            sequenceDetect = false;
                            timeSequenceView.SetContinueDetect(false);
                            timeSequenceView.RefreshActiveSeriesInfo();
                        }
                    }
                    else timeContinue.Down = false;
                else timeContinue.Down = false;
            }
            else timeContinue.Down = false;
        }

        /// <summary>
        /// Fires every timer.Interval milliseconds, which the interval handlers set, while sequence
        /// detection runs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timeSequenceView.ChartRefresh();
        }

        /// <summary>
        /// Pause keeps its button pressed. If detection was running, it is halted as in the release
        /// branch of timeContinue, and pause is then disabled.
        /// </summary>
        private void timePause_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            timePause.Down = true;
            if (timeContinue.Down)
            {
                timeContinue.Down = false;
                timePause.Enabled = false;
                timer.Stop();
                sequenceDetect = false;
                timeSequenceView.SetContinueDetect(false);
                timeSequenceView.RefreshActiveSeriesInfo();
            }
        }

        /// <summary>
        /// Stop releases pause and disables itself. A running detection is halted first, and
        /// SetStopDetect is called in either case.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            timePause.Down = false;
            barButtonItem5.Enabled = false;
            if (timeContinue.Down)
            {
                timeContinue.Down = false;
                timePause.Enabled = false;
                timer.Stop();
                sequenceDetect = false;
                timeSequenceView.RefreshActiveSeriesInfo();
            }
            timeSequenceView.SetStopDetect();
        }

        /// <summary>
        /// intervalTimer, timeTimer and numberTimer act as one radio group. Pressing one releases
        /// the other two and sets sequenceDetecMode, and clicking the pressed one keeps it pressed.
        /// </summary>
        private void intervalTimer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (intervalTimer.Down)
            {
                timeTimer.Down = false;
                numberTimer.Down = false;
                sequenceDetecMode = SequenceDetect.interval;
                timeSequenceView.SetSequenceDetectMode(sequenceDetecMode);
            }
            else intervalTimer.Down = true;
        }

        private void timeTimer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (timeTimer.Down)
            {
                intervalTimer.Down = false;
                numberTimer.Down = false;
                sequenceDetecMode = SequenceDetect.time;
                timeSequenceView.SetSequenceDetectMode(sequenceDetecMode);
            }
            else timeTimer.Down = true;
        }

        private void numberTimer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (numberTimer.Down)
            {
                intervalTimer.Down = false;
                timeTimer.Down = false;
                sequenceDetecMode = SequenceDetect.number;
                timeSequenceView.SetSequenceDetectMode(sequenceDetecMode);
            }
            else numberTimer.Down = true;
        }
        /// <summary>
        /// Reads the sequence duration in the chosen unit, converts it to milliseconds and raises
        /// it to at least sequenceDeteInterval, writing any raised value back in the same unit. The
        /// result is then divided by 1000, so timeSequenceView receives seconds. For example, in
        /// "ms" with an interval of 1000, 2000 stays 2000 and becomes 2, while 500 is raised to
        /// 1000 and becomes 1.
        /// </summary>
        private void sequenceTime_EditValueChanged(object sender, EventArgs e)
        {
            switch (timeUnit.EditValue.ToString())
            {
                case "us":
                    // Microseconds are divided by 1000 with integer division, so 1500 becomes 1
                    // ms, and the result is divided by 1000 again below.
                    sequenceDetectTime = Convert.ToInt32(sequenceTime.EditValue) / 1000;
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = sequenceDeteInterval * 1000;
                        sequenceDetectTime = sequenceDeteInterval;
                    }
                    sequenceDetectTime = sequenceDetectTime / 1000;
                    break;
                case "ms":
                    sequenceDetectTime = Convert.ToInt32(sequenceTime.EditValue);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = sequenceDeteInterval;
                        sequenceDetectTime = sequenceDeteInterval;
                    }
                    sequenceDetectTime /=1000;
                    break;
                case "s":
                    sequenceDetectTime = (int)(Convert.ToDouble(sequenceTime.EditValue) * 1000);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = sequenceDeteInterval / 1000;
                        sequenceDetectTime = sequenceDeteInterval;
                    }
                    sequenceDetectTime /= 1000;
                    break;
                case "min":
                    sequenceDetectTime = (int)(Convert.ToDouble(sequenceTime.EditValue) * 60000);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = sequenceDeteInterval / 60000;
                        sequenceDetectTime = sequenceDeteInterval;
                    }
                    sequenceDetectTime /= 1000;
                    break; 
            }
            timeSequenceView.SetSequenceDetectTime(sequenceDetectTime);
        }
        /// <summary>
        /// When the unit changes, the current number is reread in milliseconds. If it falls below
        /// sequenceDeteInterval, the unit moves one step up (us to ms, ms to s, s to min); in "min"
        /// the number is doubled instead.
        /// </summary>
        private void timeUnit_EditValueChanged(object sender, EventArgs e)
        {
            switch (timeUnit.EditValue.ToString())
            {
                case "us": 
                    sequenceDetectTime = Convert.ToInt32(sequenceTime.EditValue) / 1000;
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        timeUnit.EditValue = "ms";
                    }
                    break;
                case "ms":
                    sequenceDetectTime = Convert.ToInt32(sequenceTime.EditValue);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        timeUnit.EditValue = "s";
                    }
                    break;
                case "s":
                    sequenceDetectTime = (int)(Convert.ToDouble(sequenceTime.EditValue) * 1000);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        timeUnit.EditValue = "min";
                    }
                    break;
                case "min":
                    sequenceDetectTime = (int)(Convert.ToDouble(sequenceTime.EditValue) * 60000);
                    if (sequenceDetectTime < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
            }
            // This call receives the millisecond value. sequenceTime_EditValueChanged then
            // recomputes it, applies the minimum and passes the value in seconds, which is the
            // last one the view gets.
            timeSequenceView.SetSequenceDetectTime(sequenceDetectTime);
            sequenceTime_EditValueChanged(null, null);
        }

        /// <summary>
        /// Reads the detection interval in the chosen unit, converts it to milliseconds and raises
        /// it to at least deteInterval, writing any raised value back in that unit. If the
        /// duration, held in seconds, is then shorter than the interval, the duration box is
        /// doubled once. The interval goes to the view and becomes timer's interval in
        /// milliseconds.
        /// </summary>
        private void interval_EditValueChanged(object sender, EventArgs e)
        {
            switch (intervalUnit.EditValue.ToString())
            {
                case "us":
                    // Integer division, so 150000 us gives 150 ms.
                    sequenceDeteInterval = Convert.ToInt32(interval.EditValue) / 1000;
                    if (sequenceDeteInterval < deteInterval)
                    {
                        interval.EditValue = deteInterval * 1000;
                        sequenceDeteInterval = deteInterval;
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "ms":
                    sequenceDeteInterval = Convert.ToInt32(interval.EditValue);                    
                    if (sequenceDeteInterval < deteInterval)
                    {
                        interval.EditValue = deteInterval;
                        sequenceDeteInterval = deteInterval;
                    }
                    // For example, an interval of 3000 ms with a duration of 2 s gives 2000 <
                    // 3000, so the duration box's number is doubled once. A single doubling may
                    // still leave the duration shorter than the interval.
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "s":
                    sequenceDeteInterval = (int)(Convert.ToDouble(interval.EditValue) * 1000);
                    if (sequenceDeteInterval < deteInterval)
                    {
                        interval.EditValue = deteInterval / 1000;
                        sequenceDeteInterval = deteInterval;
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "min":
                    sequenceDeteInterval = (int)(Convert.ToDouble(interval.EditValue) * 60000);
                    if (sequenceDeteInterval < deteInterval)
                    {
                        interval.EditValue = deteInterval / 60000;
                        sequenceDeteInterval = deteInterval;
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break; ;
            }

            timeSequenceView.SetSequenceDetectInterval(sequenceDeteInterval);
            // The minimum applied above keeps this timer interval at no less than deteInterval.
            timer.Interval = sequenceDeteInterval;
        }

        /// <summary>
        /// Unit change for the interval. If the reread value is below deteInterval, the unit moves
        /// one step up, or in "min" the number is doubled. The duration is doubled under the same
        /// check as in interval_EditValueChanged.
        /// </summary>
        private void intervalUnit_EditValueChanged(object sender, EventArgs e)
        {
            switch (intervalUnit.EditValue.ToString())
            {
                case "us":
                    sequenceDeteInterval = Convert.ToInt32(interval.EditValue) / 1000;
                    if (sequenceDeteInterval < deteInterval)
                    {
                        intervalUnit.EditValue = "ms";
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "ms":
                    sequenceDeteInterval = Convert.ToInt32(interval.EditValue);
                    if (sequenceDeteInterval < deteInterval)
                    {
                        intervalUnit.EditValue = "s";
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "s":
                    sequenceDeteInterval = (int)(Convert.ToDouble(interval.EditValue) * 1000);
                    if (sequenceDeteInterval < deteInterval)
                    {
                        intervalUnit.EditValue = "min";
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    }
                    break;
                case "min":
                    sequenceDeteInterval = (int)(Convert.ToDouble(interval.EditValue) * 60000);
                    if (sequenceDeteInterval < deteInterval)
                    {
                        interval.EditValue = Convert.ToDouble(interval.EditValue) * 2;
                    }
                    if (sequenceDetectTime * 1000 < sequenceDeteInterval)
                    {
                        sequenceTime.EditValue = Convert.ToInt32(sequenceTime.EditValue) * 2;
                    } 
                    break; ;
            }
            timeSequenceView.SetSequenceDetectInterval(sequenceDeteInterval);
            timer.Interval = sequenceDeteInterval;
        }

        private void timeNumber_EditValueChanged(object sender, EventArgs e)
        {
            sequenceMultiNumberDetect = Convert.ToInt32(timeNumber.EditValue);
            timeSequenceView.SetSequenceMultiNumber(sequenceMultiNumberDetect);
        }

        /// <summary>
        /// Hides the time page and restores the start, advanced and help pages, selecting the
        /// advanced one.
        /// </summary>
        private void timeClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            timeRibbonPage.Visible = false;
            startRibbonPage.Visible = true;
            advanceRibbonPage.Visible = true;
            helpRibbonPage.Visible = true;
            ribbonControl.SelectedPage = advanceRibbonPage;
        }
        #endregion

    }
}
