/*
 * Manages the main form's view tabs: moving between spectrum, Raman, chroma and sequence pages,
 * closing a page, and saving or exporting the active page's series. Each tab's kind comes from the
 * first four characters of its text. Two lists indexed by tab position,
 * measurementPatternIndexList and viewPageIndexList, map a tab to its measurement pattern in
 * morphoControl and to its slot in the view list of its kind. selectedPageIndex holds the
 * previously selected tab, and spectrumPageIndex and sequencePageIndex track the one spectrum page
 * linked to the single sequence view. The flags addPage and removePage let the add and close paths
 * suppress parts of the selection handler.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using System.Linq;

using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Repository;

using System.Security.Cryptography;

using TeeChart;
using SolbeRa;
using SolbeRa.Arithmetic;
using SolbeRa.OperateFile;
using SolbeRa.MorphoControl;

using DevExpress.XtraEditors.DXErrorProvider;

using System.Drawing.Drawing2D;
#endregion

namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region
        /// <summary>
        /// Runs after the selection has moved, so selectedPageIndex still names the page being left
        /// and viewTab.SelectedTabPageIndex names the page being entered. It first settles what
        /// leaving the old page means, such as unlinking from the sequence view or stopping
        /// detection. It then loads the new page's pattern into the mode gallery, the spectrometer
        /// grid, the timers and the editors. When addPage is set, the whole body is skipped and the
        /// flag is cleared, so exactly one selection change after an add goes unhandled.
        /// </summary>
        private void viewTab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // A negative index means no tab is selected, for example after the last tab is closed,
            // so nothing is refreshed.
            if (viewTab.SelectedTabPageIndex > -1)
            {
                if (!addPage)
                {
                    changePage = true;
                    int i;
                    DataRow drow;
                    int totalTime;
                    // During a close, viewTab_CloseButtonClick has already done the link and
                    // detection cleanup, so this whole leaving-page block is skipped.
                    if (!removePage)
                    {
                        // Leaving the spectrum page that feeds the sequence view. The link only
                        // counts while the sequence view still points at this page's measurement
                        // pattern.
                        if (selectedPageIndex == spectrumPageIndex && timeSequenceView.SpectrumViewMeasurementPatternIndex == measurementPatternIndexList[spectrumPageIndex])
                        {
                            // Reselecting the same page ends the call without refreshing anything.
                            if (viewTab.SelectedTabPageIndex != spectrumPageIndex)
                            {
                                // Moving to any page other than the sequence page breaks the link,
                                // so the user must confirm first.
                                if (viewTab.SelectedTabPageIndex != sequencePageIndex)
                                {
                                    // OK unlinks. Detection is stopped, continuous detection on
                                    // either view is released along with its buttons and timers,
                                    // and the link state is reset on both sides.
                                    if (MessageBox.Show("Do you want to remove the relationship between this spectrum view and the sequence view ?", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        StopDetect();
                                        if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect() || timeSequenceView.GetContinueDetect())
                                        {
                                            OnSpectrum();
                                            timeContinue.Down = false;
                                            continueDete.Down = false;

                                            SetContinueDetectEnable(true);

                                            smart.Enabled = true;
                                            multiple.Enabled = true;

                                            timer_dete.Stop();
                                            timer.Stop();

                                            morphoControl.StopContinueDetect(measurementPatternIndex);
                                        }
                                        // Disabling the source view's timer and clearing its
                                        // sequence data happen on every unlink, whether or not
                                        // continuous detection was running.
                                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetTimerEnable(false);
                                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();

                                        // A value of -1 in both spectrumPageIndex and
                                        // SpectrumViewMeasurementPatternIndex means the sequence
                                        // view has no source, and the sequence tab drops the
                                        // source's name.
                                        spectrumPageIndex = -1;
                                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                                        timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;
                                    }
                                    else
                                    {
                                        // Cancel puts the selection back on the page being left.
                                        // If that reselection raises this handler again, the new
                                        // index equals selectedPageIndex and the first branch
                                        // returns at once.
                                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Switching from the linked spectrum page to the sequence page
                                    // keeps the link and shows the time ribbon page.
                                    timeRibbonPage.Visible = true;
                                    ribbonControl.SelectedPage = timeRibbonPage;
                                }
                            }
                            else return;
                        }
                        else if (selectedPageIndex == sequencePageIndex)
                        {
                            // Leaving the sequence page. Reselecting it returns without any work.
                            if (viewTab.SelectedTabPageIndex != selectedPageIndex)
                            {
                                // Going to the linked spectrum page keeps the link. Any other
                                // destination either unlinks, if a link exists, or only stops the
                                // sequence view's own continuous detection.
                                if (viewTab.SelectedTabPageIndex != spectrumPageIndex)
                                {
                                    if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                    {
                                        if (MessageBox.Show("Do you want to remove the relationship between this spectrum view and the sequence view ?", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                        {
                                            StopDetect();
                                            // Unlike the spectrum-page path, the source view's
                                            // timer is disabled here only when continuous
                                            // detection was running.
                                            if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect() || timeSequenceView.GetContinueDetect())
                                            {
                                                OnSpectrum();
                                                timeContinue.Down = false;
                                                continueDete.Down = false;

                                                SetContinueDetectEnable(true);

                                                smart.Enabled = true;
                                                multiple.Enabled = true;

                                                timer_dete.Stop();
                                                timer.Stop();

                                                morphoControl.StopContinueDetect(measurementPatternIndex);
                                                spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetTimerEnable(false);
                                            }
                                            spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();

                                            spectrumPageIndex = -1;
                                            viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                                            timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;
                                        }
                                        else
                                        {
                                            viewTab.SelectedTabPageIndex = selectedPageIndex;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // With no link there is nothing to confirm, so only the
                                        // sequence view's continuous detection button and timer
                                        // are released.
                                        if (timeSequenceView.GetContinueDetect())
                                        {
                                            timeContinue.Down = false;
                                            timer.Stop();
                                        }
                                    }
                                }
                                // The time ribbon page belongs to the sequence view. It is hidden
                                // whenever the sequence page is left, including on the move to the
                                // linked spectrum page.
                                timeRibbonPage.Visible = false;
                                ribbonControl.SelectedPage = startRibbonPage;
                            }
                            else return;
                        }
                        else if (viewTab.SelectedTabPageIndex == sequencePageIndex)
                        {
                            // Entering the sequence page from a spectrum page makes that page the
                            // sequence view's source. Entering it from a Raman or chroma page
                            // falls through to the shared refresh below.
                            if (viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4) == "Spec")
                            {
                                // selectedPageIndex is updated here by hand because the early
                                // return skips the shared assignment after this block. That return
                                // also skips the gallery and editor refresh, so the editors keep
                                // the spectrum page's values.
                                spectrumPageIndex = selectedPageIndex;
                                selectedPageIndex = viewTab.SelectedTabPageIndex;

                                SequenceSet.DataSource = timeSequenceView.SeriesTable;
                                DataListSet.DataSource = timeSequenceView.DataListTable;
                                
                                SetTimeViewState();

                                return;
                            }
                        }
                        else if (selectedPageIndex != spectrumPageIndex)
                        {
                            // Moving between ordinary pages stops any detection running on the
                            // page being left before the new page loads. A page equal to
                            // spectrumPageIndex is excluded from this path.
                            if (viewTab.SelectedTabPageIndex != sequencePageIndex)
                            {
                                if (IsDetect())
                                {

                                    OnSpectrum();
                                    continueDete.Down = false;
                                    smart.Down = false;
                                    multiple.Down = false;

                                    SetContinueDetectEnable(true);

                                    smart.Enabled = true;
                                    multiple.Enabled = true;

                                    timer_dete.Stop();
                                    timer_multi.Stop();
                                    timer_smart.Stop();

                                    morphoControl.StopContinueDetect(measurementPatternIndex);

                                    // Only spectrum and Raman views have their own timer disabled
                                    // here. Leaving a chroma page stops the shared timers but
                                    // makes no call on the chroma view.
                                    switch (viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4))
                                    {
                                        case "Spec":
                                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                            break;
                                        case "Rama":
                                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // From here on the new page is current, and its pattern index drives every
                    // morphoControl read below. A page whose entry is -1 skips the whole refresh.
                    selectedPageIndex = viewTab.SelectedTabPageIndex;
                    measurementPatternIndex = measurementPatternIndexList[selectedPageIndex];
                    if (measurementPatternIndex > -1)
                    {
                        // All seven gallery items are unchecked first, then the one matching the
                        // pattern type is checked and scrolled into view; an unknown type leaves
                        // none checked. Item order is origin, without background, reflection,
                        // transmission, absorb, absorbance, irradiance.
                        for (i = 0; i < 7; i++) modeGallery.Gallery.Groups[0].Items[i].Checked = false;
                        switch (morphoControl.GetMeasurementPatternType(measurementPatternIndex))
                        {
                            case "OriginPattern":
                                modeGallery.Gallery.Groups[0].Items[0].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                                break;
                            case "WithoutBKPattern":
                                modeGallery.Gallery.Groups[0].Items[1].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[1].Checked = true;
                                break;
                            case "ReflectionPattern":
                                modeGallery.Gallery.Groups[0].Items[2].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[2].Checked = true;
                                break;
                            case "TransmissionPattern":
                                modeGallery.Gallery.Groups[0].Items[3].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[3].Checked = true;
                                break;
                            case "AbsorbPattern":
                                modeGallery.Gallery.Groups[0].Items[4].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[4].Checked = true;
                                break;
                            case "AbsorbancePattern":
                                modeGallery.Gallery.Groups[0].Items[5].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[5].Checked = true;
                                break;
                            case "IrradiancePattern":
                                modeGallery.Gallery.Groups[0].Items[6].MakeVisible();
                                modeGallery.Gallery.Groups[0].Items[6].Checked = true;
                                break;
                            default:
                                break;
                        }
                        // The pattern's spectrometer list decides which grid rows are marked as
                        // working and whose timings set the detection interval.
                        spectrometersIndexList = morphoControl.GetSpectrometerIndexList(measurementPatternIndex);
                        switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                        {
                            case "Spec":
                                SeriesSet.DataSource = spectrumViewList[viewPageIndexList[selectedPageIndex]].SeriesTable;
                                DataListSet.DataSource = spectrumViewList[viewPageIndexList[selectedPageIndex]].DataListTable;
                                // Each row's Work flag is recomputed from membership, so rows the
                                // new pattern does not use are cleared rather than left over from
                                // the previous page.
                                for (i = 0; i < countOfSpectrometers; i++)
                                {
                                    drow = spectrometerDS.Spectrometer.Rows[i];
                                    if (spectrometersIndexList.Contains (i))
                                        drow["Work"] = true;
                                    else drow["Work"] = false;
                                }

                                // deteInterval restarts at 1. spectrometerTimerDetect then
                                // receives, with the unit text, each working spectrometer's
                                // integration time multiplied by its average count; for example,
                                // an integration time of 100 with 5 averages passes 500. The
                                // resulting deteInterval is copied to all three detection timers.
                                deteInterval = 1;
                                for (i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    totalTime = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]) * morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                                    spectrometerTimerDetect(unitIntTime.Text, totalTime);
                                }
                                // The editors are loaded only when spectrometers exist. They show
                                // the settings of the row focused in specView, which need not be
                                // one of the pattern's working spectrometers.
                                if (countOfSpectrometers > 0)
                                {
                                    timer_dete.Interval = deteInterval;
                                    timer_multi.Interval = deteInterval;
                                    timer_smart.Interval = deteInterval;

                                    comSpecIntTime.EditValue = morphoControl.GetIntegrationTime(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinAve.EditValue = morphoControl.GetAverage(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinBoxer.EditValue = morphoControl.GetWindowsOfBox(measurementPatternIndex, specView.FocusedRowHandle);
                                }

                                spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();

                                // While closing, the close handler applies the view state itself
                                // once the tab is removed, so it is skipped here.
                                if (!removePage)
                                    SetSpectrumViewState();
                                break;
                            // This is the same refresh as the spectrum case, run against the Raman
                            // view list.
                            case "Rama":
                                SeriesSet.DataSource = ramanViewList[viewPageIndexList[selectedPageIndex]].SeriesTable;
                                DataListSet.DataSource = ramanViewList[viewPageIndexList[selectedPageIndex]].DataListTable;
                                for (i = 0; i < countOfSpectrometers; i++)
                               {
                               drow = spectrometerDS.Spectrometer.Rows[i];
                                    if (spectrometersIndexList.Contains (i))
                                        drow["Work"] = true;
                                    else drow["Work"] = false;
                                }

                                deteInterval = 1;
                                for (i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    totalTime = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]) * morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                                    spectrometerTimerDetect(unitIntTime.Text, totalTime);
                                }
                                if (countOfSpectrometers > 0)
                                {
                                    timer_dete.Interval = deteInterval;
                                    timer_multi.Interval = deteInterval;
                                    timer_smart.Interval = deteInterval;

                                    comSpecIntTime.EditValue = morphoControl.GetIntegrationTime(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinAve.EditValue = morphoControl.GetAverage(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinBoxer.EditValue = morphoControl.GetWindowsOfBox(measurementPatternIndex, specView.FocusedRowHandle);
                                }

                                ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
                                // laserWave is filled from this Raman view's own stored laser
                                // value.
                                laserWave.EditValue = ramanViewList[viewPageIndexList[selectedPageIndex]].GetLaser ();

                                if (!removePage)
                                    SetRamanViewState();
                                break;
                            // Chroma pages repeat the spectrum refresh against the chroma view
                            // list.
                            case "Chro":
                                SeriesSet.DataSource = chromaViewList[viewPageIndexList[selectedPageIndex]].SeriesTable;
                                DataListSet.DataSource = chromaViewList[viewPageIndexList[selectedPageIndex]].DataListTable;
                                for (i = 0; i < countOfSpectrometers; i++)
                                {
                                    drow = spectrometerDS.Spectrometer.Rows[i];
                                    if (spectrometersIndexList.Contains (i))
                                        drow["Work"] = true;
                                    else drow["Work"] = false;
                                }

                                deteInterval = 1;
                                for (i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    totalTime = morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]) * morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]);
                                    spectrometerTimerDetect(unitIntTime.Text, totalTime);
                                }
                                if (countOfSpectrometers > 0)
                                {
                                    timer_dete.Interval = deteInterval;
                                    timer_multi.Interval = deteInterval;
                                    timer_smart.Interval = deteInterval;

                                    comSpecIntTime.EditValue = morphoControl.GetIntegrationTime(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinAve.EditValue = morphoControl.GetAverage(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinBoxer.EditValue = morphoControl.GetWindowsOfBox(measurementPatternIndex, specView.FocusedRowHandle);
                                }

                                chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();

                                
                                if (!removePage)
                                    SetChromaViewState();
                                break;
                            // The sequence page binds SequenceSet instead of SeriesSet and changes
                            // neither the Work flags nor the timer intervals; only the editors are
                            // reloaded.
                            case "Sequ":
                                SequenceSet.DataSource = timeSequenceView.SeriesTable;
                                DataListSet.DataSource = timeSequenceView.DataListTable;

                                if (countOfSpectrometers > 0)
                                {
                                    comSpecIntTime.EditValue = morphoControl.GetIntegrationTime(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinAve.EditValue = morphoControl.GetAverage(measurementPatternIndex, specView.FocusedRowHandle);
                                    spinBoxer.EditValue = morphoControl.GetWindowsOfBox(measurementPatternIndex, specView.FocusedRowHandle);
                                }

                                if (!removePage)
                                    SetTimeViewState();
                                break;
                            default:
                                break;
                        }
                        // Writes the editor values back for the focused spectrometer. Each case
                        // reloads the editors first, so the values written are the page's own.
                        if (specView.FocusedRowHandle > -1)
                            morphoControl.SetParams(measurementPatternIndex, specView.FocusedRowHandle, Convert.ToInt32(spinAve.EditValue), Convert.ToInt32(spinBoxer.EditValue), Convert.ToInt32(comSpecIntTime.EditValue));
                    }
                    // removePage is cleared here, so it covers only the single selection change
                    // that follows a close.
                    removePage = false;
                    // Runs the spectrometer checkbox handler directly, with a null sender and null
                    // arguments, after the rows have been refreshed.
                    checkSpectrometer_CheckedChanged(null, null);
                    // laserWave is re-enabled once no Raman view remains; it is never disabled
                    // here.
                    if (ramanViewList.Count == 0) 
                        laserWave.Enabled =true;
                }
                else addPage = false;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Closes the selected tab in a fixed order. It stops detection, tears down the page's link
        /// or ribbon state, removes its pattern and view, renumbers the remaining pages, and only
        /// then removes the tab. removePage is set first so that a selection change raised by the
        /// removal skips the leaving-page logic and view-state calls in
        /// viewTab_SelectedPageChanged. By then the lists already match the remaining tabs.
        /// </summary>
        private void viewTab_CloseButtonClick(object sender, EventArgs e)
        {
            int i;
            removePage = true;
            // Any running detection is stopped and every detection button is re-enabled before the
            // page goes away.
            if (IsDetect())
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
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    // Closing the sequence view's source page unlinks it without asking.
                    // Continuous detection is stopped, the sequence tab is renamed and the
                    // sequence page's pattern entry is set to -1.
                    if (selectedPageIndex == spectrumPageIndex)
                    {
                        if(timeSequenceView!=null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                            {
                                if (spectrumViewList[viewPageIndexList[spectrumPageIndex]].GetContinueDetect() || timeSequenceView.GetContinueDetect())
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
                            
                                spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetTimerEnable(false);

                                viewTab.TabPages[sequencePageIndex].Text = "Sequence View";
                                timeSequenceView.SpectrumViewMeasurementPatternIndex = -1;
                                measurementPatternIndexList[sequencePageIndex] = -1;
                                spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();
                            }
                            // spectrumPageIndex is reset even when the link was already gone,
                            // because the page it names is being closed.
                            spectrumPageIndex = -1;
                        }
                    }
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    // Closing a chroma page hides the chroma ribbon page and returns to the start
                    // page.
                    chromaRibbonPage.Visible = false;
                    ribbonControl.SelectedPage = startRibbonPage;
                    break;
                // Closing the sequence page drops the sequence view itself. The source spectrum
                // page stays open and only its timer is disabled.
                case "Sequ":
                    if (spectrumPageIndex > -1)
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetTimerEnable(false);
                    timeSequenceView.CheckZoomStateClear();
                    ClearSequenceSet();

                    if (timeContinue.Down)
                    {
                        timeContinue.Down = false;
                        timer.Stop();
                    }
                    // timeSequenceView becomes null here, which is why save and export check it
                    // before use.
                    sequencePageIndex = -1;
                    timeSequenceView = null;
                    spectrumPageIndex = -1;
                    timeRibbonPage.Visible = false;
                    ribbonControl.SelectedPage = startRibbonPage;
                    break;
                default:
                    break;
            }
            // Renumbers patterns after one is removed: every entry above the closed page's pattern
            // drops by one and is pushed into its view. For example, entries 0, 1, 2 with the tab
            // holding 1 closed leave the third tab holding 1. The renumbering is skipped when a
            // sequence page closes, because that path removes no pattern.
            for (i = 0; i < measurementPatternIndexList.Count; i++)
            {
                if (measurementPatternIndexList[i] > measurementPatternIndex)
                {
                    if (viewTab.SelectedTabPage.Text.Substring(0, 4) != "Sequ")
                    {
                        measurementPatternIndexList[i] = measurementPatternIndexList[i] - 1;
                        // Sequence tabs are not in this switch, so their entry is lowered without
                        // any view call.
                        switch (viewTab.TabPages[i].Text.Substring(0, 4))
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[i]].SetMeasurementPatternIndex(measurementPatternIndexList[i]);
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[i]].SetMeasurementPatternIndex(measurementPatternIndexList[i]);
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[i]].SetMeasurementPatternIndex(measurementPatternIndexList[i]);
                                break;
                        }
                    }
                }
            }
            // Removes the pattern from morphoControl and the view from its kind's list, shifting
            // later views of the same kind down one slot.
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    morphoControl.RemoveMeasurementPattern(measurementPatternIndex);
                    for (i = 0; i < viewTab.TabPages.Count; i++)
                    {
                        if (viewTab.TabPages[i].Text.Substring(0, 4) == "Spec")
                        {
                            // Only views after the closed one shift. The spectrum branch names the
                            // tab from the slot before decrementing, while the Raman and chroma
                            // branches add one to the slot after decrementing. Both give the new
                            // slot plus one; for example, closing slot 0 turns slot 1 into
                            // "Spectrum 1" at slot 0.
                            if (viewPageIndexList[i] > viewPageIndexList[selectedPageIndex])
                            {
                                viewTab.TabPages[i].Text = "Spectrum " + viewPageIndexList[i];
                                spectrumViewList[viewPageIndexList[i]].SetSpectrumViewName(viewTab.TabPages[i].Text);
                                viewPageIndexList[i] = viewPageIndexList[i] - 1;
                            }
                        }
                    }
                    // The closed page's own slot is never changed by the loop, so it still names
                    // the view to remove.
                    spectrumViewList.RemoveAt(viewPageIndexList[selectedPageIndex]);
                    break;
                case "Rama":
                    morphoControl.RemoveMeasurementPattern(measurementPatternIndex);
                    for (i = 0; i < viewTab.TabPages.Count; i++)
                    {
                        if (viewTab.TabPages[i].Text.Substring(0, 4) == "Rama")
                        {
                            if (viewPageIndexList[i] > viewPageIndexList[selectedPageIndex])
                            {
                                viewPageIndexList[i] = viewPageIndexList[i] - 1;
                                viewTab.TabPages[i].Text = "Raman " + (viewPageIndexList[i]+1);
                            }
                        }
                    }
                    ramanViewList.RemoveAt(viewPageIndexList[selectedPageIndex]);
                    
                    break;
                case "Chro":
                    morphoControl.RemoveMeasurementPattern(measurementPatternIndex);
                    for (i = 0; i < viewTab.TabPages.Count; i++)
                    {
                        if (viewTab.TabPages[i].Text.Substring(0, 4) == "Chro")
                        {
                            if (viewPageIndexList[i] > viewPageIndexList[selectedPageIndex])
                            {
                                viewPageIndexList[i] = viewPageIndexList[i] - 1;
                                viewTab.TabPages[i].Text = "Chroma " + (viewPageIndexList[i]+1);
                            }
                        }
                    }
                    chromaViewList.RemoveAt(viewPageIndexList[selectedPageIndex]);
                    break;
                default:
                    break;
            }

            // The per-tab lists lose the closed position. The link and sequence positions after it
            // shift down by one so they keep pointing at the same tabs.
            measurementPatternIndexList.RemoveAt(selectedPageIndex);
            viewPageIndexList.RemoveAt(selectedPageIndex);

            if (spectrumPageIndex > selectedPageIndex) spectrumPageIndex--;
            if(sequencePageIndex>selectedPageIndex) sequencePageIndex--;
            // Removing the tab lets the tab control pick the next selection, and the lists already
            // match the tabs that remain.
            viewTab.TabPages.Remove(viewTab.TabPages[viewTab.SelectedTabPageIndex]);

            // The surviving selection gets its ribbon state here because
            // viewTab_SelectedPageChanged skips that while removePage is set. With no tabs left,
            // selectedPageIndex becomes -1.
            if (viewTab.SelectedTabPageIndex > -1)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        SetSpectrumViewState();
                        break;
                    case "Rama":
                        SetRamanViewState();
                        break;
                    case "Chro":
                        SetChromaViewState();
                        break;
                    case "Sequ":
                        SetTimeViewState();
                        break;
                    default:
                        break;
                }
            }
            else selectedPageIndex = -1;
        }
        #endregion

        #region
        /// <summary>
        /// Saves the selected page's series info and charts as XML through fileManager, tagged with
        /// the page kind. RefreshActiveSeriesInfo is called after the dialog closes and before the
        /// series lists are read.
        /// </summary>
        private void save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                RefreshActiveSeriesInfo();
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        fileManager.SaveAsXML(ViewState.spectrum, saveFileDialog.FileName, spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), spectrumViewList[viewPageIndexList[selectedPageIndex]].GetChartList());
                        break;
                    case "Rama":
                        fileManager.SaveAsXML(ViewState.raman, saveFileDialog.FileName, ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), ramanViewList[viewPageIndexList[selectedPageIndex]].GetChartList());
                        break;
                    case "Chro":
                        fileManager.SaveAsXML(ViewState.chroma, saveFileDialog.FileName, chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), chromaViewList[viewPageIndexList[selectedPageIndex]].GetChartList());
                        break;
                    case "Sequ":
                        // A sequence page is saved only while the sequence view exists and has a
                        // source spectrum page. Otherwise the chosen file name is ignored and
                        // nothing is written.
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.SaveAsXML(ViewState.sequence, saveFileDialog.FileName, timeSequenceView.GetSeriesInfoList(),timeSequenceView.GetChartList());
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Exports the selected page's series info through fileManager.ExportAsOrigin. It passes
        /// the type name of the current measurement pattern, the same string that drives the mode
        /// gallery.
        /// </summary>
        private void export_origin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (exportFileDialog.ShowDialog() == DialogResult.OK)
            {
                RefreshActiveSeriesInfo();
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        fileManager.ExportAsOrigin(exportFileDialog.FileName, morphoControl .GetMeasurementPatternType(measurementPatternIndex), spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Rama":
                        fileManager.ExportAsOrigin(exportFileDialog.FileName, morphoControl .GetMeasurementPatternType(measurementPatternIndex), ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Chro":
                        fileManager.ExportAsOrigin(exportFileDialog.FileName, morphoControl .GetMeasurementPatternType(measurementPatternIndex), chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Sequ":
                        // As with saving, a missing or unlinked sequence view exports nothing even
                        // after the dialog is confirmed.
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.ExportAsOrigin(exportFileDialog.FileName, morphoControl .GetMeasurementPatternType(measurementPatternIndex), timeSequenceView.GetSeriesInfoList());
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
