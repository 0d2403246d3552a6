/*
 * Event handlers on Form1 connect the spectrometer grid, the series grids and the chart tabs to
 * morphoControl and to each tab's view object. Device handlers take the focused spectrometer row
 * and the current page's measurement pattern index, and pass them to morphoControl for irradiance
 * calibration, TEC temperature, and fan and TEC switching. Series handlers choose the target view
 * from the first four characters of the selected tab's title ("Spec", "Rama", "Chro", "Sequ") and
 * forward add, delete, edit, export and clipboard actions to it. A shared timer blinks a newly
 * focused series twice. The seriesRowChanged flag, cleared by actions that toggle a series or move
 * focus themselves, suppresses or cancels that blink.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using SolbeRa.MorphoControl;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Resources;
using SolbeRa.OperateFile;

namespace DXWindowsApplication2
{
    public partial class Form1 : RibbonForm
    {
        #region spectrum graph 's operation on item change value and selected value
        /// <summary>
        /// Irradiance calibration for the focused spectrometer row is set once. When
        /// irradianceState for that row is already true, the handler does nothing, so later toggles
        /// are ignored. A check is kept only when buttonEdit1 holds a non-empty value and
        /// SetIrradianceCoefficient accepts it. In every other case the box is unchecked again.
        /// FocusedRowHandle must be a valid index into irradianceState.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (!irradianceState[specView.FocusedRowHandle])
            {
                if (checkEdit1.Checked)
                {
                    if (buttonEdit1.EditValue != null)
                    {
                        if (buttonEdit1.EditValue.ToString() != "")
                        {
                            if (!morphoControl.SetIrradianceCoefficient(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, buttonEdit1.EditValue.ToString()))
                            {
                                MessageBox.Show("Data does not match!");
                                checkEdit1.Checked = false;
                            }
                        }
                        else
                            checkEdit1.Checked = false;
                    }
                    else
                        checkEdit1.Checked = false;
                }
                // The state is read back from the edit value after any reset above. A failed or
                // empty attempt stores false, so the row can be tried again. Only a successful
                // check latches true.
                irradianceState[specView.FocusedRowHandle] = Convert.ToBoolean(checkEdit1.EditValue);
            }
        }
        /// <summary>
        /// Returns the row handles of the selected spectrometer rows in specView.
        /// </summary>
        public int[] GetSelectSpectrometers()
        {
            return specView.GetSelectedRows();
        }

        private void setTemp_EditValueChanged(object sender, EventArgs e)
        {
            // A white background marks a temperature that has been typed but not yet sent.
            // setTEC_Click turns it WhiteSmoke once the value has gone to the device.
            setTemp.BackColor = Color.White;
        }

        private void setTEC_Click(object sender, EventArgs e)
        {
            // With no focused spectrometer row there is no device to address. The click is then
            // ignored and the colour stays white.
            if (specView.FocusedRowHandle > -1)
            {
                morphoControl.SetTECTemperature(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, Convert.ToDouble(setTemp.EditValue));
                setTemp.BackColor = Color.WhiteSmoke;
            }
        }

        private void checkTemp_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox switches live temperature polling: timer_tec keeps calling
            // timer_tec_Tick until the box is unchecked.
            if (checkTemp.Checked)
                timer_tec.Start();
            else
                timer_tec.Stop();
        }

        private void timer_tec_Tick(object sender, EventArgs e)
        {
            // A reading needs a focused spectrometer row and a selected tab. TecFlag must also be
            // set before the device is queried.
            if (specView.FocusedRowHandle > -1 && viewTab.SelectedTabPageIndex > -1)
            {
                if (TecFlag)
                {
                    // The reading is shown with two decimals; for example, 23.456 becomes "23.46".
                    readTemp.EditValue = morphoControl.ReadTECTemperature(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle).ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Fan and TEC form an interlock with tec_Click. The fan is switched only while tec is
        /// unchecked, and the TEC only while fan is checked. When the interlock blocks a click,
        /// Checked is inverted back and no command is sent. The caption names the action the next
        /// click will perform.
        /// </summary>
        private void fan_Click(object sender, EventArgs e)
        {
            if (fan.Checked)
            {
                if (!tec.Checked)
                {
                    fan.Text = "Set Fan On";
                    morphoControl.SetFanOFF(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle);
                }
                else
                    fan.Checked = false;
            }
            else
            {
                if (!tec.Checked)
                {
                    fan.Text = "Set Fan Off";
                    morphoControl.SetFanON(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle);
                }
                else
                    fan.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors fan_Click: the TEC is switched only while fan is checked. Together the two
        /// handlers keep the fan from changing while tec is checked.
        /// </summary>
        private void tec_Click(object sender, EventArgs e)
        {
            if (tec.Checked)
            {
                if (fan.Checked)
                {
                    tec.Text = "Set TEC On";
                    morphoControl.SetTECOFF(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle);
                }
                else
                    tec.Checked = false;
            }
            else
            {
                if (fan.Checked)
                {
                    tec.Text = "Set TEC Off";
                    morphoControl.SetTECON(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle);
                }
                else
                    tec.Checked = true;
            }
        }
        #endregion

        #region spectrum window selected row change
        /// <summary>
        /// The focused data row is highlighted orange, and a non-data focus resets both colours to
        /// white. Unless a page switch is in progress, the handler refreshes the current view's
        /// series info and may start a blink of the newly focused series.
        /// </summary>
        private void seriesView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (seriesView.IsDataRow(seriesView.FocusedRowHandle))
            {
                seriesView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 128, 0);
                seriesView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(255, 192, 128);
                if (!changePage)
                {
                    if (viewTab.SelectedTabPageIndex > -1)
                    {
                        Boolean state = true;
                        // The tab title's first four characters pick the view, so titles shorter
                        // than four characters make Substring throw. A "Sequ" tab or any other
                        // prefix refreshes nothing and leaves state true.
                        switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
                                state = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSelectedSeriesActive();
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
                                state = ramanViewList[viewPageIndexList[selectedPageIndex]].GetSelectedSeriesActive();
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
                                state = chromaViewList[viewPageIndexList[selectedPageIndex]].GetSelectedSeriesActive();
                                break;
                        }
                        // A blink starts only when no detection is running, the focus change was
                        // not caused by code that cleared seriesRowChanged, and the series is
                        // active. For example, after AddS_Click clears the flag, the focus move to
                        // the new row does not blink.
                        if (!IsDetect() && seriesRowChanged && state)
                        {
                            //cancel flash if we change the row again
                            if (!timer_flash.Enabled)
                            {
                                // The ID is captured once here, so the timer keeps blinking this
                                // series even if focus moves during the blink.
                                selectedSeriesIndex = Convert.ToInt32(GetSelectSeriesID());
                                flashCounts = 1;
                                timer_flash.Start();
                            }
                        }
                    }
                }
            }
            else
            {
                seriesView.Appearance.FocusedRow.BackColor = Color.White;
                seriesView.Appearance.HideSelectionRow.BackColor = Color.White;
            }
            // The flag is re-armed after every focus change, so only the first focus change after
            // a flag-clearing action is silent.
            seriesRowChanged = true;
        }
        #endregion 

        #region timer to flash spectrum window
        /// <summary>
        /// Each tick switches the captured series between hidden and shown. Starting from
        /// flashCounts = 1, tick 1 hides it, tick 2 shows it and tick 3 hides it. Tick 4 shows it
        /// again, reaches 4, stops the timer and calls EndFlashSeries, giving two blinks that end
        /// visible.
        /// </summary>
        private void timer_flash_Tick(object sender, EventArgs e)
        {
            // A cleared flag means an action that clears seriesRowChanged ran during the blink.
            // The timer then stops at once without calling EndFlashSeries, and the flag is
            // re-armed for the next focus change.
            if (seriesRowChanged)
            {
                if (flashCounts % 2 == 1)
                {
                    switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                    {
                        case "Spec":
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, false);
                            break;
                        case "Rama":
                            ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, false);
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, false);
                            break;
                        // The "Sequ" case is needed because sequenceView_FocusedRowChanged starts
                        // this same timer for rows of the sequence grid.
                        case "Sequ":
                            timeSequenceView.ChangeSeriesActive(selectedSeriesIndex, false);
                            break;
                    }
                }
                else
                {
                    switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                    {
                        case "Spec":
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, true);
                            break;
                        case "Rama":
                            ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, true);
                            break;
                        case "Chro":
                            chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(selectedSeriesIndex, true);
                            break;
                        case "Sequ":
                            timeSequenceView.ChangeSeriesActive(selectedSeriesIndex, true);
                            break;
                    }
                    // Only even ticks reach this check, so a completed blink always ends on a
                    // "show" step.
                    if (flashCounts >= 4)
                    {
                        // Resetting here and incrementing below leaves flashCounts at 2. Each
                        // place that starts the timer sets it back to 1 first.
                        flashCounts = 1;
                        timer_flash.Stop();
                        switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].EndFlashSeries(selectedSeriesIndex);
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].EndFlashSeries(selectedSeriesIndex);
                                break;
                            case "Chro":
                                chromaViewList[viewPageIndexList[selectedPageIndex]].EndFlashSeries(selectedSeriesIndex);
                                break;
                            case "Sequ":
                                timeSequenceView.EndFlashSeries(selectedSeriesIndex);
                                break;
                        }
                    }
                }
                flashCounts++;
	        }
	        else
	        {
		        timer_flash.Stop();
		        seriesRowChanged = true;
	        }
        }
        #endregion
        
        #region spectrum window value changed event
        /// <summary>
        /// Forwards the edited column's caption and the focused row's ID to the current view, which
        /// applies the change to that series. The ID cell must convert to an int.
        /// </summary>
        private void seriesView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SeriesViewCellValueChanged(e.Column.Caption, Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SeriesViewCellValueChanged(e.Column.Caption, Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SeriesViewCellValueChanged(e.Column.Caption, Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                    break;
            }
        }

        /// <summary>
        /// Toggles the active state of the focused series in the current view. Clearing
        /// seriesRowChanged first stops a refocus by GetSelectSeriesID from starting a blink, and
        /// makes a running blink stop on its next tick. If no focus change follows, the next user
        /// row change also skips its blink.
        /// </summary>
        private void checkSeries_CheckedChanged(object sender, EventArgs e)
        {
            seriesRowChanged = false;
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(GetSelectSeriesID());
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(GetSelectSeriesID());
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].ChangeSeriesActive(GetSelectSeriesID());
                    break;
            }
        }

        /// <summary>
        /// Returns the focused series ID as a string. If no data row is focused but rows exist, it
        /// focuses row 0 and returns that row's ID. It clears seriesRowChanged first, so the
        /// resulting focus change does not blink. An empty grid gives "-1", which callers receive
        /// unchanged.
        /// </summary>
        public string GetSelectSeriesID()
        {
            if (seriesView.IsDataRow(seriesView.FocusedRowHandle))
                return seriesView.GetFocusedRowCellValue("ID").ToString();
            else
            {
                if (seriesView.RowCount > 0)
                {
                    seriesRowChanged = false;
                    seriesView.FocusedRowHandle = 0;
                    return seriesView.GetFocusedRowCellValue("ID").ToString();
                }
                else
                    return "-1";
            }
        }

        /// <summary>
        /// Unlike GetSelectSeriesID, this never moves focus; without a focused data row it returns
        /// "-1".
        /// </summary>
        public string GetSelectSequenceSeriesID()
        {
            if (sequenceView.IsDataRow(sequenceView.FocusedRowHandle))
                return sequenceView.GetFocusedRowCellValue("ID").ToString();
            else
                return "-1";
        }

        /// <summary>
        /// Adds a series to the current view. Spectrum and Raman views ask for confirmation once
        /// they hold MAX_SPECTRUM_LIMIT or more series, and Cancel returns without adding. The
        /// "Chro" view adds with no limit, and sequence tabs are ignored. The flag is cleared so
        /// focus landing on the new row does not blink.
        /// </summary>
        private void AddS_Click(object sender, EventArgs e)
        {
            seriesRowChanged = false;
            int seriesNumber;
            DialogResult ret;
            switch ( viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    seriesNumber = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesNumber();
                    // The >= test means the prompt already appears when the count equals the
                    // limit, that is, for the first series that would go past it.
                    if (seriesNumber >= MAX_SPECTRUM_LIMIT)
                    {
                        ret = MessageBox.Show("Too much data you have added.\nAre you sure you want to add more?", "Tips", MessageBoxButtons.OKCancel);
                        if (ret == DialogResult.Cancel)
                      
                            return;
                        else
                            spectrumViewList[viewPageIndexList[selectedPageIndex]].AddSeries();
                    }
                    else
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].AddSeries();
                    break;
                case "Rama":
                    seriesNumber = ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesNumber();
                    if (seriesNumber >= MAX_SPECTRUM_LIMIT)
                    {
                        ret = MessageBox.Show("Too much data you have added.\nAre you sure you want to add more?", "Tips", MessageBoxButtons.OKCancel);
                        if (ret == DialogResult.Cancel)
                            return;
                        else
                            ramanViewList[viewPageIndexList[selectedPageIndex]].AddSeries();
                    }
                    else
                        ramanViewList[viewPageIndexList[selectedPageIndex]].AddSeries();
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].AddSeries();
                    break;
            }
        }

        private void DeleteS_Click(object sender, EventArgs e)
        {
            seriesRowChanged = false;
            // ret starts true, so the error box appears only when a delete was attempted for a
            // focused row and the view refused it. No focus, or a tab with another prefix, shows
            // nothing.
            Boolean ret = true;
            if (seriesView.FocusedRowHandle > -1)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        ret = spectrumViewList[viewPageIndexList[selectedPageIndex]].DeleteSeries(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                        break;
                    case "Rama":
                        ret = ramanViewList[viewPageIndexList[selectedPageIndex]].DeleteSeries(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                        break;
                    case "Chro":
                        ret = chromaViewList[viewPageIndexList[selectedPageIndex]].DeleteSeries(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")));
                        break;
                }
            }
            if (!ret)
                MessageBox.Show("Couldn't delete this series!");
        }

        private void copy_Click(object sender, EventArgs e)
        {
            // Writes the current view's series to the file chosen in exportFileDialog, and
            // cancelling the dialog does nothing. Unlike add and delete, the sequence tab is
            // handled here through timeSequenceView.
            if (exportFileDialog.ShowDialog() == DialogResult.OK)
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SaveSeries(exportFileDialog.FileName);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SaveSeries(exportFileDialog.FileName);
                        break;
                    case "Chro":
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SaveSeries(exportFileDialog.FileName);
                        break;
                    case "Sequ":
                        timeSequenceView.SaveSeries(exportFileDialog.FileName);
                        break;
                }
            }
        }

        private void dropDownButton2_Click(object sender, EventArgs e)
        {
            // Clearing first means a tab that matches no case leaves the clipboard empty instead
            // of holding earlier content.
            Clipboard.Clear();
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    // copyWavelength and copyValue decide which columns the view copies for the
                    // focused series.
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].CopyToClipboard(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")), Convert.ToBoolean(copyWavelength.EditValue), Convert.ToBoolean(copyValue.EditValue));
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].CopyToClipboard(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")), Convert.ToBoolean(copyWavelength.EditValue), Convert.ToBoolean(copyValue.EditValue));
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].CopyToClipboard(Convert.ToInt32(seriesView.GetFocusedRowCellValue("ID")), Convert.ToBoolean(copyWavelength.EditValue), Convert.ToBoolean(copyValue.EditValue));
                    break;
                case "Sequ":
                    // Sequence tabs take the ID from sequenceView rather than seriesView, because
                    // their series are listed there.
                    timeSequenceView.CopyToClipboard(Convert.ToInt32(sequenceView.GetFocusedRowCellValue("ID")), Convert.ToBoolean(copyWavelength.EditValue), Convert.ToBoolean(copyValue.EditValue));
                    break;
            }
        }
        #endregion


        #region sequence window

        /// <summary>
        /// Uses the same highlight scheme as seriesView_FocusedRowChanged, but the blink depends
        /// only on sequenceDetect, not on seriesRowChanged or on whether the series is active.
        /// timeSequenceView's info is refreshed whether or not a blink starts, and this handler
        /// never re-arms seriesRowChanged.
        /// </summary>
        private void sequenceView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (sequenceView.IsDataRow(sequenceView.FocusedRowHandle))
            {
                sequenceView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 128, 0);
                sequenceView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(255, 192, 128);
                if (!changePage)
                {
                    if (viewTab.SelectedTabPageIndex > -1)
                    {
                        if (!sequenceDetect)
                        {
                            //cancel flash if we change the row again
                            if (!timer_flash.Enabled)
                            {
                                selectedSeriesIndex = Convert.ToInt32(GetSelectSequenceSeriesID());
                                flashCounts = 1;
                                timer_flash.Start();
                            }
                        }
                        timeSequenceView.RefreshSeriesInfo();
                    }
                }
            }
            else
            {
                sequenceView.Appearance.FocusedRow.BackColor = Color.White;
                sequenceView.Appearance.HideSelectionRow.BackColor = Color.White;
            }
        }

        private void checkSequenceSeriesAcive_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing seriesRowChanged makes a running blink stop on its next tick. It also
            // silences the next seriesView focus change.
            seriesRowChanged = false;
            timeSequenceView.ChangeSeriesActive();
        }

        private void sequenceView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Forwards the edited caption and the focused sequence row's ID to timeSequenceView.
            timeSequenceView.SeriesViewCellValueChanged(e.Column.Caption, Convert.ToInt32(sequenceView.GetFocusedRowCellValue("ID")));
        }

        //edit wavelength
        private void editWavelength_Click(object sender, EventArgs e)
        {
            // A pattern index of -1 marks a sequence view that is not yet bound to a spectrum
            // page. Only then is a new one built, and only if a spectrum page exists.
            if (timeSequenceView.SpectrumViewMeasurementPatternIndex == -1)
            {
                // need create sequence view
                if (spectrumPageIndex != -1)
                {
                    // The new view replaces whatever the sequence tab held and fills it. Its
                    // pattern index ties it to the spectrum page's measurement pattern.
                    timeSequenceView = new SequenceView(this, spectrumViewList[viewPageIndexList[spectrumPageIndex]]);
                    viewTab.TabPages[sequencePageIndex].Controls.Clear();
                    viewTab.TabPages[sequencePageIndex].Controls.Add(timeSequenceView);
                    timeSequenceView.Dock = DockStyle.Fill;
                    timeSequenceView.SpectrumViewMeasurementPatternIndex = measurementPatternIndexList[spectrumPageIndex];
                    // if user click this button , it will be edited finally , and remember the step, but make sure first, if user cancel, then destory this one
                    spectrumViewList[viewPageIndexList[spectrumPageIndex]].SetSequenceView(sequencePageIndex, timeSequenceView);
                    // A true result means the wavelength edit was accepted. The spectrum page's
                    // pattern then becomes the current measurementPatternIndex, and the mode
                    // gallery shows its type.
                    if (timeSequenceView.EidtWavelength())
                    {
                        measurementPatternIndex = measurementPatternIndexList[spectrumPageIndex];


                        // Gallery items 0 to 6 follow the order of these cases. An unrecognised
                        // type leaves the gallery selection unchanged.
                        switch (morphoControl.GetMeasurementPatternType(measurementPatternIndex))
                        {
                            case "OriginPattern":
                                modeGallery.Gallery.Groups[0].Items[0].Checked = true;
                                break;
                            case "WithoutBKPattern":
                                modeGallery.Gallery.Groups[0].Items[1].Checked = true;
                                break;
                            case "ReflectionPattern":
                                modeGallery.Gallery.Groups[0].Items[2].Checked = true;
                                break;
                            case "TransmissionPattern":
                                modeGallery.Gallery.Groups[0].Items[3].Checked = true;
                                break;
                            case "AbsorbPattern":
                                modeGallery.Gallery.Groups[0].Items[4].Checked = true;
                                break;
                            case "AbsorbancePattern":
                                modeGallery.Gallery.Groups[0].Items[5].Checked = true;
                                break;
                            case "IrradiancePattern":
                                modeGallery.Gallery.Groups[0].Items[6].Checked = true;
                                break;
                        }

                        // For example, a spectrum tab titled "Spectrum 1" gives the sequence tab
                        // the title "Sequence View @ Spectrum 1".
                        viewTab.TabPages[sequencePageIndex].Text = "Sequence View @ " + viewTab.TabPages[spectrumPageIndex].Text;
                    }
                    else
                    {
                        // A cancelled edit unregisters the sequence view from the spectrum page
                        // again.
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ClearSequenceView();
                    }

                    // The time ribbon page is made visible and selected the first time, whether
                    // the edit was accepted or cancelled.
                    if (!timeRibbonPage.Visible)
                    {
                        timeRibbonPage.Visible = true;
                        ribbonControl.SelectedPage = timeRibbonPage;
                    }
                }
            }
            else
                timeSequenceView.EidtWavelength();
        }


        #endregion
    }
}
