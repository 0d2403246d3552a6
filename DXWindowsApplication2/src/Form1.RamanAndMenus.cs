/*
 * Creates and configures Raman views, applies Raman settings from the ribbon, and routes the
 * chart, report, export, memo and dock-panel commands to whichever view is on the selected tab.
 * Each handler finds its target by the first four characters of the selected tab's title ("Spec",
 * "Rama", "Sequ", "Chro"). It then maps the tab index through viewPageIndexList to a position in
 * the matching per-kind view list. selectedPageIndex, measurementPatternIndex and the page indexes
 * are shared Form1 state, so AddRamanView has to update them before the follow-up steps read the
 * new view. Dock layouts are saved to and restored from fixed registry keys, so a custom layout
 * stored at close comes back on the next start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Data.OleDb;
using SolbeRa.MorphoControl;
using System.Text.RegularExpressions;
using DownLoadImage;
using DevExpress.XtraBars.Docking;

// Chroma



namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Puts the sequence settings back to their defaults: the interval-timer mode is pressed
        /// and the time and count modes are released, so only one of the three is down. Duration
        /// 100 s, interval 500 ms and count 100.
        /// </summary>
        public void ClearSequenceSet()
        {
            fixedUnit.EditValue = "s";
            intervalTimer.Down = true;
            timeTimer.Down = false;
            numberTimer.Down = false;
            sequenceTime.EditValue = 100;
            timeUnit.EditValue = "s";
            interval.EditValue = 500;
            intervalUnit.EditValue = "ms";
            timeNumber.EditValue = 100;
        }

        /// <summary>
        /// Adds a new Raman view with its own measurement pattern, taking one of three paths. If
        /// the sequence page or its linked spectrum page is selected and no link exists, the view
        /// is simply added. If a link exists, the user must first confirm breaking it. Otherwise
        /// the current tab's zoom state and timers are cleared. Every path except the cancelled one
        /// then runs the shared tail that configures spectrometers, timers and panels for the new
        /// view.
        /// </summary>
        private void addRaman_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The first branch applies only while the selected tab is the sequence page or the
            // spectrum page tied to it, and a tab is actually selected.
            if ((sequencePageIndex == selectedPageIndex || spectrumPageIndex == selectedPageIndex)
                && viewTab.SelectedTabPageIndex != -1)
            {
                // A pattern index of -1 means the sequence view is not linked to any spectrum
                // view, so no confirmation is needed.
                if (timeSequenceView.SpectrumViewMeasurementPatternIndex == -1)
                {
                    StopDetect();
                    spectrumPageIndex = -1;
                    // The value returned by AddMeasurementPattern minus one is used as the new
                    // pattern's index; for example, a return of 3 gives index 2. The index is also
                    // appended to measurementPatternIndexList.
                    measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                    measurementPatternIndexList.Add(measurementPatternIndex);
                    // 更新界面控件
                    modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                    AddRamanView(measurementPatternIndex);
                }
                else
                {
                    // Breaking the link is destructive, so the user must confirm it; Cancel
                    // restores the tab selection and leaves everything unchanged.
                    if (DialogResult.OK == MessageBox.Show("Do you want to remove the relationship between this sequence view and the spectrum view ?", "Warning", MessageBoxButtons.OKCancel))
                    {
                        ////// Clear Sequence View
                        StopDetect();
                        switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                        {
                            case ("Spec"):
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                // This check reads the linked spectrum page (spectrumPageIndex),
                                // not the selected page. Continuous detection on the linked view
                                // is stopped, and the detect buttons are re-enabled, before the
                                // link is removed.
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
                            case ("Rama"):
                                ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                break;
                            case ("Sequ"):
                                timeSequenceView.CheckZoomStateClear();
                                // Spectrometer Sequence精度0.1，而Continuous Sequence精度0.001导致问题，在Spectrometer Sequence的Timer结束的时候自动将Continuous Sequence取消
                                if (timeSequenceView.GetContinueDetect())
                                {
                                    timeContinue.Down = false;
                                    timer.Stop();
                                }
                                // Leaving the sequence page also hides the sequence ribbon page.
                                timeRibbonPage.Visible = false;
                                break;
                            case ("Chro")://chroma
                                chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                break;
                        }

                        // 添加新测量样式
                        measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                        measurementPatternIndexList.Add(measurementPatternIndex);
                        // 更新界面控件
                        modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                        AddRamanView(measurementPatternIndex);
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                        // The linked spectrum view's sequence data must be cleared while
                        // spectrumPageIndex still points to it. The index is reset to -1 only on
                        // the following line, and reversing the order would index the list with
                        // -1.
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();
                        spectrumPageIndex = -1;
                        timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;
                        
                        //// End Clear Sequence View
                    }
                    else
                    {
                        // Re-selects the previous tab and returns before the shared tail, so no
                        // spectrometer or timer settings change.
                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                        return;
                    }
                }
            }
            else
            {
                // With no tab selected there is no current view to tidy, so only the new pattern
                // and view are created.
                if (viewTab.SelectedTabPageIndex > -1)
                {
                    StopDetect();
                    switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                    {
                        case ("Spec"):
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        case ("Rama"):
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                            ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        case ("Sequ"):
                            timeSequenceView.CheckZoomStateClear();
                            // Switching away from the sequence page in this branch hides its tab
                            // instead of keeping it.
                            viewTab.TabPages[sequencePageIndex].PageVisible = false;
                            break;
                        case ("Chro"):
                            chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                    }

                }
                measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                measurementPatternIndexList.Add(measurementPatternIndex);
                //更新界面控件
                modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                AddRamanView(measurementPatternIndex);
                // The spectrum page index is cleared only when no sequence view exists or the
                // existing one has no link, so an existing link is kept.
                if (timeSequenceView == null || timeSequenceView.SpectrumViewMeasurementPatternIndex == -1) spectrumPageIndex = -1;
            }
            // From here on, selectedPageIndex points to the tab AddRamanView just created, so
            // ramanViewList[viewPageIndexList[selectedPageIndex]] is the new view.
            spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            //拉曼视图设定图表测量模型下标
            ramanViewList[viewPageIndexList[selectedPageIndex]].SetMeasurementPatternIndex(measurementPatternIndex);
            // For each spectrometer, marks its grid row as working and writes back its current
            // averaging, box window and integration time for the new pattern. The loop assumes the
            // Spectrometer table has at least countOfSpectrometers rows.
            for (int index = 0; index < countOfSpectrometers; ++index)
            {
                SetIntTimeText(index);
                DataRow row = spectrometerDS.Spectrometer.Rows[index];
                row["Work"] = true;
                morphoControl.SetParams( measurementPatternIndex, index,morphoControl.GetAverage( measurementPatternIndex, index),
                    morphoControl.GetWindowsOfBox( measurementPatternIndex, index),morphoControl.GetIntegrationTime( measurementPatternIndex, index));
            }
            // All three detection timers share the same 100 ms tick.
            deteInterval = 100;
            timer_dete.Interval = deteInterval;
            timer_multi.Interval = deteInterval;
            timer_smart.Interval = deteInterval;
            // The handlers are invoked with null arguments only to refresh the spectrometer and
            // series panels for the new view, so they must not depend on sender or e.
            checkSpectrometer_CheckedChanged(null, null);
            specView_RowClick(null, null);
            SetRamanViewState();
        }

        /// <summary>
        /// Builds a RamanView for pattern meaIndex using the laser wavelength in laserWave, wraps
        /// it in a new tab page and selects it. The new tab's index becomes selectedPageIndex, and
        /// its position in ramanViewList is recorded at that same index of viewPageIndexList. This
        /// lines up only while viewPageIndexList holds one entry per tab page.
        /// </summary>
        private void AddRamanView(int meaIndex)
        {
            addPage = true;
            changePage = true;
            selectedPageIndex = viewTab.TabPages.Count;
            // Records the view's future position in ramanViewList; the view itself is appended a
            // few lines later.
            viewPageIndexList.Add(ramanViewList.Count);
            RamanView ramanView = new RamanView(this, meaIndex,Convert.ToDouble(laserWave.EditValue));
            DevExpress.XtraTab.XtraTabPage newPage = new DevExpress.XtraTab.XtraTabPage();
            newPage.ImageIndex = 2;
            // Raman pages are numbered from 1 by list position; with two Raman views already
            // present, the entry is 2 and the title becomes "Raman 3".
            newPage.Text = "Raman " + (viewPageIndexList[selectedPageIndex] + 1);
            newPage.Controls.Add(ramanView);
            ramanView.Dock = DockStyle.Fill;
            viewTab.TabPages.Add(newPage);
            viewTab.SelectedTabPageIndex = selectedPageIndex;
            // ramanViewList must receive the view before the GetXRange call below, which looks it
            // up through viewPageIndexList.
            ramanViewList.Add(ramanView);
            //更新拉曼下拉菜单
            for(int index=1;index<7;++index)
            modeGallery.Gallery.Groups[0].Items[index].Checked = false;
            // Gallery items 0 to 6 are the measurement modes; only item 0 stays checked for a
            // fresh Raman view.
            modeGallery.Gallery.Groups[0].Items[0].Checked = true;
            double[] rangeValue = ramanViewList[viewPageIndexList[selectedPageIndex]].GetXRange();
            xfrom.EditValue = rangeValue[0];
            xto.EditValue = rangeValue[1];
        }

        /// <summary>
        /// Sets the ribbon, combo box, dock panels and grids up for a Raman view. The "None" state
        /// is offered only when the current pattern is OriginPattern, and the three background and
        /// light-source states are always removed. Expects selectedPageIndex to point to a Raman
        /// tab, because it reads that view's x range and anti-Stokes flag.
        /// </summary>
        private void SetRamanViewState()
        {
            switch (morphoControl.GetMeasurementPatternType(measurementPatternIndex))
            {
                case "OriginPattern":
                    if (!comboState.Items.Contains("None"))
                        comboState.Items.Add("None");
                    break;
                default:
                    if (comboState.Items.Contains("None"))
                        comboState.Items.Remove("None");
                    break;
            }
            if (comboState.Items.Contains("AllBK"))
                comboState.Items.Remove("AllBK");
            if (comboState.Items.Contains("SampleBK"))
                comboState.Items.Remove("SampleBK");
            if (comboState.Items.Contains("LightSource"))
                comboState.Items.Remove("LightSource");
            // If the chroma ribbon page is showing, it is hidden and the start page is selected,
            // so no hidden page stays selected.
            if (chromaRibbonPage.Visible)
            {
                chromaRibbonPage.Visible = false;
                ribbonControl.SelectedPage = startRibbonPage;
            }
            SetSpectrumDetectEnable(true);
            // Shows the series panel (dockPanel1) and hides the sequence panel (dockPanel4),
            // matching the registry keys used by the View menu handlers.
            if (dockPanel1.Visibility == DockVisibility.Hidden)
                dockPanel1.Visibility = DockVisibility.Visible;
            if(dockPanel4.Visibility == DockVisibility.Visible)
                dockPanel4.Visibility = DockVisibility.Hidden;
            // For Raman data the x column of the spectrum grids holds Raman shift, so both
            // captions change.
            colWavelength.Caption = "Raman Shift";
            copyWavelength.Caption = "Raman Shift";
            sequenceSetToolStripMenuItem.Enabled = false;
            seriesToolStripMenuItem.Enabled = true;
            double[] rangeValue = ramanViewList[viewPageIndexList[selectedPageIndex]].GetXRange();
            rstart.EditValue = rangeValue[0];
            rend.EditValue = rangeValue[1];
            antiStocks.EditValue = ramanViewList[viewPageIndexList[selectedPageIndex]].IsAntiChart();
            if (seriesView.RowCount > 0)
            {
                // Moving the focus to -1 and then to 0 makes the grid report a focused-row change
                // even when row 0 was already focused. The active series info is then refreshed
                // for the new view.
                seriesView.FocusedRowHandle = -1;
                seriesView.FocusedRowHandle = 0;
                ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
            }
        }

        /// <summary>
        /// Checks non-empty laser text against pattern1; any text that does not match is replaced
        /// with 785. Empty text is left as is, and romanAction_ItemClick fills it in when applied.
        /// </summary>
        private void laserWave_EditValueChanged(object sender, EventArgs e)
        {
            if (laserWave.EditValue.ToString() != "")
            {
                Match match = Regex.Match(laserWave.EditValue.ToString(), pattern1);
                if (!match.Success)
                {
                    laserWave.EditValue = 785;
                }
            }
        }

        /// <summary>
        /// Applies the Raman panel settings (anti-Stokes order, laser wavelength, x range) to the
        /// Raman view on the selected tab. A changed laser wavelength forces a non-origin pattern
        /// back to OriginPattern before the new laser is stored.
        /// </summary>
        private void romanAction_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //拉曼视图名持有Raman关键字
            if (viewTab.SelectedTabPage.Text.Substring(0, 4) == "Rama")
            {
                // 将拉曼图反序
                ramanViewList[viewPageIndexList[selectedPageIndex]].AntiChart((bool)antiStocks.EditValue);
                //若激发光波长为空默认波长为785
                if (laserWave.EditValue.ToString() == "")
                    laserWave.EditValue = 785;
                //当激光器波长客户端未发生变化无需对激光器波长的样式进行修改
                if (Convert.ToDouble(laserWave.EditValue) != ramanViewList[viewPageIndexList[selectedPageIndex]].GetLaser())
                {
                    //若当前视图样式是拉曼样式无需对样式进行修改
                    if (morphoControl.GetMeasurementPatternType(measurementPatternIndex) != "OriginPattern")
                    {
                        //取消下拉菜单的默认状态
                        for (int index = 0; index < 7; ++index)
                            modeGallery.Gallery.Groups[0].Items[index].Checked = false;
                        // Brings item 0 into view in the gallery before it is checked, so the
                        // checked mode is visible.
                        modeGallery.Gallery.Groups[0].Items[0].MakeVisible();
                        //将下拉菜单选中状态设置为拉曼
                        modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                        //设置测量样式为原始样式
                        morphoControl.SetMeasurementPattern(measurementPatternIndex, MeasurementPatternType.OriginPattern);
                        //设置样式为原始样式
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetMode(MeasurementPatternType.OriginPattern);
                        //获得波长默认值
                        double[] rangeValue = ramanViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
                        yfrom.EditValue = rangeValue[0];
                        yto.EditValue = rangeValue[1];
                        //设置应用按钮状态
                        action.Enabled = false;
                        //更新下拉控件状态
                        if (!comboState.Items.Contains("None"))
                            comboState.Items.Add("None");
                    }
                }
                // The laser and x range are applied whether or not the pattern was reset above.
                // The comparison before this line therefore reads the view's old laser value.
                ramanViewList[viewPageIndexList[selectedPageIndex]].SetLaser(Convert.ToDouble(laserWave.EditValue));
                ramanViewList[viewPageIndexList[selectedPageIndex]].SetXRange(Convert.ToDouble(rstart.EditValue), Convert.ToDouble(rend.EditValue));
            }
            else
            {
                MessageBox.Show("Please add Raman View", "Tips", MessageBoxButtons.OK);
            }
        }

        private void closeRoman_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //关掉拉曼菜单页，并选定另一个菜单页
            ramanRibbonPage.Visible = false;
            ribbonControl.SelectedPage = advanceRibbonPage;
        }

        /// <summary>
        /// Opens a modal report for the spectrum, Raman or chroma view on the selected tab. A
        /// sequence tab matches no case, so nothing is shown for it.
        /// </summary>
        private void plot_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Show report
            if (viewTab.SelectedTabPageIndex != -1)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case ("Spec"):
                        Report spectrumReport = new Report(spectrumViewList[viewPageIndexList[selectedPageIndex]]);
                        spectrumReport.ShowDialog();
                        break;
                    case ("Rama"):
                        Report ramanReport = new Report(ramanViewList[viewPageIndexList[selectedPageIndex]]);
                        ramanReport.ShowDialog();
                        break;
                    case ("Chro"):
                        Report chromaReport = new Report(chromaViewList[viewPageIndexList[selectedPageIndex]]);
                        chromaReport.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the Raman end above the start. If the end is not greater, it becomes start + 1000;
        /// for example, with start 200 and end 150, the end is set to 1200. The handler then runs
        /// again with 1200 &gt; 200 and stops. Any change, including one made in code, shows the
        /// tip while a non-Raman tab is selected.
        /// </summary>
        private void rend_EditValueChanged(object sender, EventArgs e)
        {
            if (viewTab.SelectedTabPage.Text.Substring(0, 4) == "Rama")
            {
                if (Convert.ToDouble(rend.EditValue) <= Convert.ToDouble(rstart.EditValue))
                {
                    rend.EditValue = Convert.ToDouble(rstart.EditValue) + 1000;
                }
            }
            else
            {
                MessageBox.Show("Please add Raman View", "Tips", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Mirror of rend_EditValueChanged: with end 3000 and start 3500, the start becomes 2000.
        /// Setting it re-enters this handler once, and 2000 &lt; 3000 ends the loop.
        /// </summary>
        private void rstart_EditValueChanged(object sender, EventArgs e)
        {
            if (viewTab.SelectedTabPage.Text.Substring(0, 4) == "Rama")
            {
                if (Convert.ToDouble(rstart.EditValue) >= Convert.ToDouble(rend.EditValue))
                {
                    rstart.EditValue = Convert.ToDouble(rend.EditValue) - 1000;
                }
            }
            else
            {
                MessageBox.Show("Please add Raman View", "Tips", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Saves irradiance to the chosen file only when the selected page is a spectrum page. It
        /// reads the tab through selectedPageIndex rather than SelectedTabPage; any other page does
        /// nothing.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4) == "Spec")
            {
                if (exportFileDialog.ShowDialog() == DialogResult.OK)
                {
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SaveIrradiance(exportFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// At close, detection is stopped first. When a page is selected, the spectrometers are
        /// refreshed and the TEC and fan are switched off on each one that supports a TEC, using
        /// the selected page's measurement pattern. The dock layout is then saved under the Custom
        /// key that Form1_Shown restores on the next start.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopDetect();
            if (selectedPageIndex != -1)
            {
                morphoControl.RefreshSpectrometers();
                RefreshSpectrometersView();
                for (int iSpec = 0; iSpec < specView.RowCount; ++iSpec)
                {
                    // The loop bound comes from the spectrometer grid's row count, so each visible
                    // spectrometer row is checked.
                    if (morphoControl.IsSupportTEC(measurementPatternIndexList[selectedPageIndex], iSpec))
                    {
                        morphoControl.SetTECOFF(measurementPatternIndexList[selectedPageIndex], iSpec);
                        morphoControl.SetFanOFF(measurementPatternIndexList[selectedPageIndex], iSpec);
                    }
                }
            }
            string layoutCustom = @"Software\SolbeRa\Morpho\View\Custom";
            dockManager1.SaveLayoutToRegistry(layoutCustom);
            Application.Exit();
        }

        /// <summary>
        /// Ends any running acquisition; does nothing when no tab is selected. In sequence mode it
        /// stops the detect and sequence timers. Otherwise, if IsDetect reports activity, it
        /// releases the continuous, smart and multiple buttons and stops all three detect timers.
        /// Both paths call OnSpectrum first and StopContinueDetect on the current pattern last.
        /// </summary>
        private void StopDetect()
        {
            if (viewTab.SelectedTabPageIndex > -1)
            {
                if (sequenceDetect)
                {
                    OnSpectrum();
                    timeContinue.Down = false;
                    continueDete.Down = false;
                    single.Enabled = true;
                    smart.Enabled = true;
                    multiple.Enabled = true;
                    timer_dete.Stop();
                    timer.Stop();
                    morphoControl.StopContinueDetect(measurementPatternIndex);
                }
                else if (IsDetect())
                {
                    OnSpectrum();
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
                    morphoControl.StopContinueDetect(measurementPatternIndex);
                }
            }
        }

        /// <summary>
        /// The ribbon handler is called with null arguments, so it sees the new zoom mode only
        /// through the button's Down state, which is set first.
        /// </summary>
        private void zoomXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoomx.Down = true;
            zoomx_ItemClick(null, null);
        }

        private void zoomYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoomy.Down = true;
            zoomy_ItemClick(null, null);
        }

        private void bestYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bestY_ItemClick(null, null);
        }

        /// <summary>
        /// Reset X reuses the best-range handler.
        /// </summary>
        private void resetXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bestRange_ItemClick(null, null);
        }

        private void resetYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            resetY_ItemClick(null, null);
        }

        /// <summary>
        /// Resets X through the best-range handler, then resets Y.
        /// </summary>
        private void resetXYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bestRange_ItemClick(null, null);
            resetY_ItemClick(null, null);
        }

        private void toolStripMenuItemBestY_Click(object sender, EventArgs e)
        {
            bestY_ItemClick(null, null);
        }

        /// <summary>
        /// The menu item toggles the ribbon button first, so free_ItemClick reads the new state.
        /// </summary>
        private void freeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            free.Down = !free.Down;
            free_ItemClick(null, null);
        }

        private void onLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            onLine.Down = !onLine.Down;
            onLine_ItemClick(null, null);
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pause_ItemClick(null, null);
        }

        private void singleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            single_ItemClick(null, null);
        }

        /// <summary>
        /// Flips the continuous button before calling its handler, which decides from Down whether
        /// to start or stop.
        /// </summary>
        private void continueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            continueDete.Down = !continueDete.Down;
            continueDete_ItemClick(null, null);
        }

        /// <summary>
        /// A click on the header checkbox of the Visible column, as reported by ClickGridCheckBox,
        /// flips m_checkStatus. The new value is then pushed to every series of the current
        /// spectrum, Raman or chroma view. Sequence tabs are not handled, so only the flag changes
        /// there.
        /// </summary>
        void seriesView_Click(object sender, EventArgs e)
        {
            if (DevControlHelper.ClickGridCheckBox(seriesView, "Visible", m_checkStatus))
            {
                m_checkStatus = !m_checkStatus;
                //全部曲线激活状态设置
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeAllSeriesAcitve(m_checkStatus);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeAllSeriesAcitve(m_checkStatus);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeAllSeriesAcitve(m_checkStatus);
                        break;
                }
            }
        }

        /// <summary>
        /// Paints the Visible column header as a checkbox showing m_checkStatus. Clearing
        /// InnerElements drops the default caption and glyphs before the background is drawn.
        /// </summary>
        private void seriesView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != null && e.Column.FieldName == "Visible")
            {
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                // 判断是否需要绘制盒状图
                DevControlHelper.DrawCheckBox(e, m_checkStatus);
                // 标记该Header已经填充
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the spectrometer panel and restores the layout stored under its key through the
        /// panel's DockManager. If the restore throws, the manager is only re-initialized with
        /// BeginInit/EndInit and the panel stays shown. Nothing happens when the panel is already
        /// visible.
        /// </summary>
        private void spectrometersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dockPanel2.Visibility != DockVisibility.Visible)
            {
                dockPanel2.Visibility = DockVisibility.Visible;
                try
                {
                    //读取窗函数子面板布局
                    string path3 = @"Software\SolbeRa\Morpho\View\Spectrometer";
                    dockPanel2.DockManager.RestoreLayoutFromRegistry(path3);
                }
                catch (Exception) { dockManager1.BeginInit(); dockManager1.EndInit(); }//初始化窗函数子面板
            }
        }

        /// <summary>
        /// Same pattern as the spectrometer panel, for the series panel and its Series key;
        /// SetRamanViewState enables this menu item.
        /// </summary>
        private void seriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dockPanel1.Visibility != DockVisibility.Visible)
            {
                dockPanel1.Visibility = DockVisibility.Visible;
                try
                {
                    //读取窗函数子面板布局
                    string path1 = @"Software\SolbeRa\Morpho\View\Series";
                    dockPanel1.DockManager.RestoreLayoutFromRegistry(path1);
                }
                catch (Exception) { dockManager1.BeginInit(); dockManager1.EndInit(); }//初始化窗函数子面板
            }
        }

        /// <summary>
        /// Same pattern for the sequence panel and its Sequence key.
        /// </summary>
        private void sequenceSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dockPanel4.Visibility != DockVisibility.Visible)
            {
                dockPanel4.Visibility = DockVisibility.Visible;
                try
                {
                    //读取窗函数子面板布局
                    string path2 = @"Software\SolbeRa\Morpho\View\Sequence";
                    dockPanel4.DockManager.RestoreLayoutFromRegistry(path2);
                }
                catch (Exception) { dockManager1.BeginInit(); dockManager1.EndInit(); }//初始化窗函数子面板
            }
        }

        /// <summary>
        /// Same pattern for the spectrum data panel and its Spectrum key.
        /// </summary>
        private void spectrumDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dockPanel3.Visibility != DockVisibility.Visible)
            {
                dockPanel3.Visibility = DockVisibility.Visible;
                try
                {
                    //读取窗函数子面板布局
                    string path2 = @"Software\SolbeRa\Morpho\View\Spectrum";
                    dockPanel3.DockManager.RestoreLayoutFromRegistry(path2);
                }
                catch (Exception) { dockManager1.BeginInit(); dockManager1.EndInit(); }//初始化窗函数子面板
            }
        }

        /// <summary>
        /// Restores the layout saved under the Default key in Form1_Shown, bringing the panels back
        /// to their designed arrangement. On failure the manager is only re-initialized.
        /// </summary>
        private void defaultToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                //读取窗函数子面板布局
                string path2 = @"Software\SolbeRa\Morpho\View\Default";
                dockManager1.RestoreLayoutFromRegistry(path2);
            }
            catch (Exception) { dockManager1.BeginInit(); dockManager1.EndInit(); }//初始化窗函数子面板
        }

        /// <summary>
        /// Saves the designed layout under the Default key that View › Default restores, then
        /// restores the layout that Form1_FormClosed saved under the Custom key. If that fails, the
        /// series focus handler is run once so the dependent controls are filled. A visible
        /// sequence panel after the restore also brings up the series panel.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            dockManager1.SaveLayoutToRegistry(@"Software\SolbeRa\Morpho\View\Default");
            try
            {
                //读取窗函数子面板布局
                string path2 = @"Software\SolbeRa\Morpho\View\Custom";
                dockManager1.RestoreLayoutFromRegistry(path2);
            }
            catch (Exception) { 
                dockManager1.BeginInit(); 
                seriesView_FocusedRowChanged(this, null);
                dockManager1.EndInit();
            }//初始化窗函数子面板
            if (dockPanel4.Visibility == DockVisibility.Visible)
                seriesToolStripMenuItem_Click(null, null);

        }

        /// <summary>
        /// Only a right click opens the data list context menu, placed at the click point relative
        /// to DataListSet.
        /// </summary>
        private void dataList_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                datalistControl.Show(DataListSet, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Sets memo style 1 on the current view and draws a memo for the focused data list row;
        /// items 6 and 7 do the same with styles 2 and 3. Each view kind, including the sequence
        /// view, takes the same two calls in this order.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            int style = 1;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    ramanViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Sequ":
                    timeSequenceView.SetMemoState(style);
                    timeSequenceView.DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    chromaViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
            }
        }

        /// <summary>
        /// Same as toolStripMenuItem5_Click with memo style 2.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            int style = 2;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    ramanViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Sequ":
                    timeSequenceView.SetMemoState(style);
                    timeSequenceView.DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    chromaViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
            }
        }

        /// <summary>
        /// Same as toolStripMenuItem5_Click with memo style 3.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            int style = 3;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    ramanViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Sequ":
                    timeSequenceView.SetMemoState(style);
                    timeSequenceView.DrawMemo(dataList.FocusedRowHandle);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(style);
                    chromaViewList[viewPageIndexList[selectedPageIndex]].DrawMemo(dataList.FocusedRowHandle);
                    break;
            }
        }
    }
}
