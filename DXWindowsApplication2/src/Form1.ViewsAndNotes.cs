/*
 * Manages the tabbed measurement views on the main form. It adds spectrum views, attaches the one
 * time-sequence view to a spectrum view, resets views to the origin measurement pattern, and sends
 * note and peak-finding commands to the view on the selected tab. Each tab is recognised by the
 * first four characters of its caption ("Spec", "Rama", "Chro", "Sequ"). viewPageIndexList maps a
 * tab index to the view's position in spectrumViewList, ramanViewList or chromaViewList, and holds
 * -1 for the sequence tab. The shared fields selectedPageIndex, spectrumPageIndex,
 * sequencePageIndex and measurementPatternIndex record the current tab, the spectrum tab that
 * feeds the sequence view, and the active pattern in morphoControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.OleDb;
using DevExpress.XtraLayout;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Columns;
using SolbeRa.MorphoControl;
using DevExpress.XtraGrid.Views.Card;
using System.Data;
using SolbeRa.OperateFile;
using ChromaticityAlogrithm;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using MathDriver;


namespace DXWindowsApplication2
{    
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Creates a spectrum view with its own new origin measurement pattern and makes it the
        /// selected tab. If the click comes from the sequence tab or its linked spectrum tab while
        /// a link exists, the user must first confirm breaking that link, and cancelling adds
        /// nothing. Otherwise the current tab is only cleaned up before the new view is added.
        /// Everything after the branches acts on the new tab, because AddSpectrumView leaves
        /// selectedPageIndex pointing at it.
        /// </summary>
        private void addSpectrum_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // This branch covers the sequence tab and the spectrum tab that feeds it. Any other
            // selected tab, or no selected tab, goes to the else branch.
            if ((sequencePageIndex == selectedPageIndex || spectrumPageIndex == selectedPageIndex) && viewTab.SelectedTabPageIndex != -1)
            {
                // A value other than -1 means the sequence view is still bound to a spectrum
                // view's pattern.
                if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)//当前已经存在Spectrum Sequence View时
                {
                    if(MessageBox.Show("Do you want to remove the relationship between this spectrum view and the sequence view ?","Warning",MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The outgoing tab is cleaned up only when it is not the first tab.
                        if (viewTab.SelectedTabPageIndex > 0)
                        {
                            StopDetect();

                            // Captions built in this file always have at least four characters, so
                            // Substring(0, 4) can read the type prefix.
                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))//untagged all the relative buttons and timers
                            {
                                case "Spec":
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false); 
                                    // Continuous detection is checked on the linked spectrum view,
                                    // the one at spectrumPageIndex. If it is running, it is
                                    // stopped in the form, on the ribbon buttons, on timer_dete
                                    // and in morphoControl together, so all of them show the
                                    // stopped state.
                                    if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect() == true)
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
                                // Leaving the sequence tab releases its continuous button, stops
                                // its timer and hides the time ribbon page.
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
                        }

                        // The result of AddMeasurementPattern minus one becomes the new pattern's
                        // index. The same value is appended to measurementPatternIndexList as the
                        // new tab is appended, so the list's entries line up with tab indexes.
                        measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                        measurementPatternIndexList.Add(measurementPatternIndex);
                        modeGallery.Gallery.Groups[0].Items[0].Checked = true;//click scan

                        AddSpectrumView(measurementPatternIndex);//创建新的Spectrum View

                        // ClearSequenceView has to run while spectrumPageIndex still names the old
                        // spectrum tab, so it comes before spectrumPageIndex is set to -1. Setting
                        // the sequence view's pattern index to -1 marks it as unlinked for the
                        // checks at the top of this method and in addTime_ItemClick.
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();//删除原SpectrumView对时序视图的索引
                        spectrumPageIndex = -1;
                        timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;//把时序视图的MPI设为-1
                        timeRibbonPage.Visible = false;
                        ribbonControl.SelectedPage = startRibbonPage;
                    }
                    else
                    {
                        // Cancelling leaves every tab, pattern and detection state as it was.
                        return;
                    }
                }
                else//当前没有Spectrum Sequence view时
                {
                    // No link exists, so the method only stops detection, clears spectrumPageIndex
                    // and adds the view.
                    StopDetect();
                    spectrumPageIndex = -1;
                    measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                    measurementPatternIndexList.Add(measurementPatternIndex);
                    modeGallery.Gallery.Groups[0].Items[0].Checked = true;//click scan
                    AddSpectrumView(measurementPatternIndex);
                }
            }
            else
            {
                // A selected tab is cleaned up by its type. With no tab selected, the view is
                // added directly.
                if (viewTab.SelectedTabPageIndex > -1)
                {
                    StopDetect();

                    switch (viewTab.SelectedTabPage.Text.Substring(0, 4))//untagged all the relative buttons and timers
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
                            timeRibbonPage.Visible = false;
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                            break;
                        default:
                            break;
                    }
                }
               
                measurementPatternIndex = morphoControl.AddMeasurementPattern(MeasurementPatternType.OriginPattern) - 1;
                measurementPatternIndexList.Add(measurementPatternIndex);
                modeGallery.Gallery.Groups[0].Items[0].Checked = true;//click scan
                AddSpectrumView(measurementPatternIndex);//创建新的Spectrum View
                // spectrumPageIndex is reset only when no link is active. A link between another
                // spectrum tab and the sequence view therefore survives when this view is added.
                if (timeSequenceView == null || timeSequenceView.SpectrumViewMeasurementPatternIndex == -1) spectrumPageIndex = -1;
            }
                
            // From here on, selectedPageIndex is the new tab's index, set in AddSpectrumView.
            spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
            
            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMeasurementPatternIndex(measurementPatternIndex);
            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSpectrumViewName(viewTab.TabPages[selectedPageIndex].Text);
            // The loop index i serves as both the DataRow index and the spectrometer index, so the
            // Spectrometer table needs at least countOfSpectrometers rows. For each spectrometer,
            // the row is marked as working. The values from GetAverage, GetWindowsOfBox and
            // GetIntegrationTime are then read for the new pattern and written back through
            // SetParams.
            for (int i = 0; i < countOfSpectrometers; i++)
            {
                SetIntTimeText(i);
                DataRow row = spectrometerDS.Spectrometer.Rows[i];
                row["Work"] = true;
                morphoControl.SetParams(measurementPatternIndex, i, morphoControl.GetAverage(measurementPatternIndex, i), morphoControl.GetWindowsOfBox(measurementPatternIndex, i), morphoControl.GetIntegrationTime(measurementPatternIndex, i));
            }
            // The three acquisition timers get the same interval of 100 for the new view.
            deteInterval = 100;
            timer_dete.Interval = deteInterval;
            timer_multi.Interval = deteInterval;
            timer_smart.Interval = deteInterval;

            // Both handlers are called with null sender and arguments only to rerun their refresh
            // of the controls for the new pattern.
            checkSpectrometer_CheckedChanged(null, null);
            specView_RowClick(null, null);

            SetSpectrumViewState();

        }
        /// <summary>
        /// Builds a SpectrumView tab for the given pattern and selects it. selectedPageIndex takes
        /// the tab count before the page is added, so it becomes the new tab's index.
        /// viewPageIndexList gets spectrumViewList.Count, which is the position the view will have
        /// once it is appended.
        /// </summary>
        private void AddSpectrumView(int meaIndex)
        {
            addPage = true;
            changePage = true;
            selectedPageIndex = viewTab.TabPages.Count;
            viewPageIndexList.Add(spectrumViewList.Count);

            SpectrumView specView = new SpectrumView(this, meaIndex); 

            XtraTabPage newTabPage = new XtraTabPage();
            newTabPage.ImageIndex = 0;
            // Captions are numbered by spectrum view, not by tab. Example: with tabs "Spectrum 1"
            // and a sequence tab and one spectrum view, the new tab is index 2,
            // viewPageIndexList[2] is 1, and the caption is "Spectrum 2".
            newTabPage.Text = "Spectrum " + (viewPageIndexList[selectedPageIndex] + 1).ToString();   
            specView.SetSpectrumViewName(newTabPage.Text); 
            newTabPage.Controls.Add(specView);
            specView.Dock = DockStyle.Fill;

            viewTab.TabPages.Add(newTabPage);
            viewTab.SelectedTabPageIndex = selectedPageIndex;
            spectrumViewList.Add(specView);

            // Items 1 to 6 of the first gallery group are cleared and item 0 is checked, so the
            // group needs at least seven items.
            for (int i = 1; i < 7; i++)
                modeGallery.Gallery.Groups[0].Items[i].Checked = false;
            modeGallery.Gallery.Groups[0].Items[0].Checked = true;

            // The new view's X range fills the editors: index 0 goes to xfrom and index 1 to xto.
            double[] xRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetXRange();
            xfrom.EditValue = xRange[0];
            xto.EditValue = xRange[1];
        }
        /// <summary>
        /// Switches the form's controls to spectrum mode after a spectrum view becomes current.
        /// SetTimeViewState is its mirror for the sequence view.
        /// </summary>
        private void SetSpectrumViewState()
        {
            // Pattern 0 leaves the state combo unchanged. For other patterns, "None" is offered
            // only when the pattern type is OriginPattern, and AllBK, LightBK and LightSource are
            // each added once. The Contains checks stop repeated calls from adding duplicates.
            if (measurementPatternIndex > 0)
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
                if (!comboState.Items.Contains("AllBK"))
                    comboState.Items.Add("AllBK");
                if (!comboState.Items.Contains("LightBK"))
                    comboState.Items.Add("LightBK");
                if (!comboState.Items.Contains("LightSource"))
                    comboState.Items.Add("LightSource");
            }
            // Detection is enabled, the chroma ribbon page is hidden, dockPanel1 is shown and
            // dockPanel4 is hidden, which is the reverse of SetTimeViewState.
            SetSpectrumDetectEnable(true);
            if (chromaRibbonPage.Visible == true)
            {
                chromaRibbonPage.Visible = false;
                ribbonControl.SelectedPage = startRibbonPage;
            }
            if (dockPanel1.Visibility == DockVisibility.Hidden)
                dockPanel1.Visibility = DockVisibility.Visible;
            if (dockPanel4.Visibility == DockVisibility.Visible)
                dockPanel4.Visibility = DockVisibility.Hidden;
            // The grid column and its copy read "Wavelength" here and "Time" in sequence mode.
            colWavelength.Caption = "Wavelength";
            copyWavelength.Caption = "Wavelength";

            sequenceSetToolStripMenuItem.Enabled = false;
            seriesToolStripMenuItem.Enabled = true;

            // Setting focus to -1 and then to 0 makes row 0 newly focused even if it was already
            // focused, before the active series info is refreshed.
            if (seriesView.RowCount > 0)
            {
                seriesView.FocusedRowHandle = -1;
                seriesView.FocusedRowHandle = 0;
                spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
            }

        }
        /// <summary>
        /// Opens the time-sequence view for the selected spectrum tab, and there is only ever one
        /// sequence tab. The first click creates it through AddTimeView. A click from the spectrum
        /// tab already linked to it just switches to it. A click from another spectrum tab replaces
        /// the tab's contents with a new SequenceView bound to that spectrum view. Every
        /// spectrum-tab path then sets sequence mode and calls EidtWavelength.
        /// </summary>
        private void addTime_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (viewTab.SelectedTabPageIndex > -1 && viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4) == "Spec")//当前是光谱视图
            {               
                timeRibbonPage.Visible = true;
                if (timeSequenceView != null)//不是第一个时序视图 timeview不是new出来的 显示时序视图
                {
                    // measurementPatternIndexList is indexed by tab, so this compares the sequence
                    // view's bound pattern with the selected spectrum tab's entry.
                    if (timeSequenceView.SpectrumViewMeasurementPatternIndex == measurementPatternIndexList[selectedPageIndex])//当前光谱视图 已经和时序视图有关系了
                    {                        
                        selectedPageIndex = sequencePageIndex;
                        viewTab.SelectedTabPageIndex = selectedPageIndex;                                     
                    }
                    else
                    {
                        // Relinking keeps the existing sequence tab, so sequencePageIndex stays
                        // valid, and only swaps its control. The tab caption, the spectrum view's
                        // back-reference and the sequence tab's entry in
                        // measurementPatternIndexList are then all pointed at the selected
                        // spectrum tab.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        modeGallery.Enabled = false;
                        spectrumPageIndex = selectedPageIndex;
                        timeSequenceView = new SequenceView(this, spectrumViewList[viewPageIndexList[selectedPageIndex]]);
                        viewTab.TabPages[sequencePageIndex].Controls.Clear();
                        viewTab.TabPages[sequencePageIndex].Controls.Add(timeSequenceView);
                        timeSequenceView.Dock = DockStyle.Fill;
                        timeSequenceView.SpectrumViewMeasurementPatternIndex = measurementPatternIndex;
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetSequenceView(sequencePageIndex, timeSequenceView);
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View" + " @ " + viewTab.TabPages[spectrumPageIndex].Text;
                        selectedPageIndex = sequencePageIndex;
                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                        measurementPatternIndexList[sequencePageIndex] = measurementPatternIndex;
                    }
                }
                else//创建一个新的时序视图
                {
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    modeGallery.Enabled = false;//禁用采集模式
                    // spectrumPageIndex is recorded before AddTimeView runs. AddTimeView moves
                    // selectedPageIndex to the new sequence tab, and that value then becomes
                    // sequencePageIndex.
                    spectrumPageIndex = selectedPageIndex;
                    AddTimeView();
                    sequencePageIndex = selectedPageIndex;
                    // The new sequence tab's entry in measurementPatternIndexList is filled with
                    // spectrumPageIndex.
                    measurementPatternIndexList.Add(spectrumPageIndex);
                    spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetSequenceView(selectedPageIndex, timeSequenceView);//光谱 和时序视图联系起来
                    checkSpectrometer_CheckedChanged(null, null);
                }
                // Both branches above leave the sequence tab selected when this runs.
                SetTimeViewState();//设置时序状态
                timeSequenceView.EidtWavelength();
            }
            // This also runs when the click comes from the sequence tab itself, where the block
            // above is skipped. In that case the time ribbon page is shown and selected.
            if (viewTab.SelectedTabPage != null && viewTab.SelectedTabPage.Text.Substring(0, 4) == "Sequ")//当前是时序视图
            {
                timeRibbonPage.Visible = true;
                ribbonControl.SelectedPage = timeRibbonPage;
            }
        }
        /// <summary>
        /// Appends a sequence tab bound to the spectrum view on the selected tab. The view and the
        /// caption are built from the selected tab before selectedPageIndex moves to the new tab,
        /// so this order matters. viewPageIndexList gets -1 because this view is held in
        /// timeSequenceView, not in a view list. Example: with only "Spectrum 1" at tab 0, the new
        /// tab is index 1 with caption "Sequence View @ Spectrum 1".
        /// </summary>
        private void AddTimeView()//新建一个时序视图
        {
            addPage = true;
            changePage = true;
            viewPageIndexList.Add(-1);
            timeSequenceView = new SequenceView(this, spectrumViewList[viewPageIndexList[selectedPageIndex]]);//选择当前光谱视图
            timeSequenceView.SpectrumViewMeasurementPatternIndex = measurementPatternIndex;
            XtraTabPage newTabPage = new XtraTabPage();
            newTabPage.ImageIndex = 0;
            newTabPage.Text = "Sequence View" + " @ " + viewTab.TabPages[selectedPageIndex].Text;
            newTabPage.Controls.Add(timeSequenceView);
            timeSequenceView.Dock = DockStyle.Fill;
            selectedPageIndex = viewTab.TabPages.Count;
            viewTab.TabPages.Add(newTabPage);
            viewTab.SelectedTabPageIndex = selectedPageIndex;
            timeRibbonPage.Visible = true;
            ribbonControl.SelectedPage = timeRibbonPage;
        }
        /// <summary>
        /// Puts the form into sequence mode. Spectrum detection is disabled, dockPanel4 is shown
        /// and dockPanel1 hidden, the chroma page is hidden and the time ribbon page is selected.
        /// </summary>
        private void SetTimeViewState()//设置时序状态
        {
            SetSpectrumDetectEnable(false);//禁用全部采集
            if (dockPanel4.Visibility == DockVisibility.Hidden)
                dockPanel4.Visibility = DockVisibility.Visible;
            if (dockPanel1.Visibility == DockVisibility.Visible)
                dockPanel1.Visibility = DockVisibility.Hidden;
            if (timeRibbonPage.Visible == false)
            {
                timeRibbonPage.Visible = true;
            }
            
            if (chromaRibbonPage.Visible == true)
                chromaRibbonPage.Visible = false;           
            // Captions switch to "Time", mirroring "Wavelength" in SetSpectrumViewState.
            colWavelength.Caption = "Time";
            copyWavelength.Caption = "Time";
            sequenceSetToolStripMenuItem.Enabled = true;//时序表格右击 
            seriesToolStripMenuItem.Enabled = false;//序列 右击

            // The same focus reset to row 0 as in SetSpectrumViewState, applied to the sequence
            // grid before the sequence view's series info is refreshed.
            if (sequenceView.RowCount > 0)
            {
                sequenceView.FocusedRowHandle = -1;
                sequenceView.FocusedRowHandle = 0;
                timeSequenceView.RefreshSeriesInfo();
            }
            ribbonControl.SelectedPage = timeRibbonPage;//切换至波长时间视图
            
        }
        /// <summary>
        /// Returns every spectrum, Raman and chroma view whose pattern is not OriginPattern to that
        /// pattern. It also refreshes spectrometers in morphoControl and in all views, writes each
        /// spectrometer's parameters back, and drops the sequence view's link to its spectrum view.
        /// The tab index i is passed to morphoControl as the measurement pattern index. It ends by
        /// focusing the first spectrometer row and rerunning its row-click handler.
        /// </summary>
        private void refresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stays {0, 0} when no view needed resetting. Otherwise it holds the Y range of the
            // last view reset in the loop, and that is what the Y editors show.
            double[] yRange = new double[2];
            for (int i = 0; i < viewTab.TabPages.Count; i++)
            {
                string tabName = viewTab.TabPages[i].Text.Substring(0, 4);
                if (tabName != "Sequ")
                {
                    if (morphoControl.GetMeasurementPatternType(i) != "OriginPattern")
                    {
                        morphoControl.SetMeasurementPattern(i, MeasurementPatternType.OriginPattern);
                        switch (tabName)
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[i]].SetTimerEnable(false);
                                spectrumViewList[viewPageIndexList[i]].SetMode(MeasurementPatternType.OriginPattern);
                                spectrumViewList[viewPageIndexList[i]].ResetSeriesInfo();
                                yRange = spectrumViewList[viewPageIndexList[i]].GetYRange();
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[i]].SetTimerEnable(false);
                                ramanViewList[viewPageIndexList[i]].SetMode(MeasurementPatternType.OriginPattern);
                                ramanViewList[viewPageIndexList[i]].ResetSeriesInfo();
                                yRange = ramanViewList[viewPageIndexList[i]].GetYRange();
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[i]].SetMode(MeasurementPatternType.OriginPattern);
                                chromaViewList[viewPageIndexList[i]].ResetSeriesInfo();
                                yRange = chromaViewList[viewPageIndexList[i]].GetYRange();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // All seven gallery items are unchecked, then the first is scrolled into view and
            // checked.
            for (int i = 0; i < 7; i++)
                modeGallery.Gallery.Groups[0].Items[i].Checked = false;
            modeGallery.Gallery.Groups[0].Items[0].MakeVisible();
            modeGallery.Gallery.Groups[0].Items[0].Checked = true;
            action.Enabled = false;

            // The origin pattern is active again, so "None" belongs in the state list; the check
            // prevents a duplicate entry.
            if(!comboState.Items.Contains("None"))
                comboState.Items.Add("None");

            yfrom.EditValue = yRange[0];
            yto.EditValue = yRange[1];

            
            // The device list in morphoControl is refreshed first, then the form's spectrometer
            // view, then each view in the three lists. seriesRowChanged is cleared before the
            // views refresh.
            morphoControl.RefreshSpectrometers();
            seriesRowChanged = false;
            RefreshSpectrometersView();
            for (int i = 0; i < spectrumViewList.Count; i++)
            {
                spectrumViewList[i].RefreshSpectrometers();
            }
            for (int i = 0; i < ramanViewList.Count; i++)
            {
                ramanViewList[i].RefreshSpectrometers();
            }
            for (int i = 0; i < chromaViewList.Count; i++)
            {
                chromaViewList[i].RefreshSpectrometers();
            }
            // The views' new series rows moved the series focus and re-armed the flag; cleared
            // again, it stops the flash they started at its first tick, which on the sequence tab
            // would look up a spectrum series among the sequence series.
            seriesRowChanged = false;

            // Here spectrometers are addressed through spectrometersIndexList, which must hold at
            // least countOfSpectrometers entries. Each value is read for the current pattern and
            // written back through SetParams.
            for (int i = 0; i < countOfSpectrometers; i++)
            {
                SetIntTimeText(i);
                int mean = morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                int box = morphoControl.GetWindowsOfBox(measurementPatternIndex, spectrometersIndexList[i]);
                int cir = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]);
                morphoControl.SetParams(measurementPatternIndex, spectrometersIndexList[i], mean, box, cir);
            }

            // A linked sequence view loses the spectrum view's back-reference to it, and its
            // caption drops the "@" suffix.
            if (timeSequenceView != null) //若时序视图存在
            {
                if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                {
                    // spectrumPageIndex must still name the linked spectrum tab at this point.
                    spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();//删除原SpectrumView对时序视图的索引
                    viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                }
            }
            // Focuses the first spectrometer row and reruns the row-click handler with null
            // arguments so the dependent controls follow it.
            specView.FocusedRowHandle = 0;
            specView_RowClick(null, null);
        }
        /// <summary>
        /// Applies the nonlinearity correction setting under the current pattern to every row
        /// selected in specView. Each selected row handle is passed as the spectrometer index. The
        /// editor value is unboxed to bool, so a null or non-bool value throws.
        /// </summary>
        private void action_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] rowslect = specView.GetSelectedRows();
            for (int i = 0; i < rowslect.Length; i++)
                morphoControl.SetNonlinearityCorrection(measurementPatternIndex, rowslect[i], (bool)nonLinearityCorrection.EditValue);
        }
        /// <summary>
        /// Toggles the note button's tool, colour code 0, on the selected tab's view. While the
        /// button is down, the view gets the colour first and then the memo zoom state; when it is
        /// released, the view returns to unzoom. The sequence tab uses timeSequenceView directly
        /// because that view is not in a view list.
        /// </summary>
        private void note_ItemClick(object sender, ItemClickEventArgs e)
        {
            int noteColor = 0;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (note.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Rama":
                    if (note.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Chro":
                    if (note.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Sequ":
                    if (note.Down)
                    {
                        timeSequenceView.SetMemoState(noteColor);
                        timeSequenceView.SetZoomState(ZoomState.memo);
                    }
                    else
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same as note_ItemClick, driven by the note_yellow button with colour code 1.
        /// </summary>
        private void note_yellow_ItemClick(object sender, ItemClickEventArgs e)
        {
            int noteColor = 1;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (note_yellow.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Rama":
                    if (note_yellow.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Chro":
                    if (note_yellow.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Sequ":
                    if (note_yellow.Down)
                    {
                        timeSequenceView.SetMemoState(noteColor);
                        timeSequenceView.SetZoomState(ZoomState.memo);
                    }
                    else
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same as note_ItemClick, driven by the note_red button with colour code 2.
        /// </summary>
        private void note_red_ItemClick(object sender, ItemClickEventArgs e)
        {
            int noteColor = 2;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (note_red.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Rama":
                    if (note_red.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Chro":
                    if (note_red.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Sequ":
                    if (note_red.Down)
                    {
                        timeSequenceView.SetMemoState(noteColor);
                        timeSequenceView.SetZoomState(ZoomState.memo);
                    }
                    else
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same as note_ItemClick, driven by the note_green button with colour code 3.
        /// </summary>
        private void note_green_ItemClick(object sender, ItemClickEventArgs e)
        {
            int noteColor = 3;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (note_green.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Rama":
                    if (note_green.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Chro":
                    if (note_green.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetMemoState(noteColor);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.memo);
                    }
                    else
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    break;
                case "Sequ":
                    if (note_green.Down)
                    {
                        timeSequenceView.SetMemoState(noteColor);
                        timeSequenceView.SetZoomState(ZoomState.memo);
                    }
                    else
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs peak finding on the selected spectrum, Raman or chroma view after clearing its zoom
        /// state. The sequence tab falls to the default case, which does nothing.
        /// </summary>
        private void findPeaks_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    // peaksBoxer's value is converted to an int and peaksType's value to a string.
                    // A non-numeric box value or a null type value throws before FindPeaks runs.
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].FindPeaks(0, System.Convert.ToInt32(peaksBoxer.EditValue), 3, peaksType.EditValue.ToString());
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    ramanViewList[viewPageIndexList[selectedPageIndex]].FindPeaks(0, System.Convert.ToInt32(peaksBoxer.EditValue), 3, peaksType.EditValue.ToString());
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    chromaViewList[viewPageIndexList[selectedPageIndex]].FindPeaks(0, System.Convert.ToInt32(peaksBoxer.EditValue), 3, peaksType.EditValue.ToString());
                    break;
                default:
                    break;
            }
        }
    }   



}
