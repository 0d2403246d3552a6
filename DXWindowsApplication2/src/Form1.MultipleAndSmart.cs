/*
 * Drives the form's two repeated-acquisition modes: a fixed-count run that ticks timer_multi until
 * multi_index reaches multiDetect, and a smart run that ticks timer_smart until the active view's
 * GetSmartDetect returns false. The button and editor handlers put morphoControl into continuous
 * detection, optionally open a PxfFile with one wavelength header per spectrometer, and start the
 * timer. Each tick routes by the first four characters of the selected tab's text ("Spec", "Rama",
 * "Chro") to the matching view list, indexed through viewPageIndexList[selectedPageIndex]. Both
 * modes end with the same ordered teardown that restores the ribbon controls, stops detection,
 * closes the save file and re-syncs the series grid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using SolbeRa.OperateFile;
using SolbeRa.MorphoControl;
using ElviTro;
using ElviTro.OperationModes;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DXWindowsApplication2
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Handles one tick of a fixed-count run: it advances multi_index, redraws the active view
        /// from morphoControl while runs remain, and on the last tick performs the teardown and a
        /// final redraw. Any tab whose text is shorter than four characters makes Substring throw,
        /// so every routed tab needs a name of at least that length.
        /// </summary>
        private void timer_multi_Tick(object sender, EventArgs e)
        {
            // The view's own timer is paused before its chart is rewritten and resumed only if
            // another run follows. This switch takes the page by selectedPageIndex, while the
            // later switches use SelectedTabPage. The "Chro" views have no timer call in this
            // switch or the next.
            switch (((System.Windows.Forms.Control)viewTab.TabPages[selectedPageIndex]).Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    break;
            }

            multi_index++;
            // With multiDetect = 3 and multi_index starting at 0, ticks one and two take this
            // branch, and the third tick, at 3, falls to the teardown.
            if (multi_index < multiDetect)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        for (int i = 0; i < spectrometersIndexList.Count; i++)
                        {
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                        }
                        // The percentage uses integer division: 2 of 3 gives 200 / 3 = 66, and 3
                        // of 7 gives 42.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetProgressValue(multi_index * 100 / multiDetect);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh();
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                        break;
                    // For each selected spectrometer, the chromaticity view gets the raw spectrum
                    // as curve i, then the counts handed to the CIE chart are worked out according
                    // to the measurement pattern type.
                    case "Chro":
                        for (int i = 0; i < spectrometersIndexList.Count; i++)
                        {
                            bool isEmission = false;
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                            string mode = morphoControl.GetMeasurementPatternType(measurementPatternIndex);
                            // Every pattern type other than "transmission" or "ReflectionPattern"
                            // is treated as emission, and its spectrum is used unchanged. The
                            // comparison is case-sensitive, so any other spelling also lands here.
                            if (mode != "transmission" && mode != "ReflectionPattern")
                            {
                                ciecount = morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]);
                                isEmission = true;
                            }
                            else
                            {
                                double[] lightBKArrayList = morphoControl.GetLightBK(measurementPatternIndex, spectrometersIndexList[i]);
                                double[] lsArrayList = morphoControl.GetLS(measurementPatternIndex, spectrometersIndexList[i]);
                                // For transmission and reflection, an RTMode built from the light
                                // background and LS arrays turns the original counts into mode
                                // counts. The form field ciecount is overwritten on every pass of
                                // the loop.
                                OperationMode operationModes = new RTMode(lightBKArrayList, lsArrayList);
                                ciecount = operationModes.GetModeCounts(morphoControl.GetOriginCounts(measurementPatternIndex, spectrometersIndexList[i]));
                                isEmission = false;
                            }
                            // isEmission tells the chart which path produced this spectrometer's
                            // counts, and i keeps the CIE curve aligned with curve i from
                            // ChartRefresh above.
                            chromaViewList[viewPageIndexList[selectedPageIndex]].DrawCIEChart(isEmission, i);
                        }
                        break;
                }
            }
            else
            {
                // The last run has been taken: the spectrum controls are restored, the timer is
                // stopped, the multiple button is released and the smart button is re-enabled
                // before detection stops.
                OnSpectrum();
                timer_multi.Stop();
                timer_multi.Interval = deteInterval;   //将定时器的时间间隔重新赋值为检测时间
                this.multiple.Down = false;
                SetContinueDetectEnable(true);

                smart.Enabled = true;

                morphoControl.StopContinueDetect(measurementPatternIndex);

                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        for (int i = 0; i < spectrometersIndexList.Count; i++)
                        {
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                        }
                        // Reaching this branch with multi_index equal to multiDetect, such as 3 of
                        // 3, sets the bar to 100.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetProgressValue(multi_index * 100 / multiDetect);
                        // Unlike the in-progress path, the view's timer is not resumed here; only
                        // its active-series info is refreshed.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh();
                        ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        break;
                    case "Chro":
                        for (int i = 0; i < spectrometersIndexList.Count; i++)
                        {
                            bool isEmission = false;
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                            string mode = morphoControl.GetMeasurementPatternType(measurementPatternIndex);
                            if (mode != "transmission" && mode != "ReflectionPattern")
                            {
                                ciecount = morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]);
                                isEmission = true;
                            }
                            else
                            {
                                double[] lightBKArrayList = morphoControl.GetLightBK(measurementPatternIndex, spectrometersIndexList[i]);
                                double[] lsArrayList = morphoControl.GetLS(measurementPatternIndex, spectrometersIndexList[i]);
                                OperationMode operationModes = new RTMode(lightBKArrayList, lsArrayList);
                                ciecount = operationModes.GetModeCounts(morphoControl.GetOriginCounts(measurementPatternIndex, spectrometersIndexList[i]));
                                isEmission = false;
                            }
                            chromaViewList[viewPageIndexList[selectedPageIndex]].DrawCIEChart(isEmission, i);
                        }
                        chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        break;
                }
                // The save file is closed only after the final redraw, once continuous detection
                // has already stopped.
                CloseSaveFile();

                // multiDetect is reloaded from the multiTimes editor, so an edit made during the
                // run takes effect on the next run.
                multiDetect = Convert.ToInt32(multiTimes.EditValue);

                // seriesRowChanged is cleared before seriesView_FocusedRowChanged is invoked with
                // null arguments, so the grid's focused series is re-applied as though the user
                // had moved to it.
                seriesRowChanged = false;
                seriesView_FocusedRowChanged(null, null);

                // The counts are restored using the pattern stored for the selected page in
                // measurementPatternIndexList, not the measurementPatternIndex field used during
                // the run.
                morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
            }
        }

        /// <summary>
        /// Toggles a smart run. A press needs a spectrum view page (selectedPageIndex not -1), at
        /// least one chosen spectrometer, and a tab other than a sequence tab, otherwise the button
        /// is released. Pressing starts the run and releasing tears it down.
        /// </summary>
        private void smart_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (selectedPageIndex != -1)
            {
                if (spectrometersIndexList.Count != 0)
                {
                    // Sequence tabs are silently refused, and only the other two guards show a
                    // message.
                    if (viewTab.SelectedTabPage.Text.Substring(0, 4) != "Sequ")
                    {
                        if (this.smart.Down)
                        {
                            OffSpectrum();
                            // If one of these three editors still has focus, its Leave handler is
                            // run directly and focus then moves to specView, so a value typed but
                            // not yet committed is handled before detection starts.
                            if (this.comSpecIntTime.Focused) comSpecIntTime_Leave(null, null);
                            else if (this.spinAve.Focused) spinAve_Leave(null, null);
                            else if (this.spinBoxer.Focused) spinBoxer_Leave(null, null);
                            this.specView.Focus();
                            // The continuous-detect controls and the multiple button are disabled
                            // so that a fixed-count run cannot be started alongside this one.
                            SetContinueDetectEnable(false);
                            multiple.Enabled = false;

                            morphoControl.StartContinueDetect(measurementPatternIndex);  //设置从共享内存中获取的数据为当前光谱仪数据

                            // Saving happens only when barEditItem7's value text parses as a
                            // boolean true and barEditItem6 holds a value, which is passed to
                            // PxfFile. bool.Parse throws for any text other than "True" or
                            // "False", in any letter case.
                            if (bool.Parse(barEditItem7.EditValue.ToString()) && barEditItem6.EditValue != null)
                            {
                                pf = new PxfFile(barEditItem6.EditValue.ToString());
                                for (int i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    // Buffer i is paired with the i-th entry of
                                    // spectrometersIndexList, and its serial number is added
                                    // before any wavelength is written.
                                    pf.bufferListAdd(morphoControl.GetSerialNumber(measurementPatternIndex, spectrometersIndexList[i]));
                                    double[] ar = morphoControl.GetWavelength(measurementPatternIndex, spectrometersIndexList[i]);
                                    // Each wavelength is written followed by a space and the line
                                    // ends with CRLF, so wavelengths 400.5 and 401 give "400.5 401
                                    // \r\n".
                                    for (int j = 0; j < ar.Length; j++)
                                    {
                                        pf.writeToWavelengthBuffer(i, ar[j].ToString() + " ");
                                    }
                                    pf.writeToWavelengthBuffer(i, "\r\n");
                                    // Each spectrometer's header line is flushed as soon as it is
                                    // complete.
                                    pf.flushBuffer(i);
                                }
                            }

                            timer_smart.Start();                                 //定时器开始计时
                            // If threshold selection was active, the button is released and its
                            // handler is invoked to reset the active view to the unzoom state
                            // before the smart run proceeds.
                            if (this.smartThreshold.Down)
                            {
                                this.smartThreshold.Down = false;
                                smartThreshold_ItemClick(null, null);
                            }
                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                            {
                                case "Spec":
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSmartDetect();
                                    break;
                                case "Rama":
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetSmartDetect();
                                    break;
                                // The chromaticity view only gets SetSmartDetect; no view timer is
                                // enabled for it.
                                case "Chro":
                                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetSmartDetect();
                                    break;
                            }
                        }
                        else
                        {
                            // On release, the teardown runs in the same order as at the end of a
                            // fixed-count run. The view timer is switched off here, and there is
                            // no final chart redraw.
                            OnSpectrum();
                            SetContinueDetectEnable(true);
                            multiple.Enabled = true;
                            timer_smart.Stop();
                            morphoControl.StopContinueDetect(measurementPatternIndex);
                            CloseSaveFile();
                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                            {
                                case "Spec":
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                                    break;
                                case "Rama":
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                                    break;
                                case "Chro":
                                    chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                                    break;
                            }
                            seriesRowChanged = false;
                            seriesView_FocusedRowChanged(null, null);

                            morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
                        }
                    }
                    else
                        smart.Down = false;
                }
                else
                {
                    // The press is undone because no spectrometer has been chosen.
                    smart.Down = false;
                    System.Windows.Forms.MessageBox.Show("Please choose spectrometer!");
                }
            }
            else
            {
                // The press is undone because there is no spectrum view page to draw on.
                this.smart.Down = false;
                System.Windows.Forms.MessageBox.Show("Please add spectrum view!");
            }
        }

        /// <summary>
        /// Handles one smart-run tick: it redraws the active view from every selected spectrometer,
        /// then asks the view via GetSmartDetect whether to continue. A false answer runs the full
        /// teardown, including releasing the smart button; a true answer resumes the view timer.
        /// </summary>
        private void timer_smart_Tick(object sender, EventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    // The view timer is paused across the redraw and the GetSmartDetect check, and
                    // is restarted only when the run goes on.
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    for (int i = 0; i < spectrometersIndexList.Count; i++)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                    }
                    // The stop condition lives in the view. This tick's own redraw is done before
                    // the teardown, so the final spectrum stays on screen.
                    if (!spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSmartDetect())
                    {
                        OnSpectrum();
                        SetContinueDetectEnable(true);
                        multiple.Enabled = true;
                        smart.Down = false;
                        timer_smart.Stop();
                        morphoControl.StopContinueDetect(measurementPatternIndex);
                        CloseSaveFile();
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        seriesRowChanged = false;
                        seriesView_FocusedRowChanged(null, null);

                        morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    ramanViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh();
                    if (!ramanViewList[viewPageIndexList[selectedPageIndex]].GetSmartDetect())
                    {
                        OnSpectrum();
                        SetContinueDetectEnable(true);
                        multiple.Enabled = true;
                        smart.Down = false;
                        timer_smart.Stop();
                        morphoControl.StopContinueDetect(measurementPatternIndex);
                        CloseSaveFile();
                        ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        seriesRowChanged = false;
                        seriesView_FocusedRowChanged(null, null);

                        morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                    break;
                // The chromaticity path repeats the emission versus transmission/reflection split
                // of timer_multi_Tick for each spectrometer and has no view timer to pause or
                // resume.
                case "Chro":
                    for (int i = 0; i < spectrometersIndexList.Count; i++)
                    {
                        bool isEmission = false;
                        chromaViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                        string mode = morphoControl.GetMeasurementPatternType(measurementPatternIndex);
                        if (mode != "transmission" && mode != "ReflectionPattern")
                        {
                            ciecount = morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]);
                            isEmission = true;
                        }
                        else
                        {
                            double[] lightBKArrayList = morphoControl.GetLightBK(measurementPatternIndex, spectrometersIndexList[i]);
                            double[] lsArrayList = morphoControl.GetLS(measurementPatternIndex, spectrometersIndexList[i]);
                            OperationMode operationModes = new RTMode(lightBKArrayList, lsArrayList);
                            ciecount = operationModes.GetModeCounts(morphoControl.GetOriginCounts(measurementPatternIndex, spectrometersIndexList[i]));
                            isEmission = false;
                        }
                        chromaViewList[viewPageIndexList[selectedPageIndex]].DrawCIEChart(isEmission, i);
                    }
                    // When the chromaticity view ends the run, the teardown matches the other
                    // tabs; when it does not, nothing further happens on this tick.
                    if (!chromaViewList[viewPageIndexList[selectedPageIndex]].GetSmartDetect())
                    {
                        OnSpectrum();
                        SetContinueDetectEnable(true);
                        multiple.Enabled = true;
                        smart.Down = false;
                        timer_smart.Stop();
                        morphoControl.StopContinueDetect(measurementPatternIndex);
                        CloseSaveFile();
                        chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                        seriesRowChanged = false;
                        seriesView_FocusedRowChanged(null, null);

                        morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Switches the active view between threshold and unzoom zoom states according to the
        /// button's Down state. The arguments are not read, which is why smart_ItemClick can call
        /// it with nulls after changing Down.
        /// </summary>
        private void smartThreshold_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.smartThreshold.Down)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.threshold);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.threshold);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.threshold);
                        break;
                }
            }
            else
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                        break;
                }
            }
        }

        /// <summary>
        /// Inverts smartThreshDisplay's boolean value itself instead of reading a new checked
        /// state, and shows or hides the threshold series on the active view to match.
        /// </summary>
        private void checkSmartThreshDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // The cast requires EditValue to hold a boxed bool; a null or non-bool value makes it
            // throw.
            bool flag = !((bool)this.smartThreshDisplay.EditValue);
            this.smartThreshDisplay.EditValue = flag;
            // A tab that matches none of the three prefixes, such as a sequence tab, leaves the
            // flag inverted but no series changed.
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeThresholdSeriesActive(flag);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeThresholdSeriesActive(flag);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeThresholdSeriesActive(flag);
                    break;
            }
        }
    }
}
