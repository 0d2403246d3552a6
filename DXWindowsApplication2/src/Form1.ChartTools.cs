/*
 * Ribbon chart-tool handlers of the main form send each button or combo change to the chart view
 * on the selected tab. Each handler reads the first four characters of the selected tab's title
 * ("Spec", "Rama", "Chro" or "Sequ") to pick a view family. For the first three it finds the view
 * through viewPageIndexList[selectedPageIndex], which turns a tab index into a position in
 * spectrumViewList, ramanViewList or chromaViewList. Sequence tabs all use the single
 * timeSequenceView. Toggle buttons pass a ZoomState while pressed, range buttons call SetRange
 * once, and time_ItemClick builds or reuses the sequence view tied to a spectrum tab.
 */
using System;
using System.Windows.Forms;
using SolbeRa.MorphoControl;
using DevExpress.XtraBars;
using SolbeRa.OperateFile;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using ElviTro;
using DevExpress.LookAndFeel;

namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Pressing the baseline toggle puts the current view in ZoomState.baseline. Releasing it
        /// calls CheckZoomStateClear, unlike most other toggles here, which set ZoomState.unzoom.
        /// There is no "Sequ" case, so a click on a sequence tab changes nothing.
        /// </summary>
        private void baseline_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tab titles need at least four characters for Substring(0, 4). A prefix that matches
            // no case leaves the switch without touching any view.
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (baseline.Down)
                    {
                        // The tab index is mapped to a position in the per-kind list. For example,
                        // if viewPageIndexList[2] is 0, tab 2 drives spectrumViewList[0].
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.baseline);
                    }
                    else
                    {
                        // Down already holds the state after the click, so this branch runs when
                        // the user releases the button.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    }
                    break;

                // Raman tabs follow the same steps, through ramanViewList.
                case "Rama":
                    if (baseline.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.baseline);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    }
                    break;

                // Chromatogram tabs follow the same steps, through chromaViewList.
                case "Chro":
                    if (baseline.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.baseline);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    }
                    break;
            }
        }

        /// <summary>
        /// Pressing the width toggle sets ZoomState.width, and releasing it returns the view to
        /// ZoomState.unzoom. Like baseline, only spectrum, Raman and chromatogram tabs respond.
        /// </summary>
        private void width_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (width.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.width);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (width.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.width);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (width.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.width);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same pattern as width, but with ZoomState.height. It has no sequence-tab case.
        /// </summary>
        private void height_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (height.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.height);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (height.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.height);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (height.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.height);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same pattern with ZoomState.cutoff. A click on a sequence tab is ignored.
        /// </summary>
        private void cutOff_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (cutOff.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.cutoff);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (cutOff.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.cutoff);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (cutOff.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.cutoff);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// The drag toggle sets ZoomState.drag while pressed and unzoom when released. Unlike the
        /// handlers above, it also serves sequence tabs.
        /// </summary>
        private void Drag_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (Drag.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.drag);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (Drag.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.drag);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (Drag.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.drag);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                // A sequence tab has one shared view, so no index lookup is needed. Any tab whose
                // title starts with "Sequ" reaches timeSequenceView.
                case "Sequ":
                    if (Drag.Down)
                    {
                        timeSequenceView.SetZoomState(ZoomState.drag);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// The zoom toggle asks for ZoomState.zoomxy, which zooms both axes. It works on all four
        /// view families.
        /// </summary>
        private void zoom_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (zoom.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomxy);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (zoom.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomxy);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (zoom.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomxy);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Sequ":
                    if (zoom.Down)
                    {
                        timeSequenceView.SetZoomState(ZoomState.zoomxy);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same pattern as zoom, limited to ZoomState.zoomx. It covers all four families.
        /// </summary>
        private void zoomx_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (zoomx.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomx);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (zoomx.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomx);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (zoomx.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomx);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Sequ":
                    if (zoomx.Down)
                    {
                        timeSequenceView.SetZoomState(ZoomState.zoomx);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same pattern as zoom, limited to ZoomState.zoomy. It covers all four families.
        /// </summary>
        private void zoomy_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (zoomy.Down)
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomy);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (zoomy.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomy);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    if (zoomy.Down)
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.zoomy);
                    }
                    else
                    {
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Sequ":
                    if (zoomy.Down)
                    {
                        timeSequenceView.SetZoomState(ZoomState.zoomy);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;
            }
        }

        /// <summary>
        /// This is a plain button, not a toggle, so there is no Down check. Each click calls
        /// SetRange(Range.xDefault) once, and repeated clicks send the same request again.
        /// </summary>
        private void bestRange_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.xDefault);
                    break;

                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.xDefault);
                    break;

                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.xDefault);
                    break;

                case "Sequ":
                    timeSequenceView.SetRange(Range.xDefault);
                    break;
            }
        }

        /// <summary>
        /// Each click asks the current view for Range.yBest. It covers all four families.
        /// </summary>
        private void bestY_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yBest);
                    break;

                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yBest);
                    break;

                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yBest);
                    break;

                case "Sequ":
                    timeSequenceView.SetRange(Range.yBest);
                    break;
            }
        }

        /// <summary>
        /// Each click asks the current view for Range.yDefault. It covers all four families.
        /// </summary>
        private void resetY_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yDefault);
                    break;

                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yDefault);
                    break;

                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetRange(Range.yDefault);
                    break;

                case "Sequ":
                    timeSequenceView.SetRange(Range.yDefault);
                    break;
            }
        }

        /// <summary>
        /// The free toggle clears the view's current zoom state with CheckZoomStateClear before it
        /// sets ZoomState.everypoint. Releasing it sets unzoom without clearing first.
        /// </summary>
        private void free_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (free.Down)
                    {
                        // The clear runs before the set, so the previous state is dropped before
                        // everypoint takes effect.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.everypoint);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (free.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.everypoint);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                // Sequence tabs use the same clear-then-set order on the shared timeSequenceView.
                case "Sequ":
                    if (free.Down)
                    {
                        timeSequenceView.CheckZoomStateClear();
                        timeSequenceView.SetZoomState(ZoomState.everypoint);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    // Chromatogram tabs get no point mode. Forcing Down back to false keeps the
                    // button from showing as pressed, and no view is called.
                    free.Down = false;
                    break;
            }
        }

        /// <summary>
        /// The onLine toggle works like free, but uses ZoomState.linepoint. Chromatogram tabs again
        /// just reset the button.
        /// </summary>
        private void onLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    if (onLine.Down)
                    {
                        // The old zoom state is cleared first, then line-point mode is set on the
                        // same view.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.linepoint);
                    }
                    else
                    {
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Rama":
                    if (onLine.Down)
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.linepoint);
                    }
                    else
                    {
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Sequ":
                    if (onLine.Down)
                    {
                        timeSequenceView.CheckZoomStateClear();
                        timeSequenceView.SetZoomState(ZoomState.linepoint);
                    }
                    else
                    {
                        timeSequenceView.SetZoomState(ZoomState.unzoom);
                    }
                    break;

                case "Chro":
                    // This undoes the press on chromatogram tabs, so the toggle stays up.
                    onLine.Down = false;
                    break;
            }
        }

        /// <summary>
        /// The combo's selected position picks a SeriesState: 0 is allSeires, 1 is seiriesSelected,
        /// 2 is spectrometerSelected and 3 is workSeires. Any other index, such as -1 when nothing
        /// is selected, matches no case and changes nothing. Chromatogram tabs have no case, so the
        /// combo does nothing there.
        /// </summary>
        private void comboOnline_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    // The cast assumes the handler is attached only to ComboBoxEdit controls. Any
                    // other sender type throws InvalidCastException.
                    switch (((ComboBoxEdit)sender).SelectedIndex)
                    {
                        case 0:
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.allSeires);
                            break;

                        case 1:
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.seiriesSelected);
                            break;

                        case 2:
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.spectrometerSelected);
                            break;

                        case 3:
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.workSeires);
                            break;
                    }
                    break;

                case "Rama":
                    // Raman views take the same index-to-state mapping.
                    switch (((ComboBoxEdit)sender).SelectedIndex)
                    {
                        case 0:
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.allSeires);
                            break;

                        case 1:
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.seiriesSelected);
                            break;

                        case 2:
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.spectrometerSelected);
                            break;

                        case 3:
                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.workSeires);
                            break;
                    }
                    break;

                case "Sequ":
                    // The shared sequence view takes the same mapping.
                    switch (((ComboBoxEdit)sender).SelectedIndex)
                    {
                        case 0:
                            timeSequenceView.SetSeriesState(SeriesState.allSeires);
                            break;

                        case 1:
                            timeSequenceView.SetSeriesState(SeriesState.seiriesSelected);
                            break;

                        case 2:
                            timeSequenceView.SetSeriesState(SeriesState.spectrometerSelected);
                            break;

                        case 3:
                            timeSequenceView.SetSeriesState(SeriesState.workSeires);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// This handler opens a sequence view for the spectrum tab. If the existing
        /// timeSequenceView already matches this tab's measurement pattern, it only switches to
        /// that tab. Otherwise it rebuilds the view inside the existing sequence tab, or creates
        /// the first one with AddTimeView. In every case it then refreshes the time-view state and
        /// shows the time ribbon page.
        /// </summary>
        private void time_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The title is read from TabPages[selectedPageIndex], not from SelectedTabPage. This
            // relies on selectedPageIndex being the index of the selected tab.
            if (viewTab.SelectedTabPageIndex > -1 && viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4) == "Spec")
            {
                // The time ribbon page is shown as soon as a spectrum tab asks for a sequence
                // view.
                timeRibbonPage.Visible = true;
                if (timeSequenceView != null)
                {
                    // measurementPatternIndexList is indexed by tab. Matching values mean the
                    // existing sequence view already belongs to this spectrum pattern, so it is
                    // reused.
                    if (timeSequenceView.SpectrumViewMeasurementPatternIndex == measurementPatternIndexList[selectedPageIndex])
                    {
                        // Both selectedPageIndex and the tab control are moved to the sequence
                        // tab, which keeps the two indexes in step.
                        selectedPageIndex = sequencePageIndex;
                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                    }
                    else
                    {
                        // Here the existing sequence tab is reused for a different spectrum tab.
                        // The spectrum view's zoom state is cleared before the sequence view is
                        // built on it.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                        // The mode gallery stays disabled while a sequence view is active.
                        modeGallery.Enabled = false;
                        // The spectrum tab index is saved before selectedPageIndex moves to the
                        // sequence tab below. Later lines use it to reach this spectrum view.
                        spectrumPageIndex = selectedPageIndex;

                        // The new SequenceView is built from the form and the current spectrum
                        // view. It replaces the one stored in timeSequenceView.
                        timeSequenceView = new SequenceView(this, spectrumViewList[viewPageIndexList[selectedPageIndex]]);
                        // The tab is cleared before the add, so it holds only the new view.
                        viewTab.TabPages[sequencePageIndex].Controls.Clear();
                        viewTab.TabPages[sequencePageIndex].Controls.Add(timeSequenceView);
                        timeSequenceView.Dock = DockStyle.Fill;
                        // The view takes the field measurementPatternIndex, not the list entry
                        // compared above.
                        timeSequenceView.SpectrumViewMeasurementPatternIndex = measurementPatternIndex;

                        // The spectrum view is told which tab and view now show its sequence.
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetSequenceView(sequencePageIndex, timeSequenceView);
                        // The new title starts with "Sequ", which sends later tool clicks to
                        // timeSequenceView. For example, a spectrum tab titled "Spectrum 1" gives
                        // "Sequence View @ Spectrum 1".
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View @ " + viewTab.TabPages[spectrumPageIndex].Text;

                        selectedPageIndex = sequencePageIndex;
                        viewTab.SelectedTabPageIndex = selectedPageIndex;
                        // The pattern is stored under the sequence tab, so the comparison above
                        // can match on a later click.
                        measurementPatternIndexList[sequencePageIndex] = measurementPatternIndex;
                    }
                }
                else
                {
                    // No sequence view exists yet. The first one is created through AddTimeView
                    // after the same zoom clear and gallery disable.
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CheckZoomStateClear();
                    modeGallery.Enabled = false;
                    spectrumPageIndex = selectedPageIndex;
                    // After AddTimeView returns, the code reads selectedPageIndex as the index of
                    // the new sequence tab.
                    AddTimeView();
                    sequencePageIndex = selectedPageIndex;
                    // One entry is appended to measurementPatternIndexList for the new tab. The
                    // value stored is spectrumPageIndex.
                    measurementPatternIndexList.Add(spectrumPageIndex);

                    // The spectrum view is linked to the new tab index and view, as in the rebuild
                    // branch.
                    spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetSequenceView(selectedPageIndex, timeSequenceView);

                    // The spectrometer checkbox handler is run directly with null arguments, so
                    // the new view picks up the current checkbox settings.
                    checkSpectrometer_CheckedChanged(null, null);
                }
                // Both branches reach this point only after timeSequenceView has been set.
                SetTimeViewState();
                // The same view then runs its own EidtWavelength step.
                timeSequenceView.EidtWavelength();
            }
            // Checked again after the block above, so it also catches a sequence tab that was
            // selected before the click. With no selected tab, SelectedTabPage is null and the
            // check is skipped.
            if (viewTab.SelectedTabPage != null && viewTab.SelectedTabPage.Text.Substring(0, 4) == "Sequ")
            {
                // The page is made visible before it is selected, so the ribbon can switch to it.
                this.timeRibbonPage.Visible = true;
                this.ribbonControl.SelectedPage = this.timeRibbonPage;
            }
        }
    }
}
