/*
 * Handles the main form's ribbon commands for files and detection. File commands export the active
 * view's series to MATLAB, Excel, TXT or CSV, open saved data into a new view, and clear opened
 * series. Detection commands start and stop single, continuous and repeated acquisitions. The
 * export, clear, refresh and detection handlers choose their target by the first four characters
 * of the selected tab's caption ("Spec", "Rama", "Chro", "Sequ"). They then map the tab position
 * through viewPageIndexList into the list for that view kind. Start paths lock parameter controls
 * with OffSpectrum, call morphoControl.StartContinueDetect, optionally create a save file in pf
 * with a wavelength header per spectrometer, and start timer_dete or timer_multi; stop paths undo
 * this, and timer_dete_Tick pulls each spectrometer's spectrum into the active view while holding
 * locker.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SolbeRa.MorphoControl;
using SolbeRa.OperateFile;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.IO;
using SolbeRa.Arithmetic;
using System.Threading;

namespace DXWindowsApplication2
{
    public partial class Form1 : RibbonForm
    {
        #region 菜单栏：文件
        //导出
        private void export_matlab_ItemClick(object sender, ItemClickEventArgs e)
        {           
            // Cancelling the dialog does nothing; otherwise the one chosen file name goes to the
            // exporter, whichever view kind is active.
            if (exportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The active view refreshes its series info first, so the exported list matches
                // what that view currently shows.
                RefreshActiveSeriesInfo();
                // The tab caption must have at least four characters, or Substring throws
                // ArgumentOutOfRangeException. A caption whose prefix matches no case exports
                // nothing and shows no message.
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    // viewPageIndexList translates the tab position selectedPageIndex into a
                    // position inside spectrumViewList, since each view kind keeps its own list.
                    // For instance, if viewPageIndexList[3] holds 1, tab 3 exports
                    // spectrumViewList[1].
                    case "Spec":
                        // The pattern type string comes from the form-wide
                        // measurementPatternIndex, not from the per-page
                        // measurementPatternIndexList.
                        fileManager.ExportAsMatlab(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                   spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Rama":
                        fileManager.ExportAsMatlab(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                   ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Chro":
                        fileManager.ExportAsMatlab(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                   chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    // A sequence tab exports only when timeSequenceView exists and its
                    // SpectrumViewMeasurementPatternIndex is not -1. Otherwise the chosen file is
                    // not written and the user gets no message.
                    case "Sequ":
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.ExportAsMatlab(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                           timeSequenceView.GetSeriesInfoList());
                        }
                        break;
                }
            }
        }
        private void export_excel_ItemClick(object sender, ItemClickEventArgs e)
        {          
            // Same dialog, refresh and tab dispatch as the MATLAB export; only the FileManager
            // method differs.
            if (exportFileDialog.ShowDialog() == DialogResult.OK)
            {
                RefreshActiveSeriesInfo();
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        fileManager.ExportAsExcel(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Rama":
                        fileManager.ExportAsExcel(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Chro":
                        fileManager.ExportAsExcel(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList());
                        break;
                    case "Sequ":
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.ExportAsExcel(exportFileDialog.FileName, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                          timeSequenceView.GetSeriesInfoList());
                        }
                        break;
                }
            }
        }
        private void export_txt_ItemClick(object sender, ItemClickEventArgs e)
        {
            // On first use Default_Path is null and is seeded with the user's Personal folder.
            // Later it holds the folder picked in the last confirmed TXT or CSV export, since both
            // handlers read and write it.
            if (Default_Path == null)
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Default_Path = path;
            }

            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog's start folder falls back in order: the remembered folder if it still
            // exists, then the Personal folder if it exists, then an Export folder under the
            // process's current directory, which is created if absent.
            if (!Directory.Exists(Default_Path))
            {
                string desk_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (Directory.Exists(desk_path))
                {
                    fbd.SelectedPath = desk_path;
                }
                else
                {
                    // Environment.CurrentDirectory is the process working directory, which need
                    // not be the executable's folder, so this location depends on how the program
                    // was launched.
                    string local_path = Environment.CurrentDirectory + @"\Export";
                    if (!Directory.Exists(local_path))
                    {
                        Directory.CreateDirectory(local_path);
                    }
                    fbd.SelectedPath = local_path;
                }
            }
            else
            {
                fbd.SelectedPath = Default_Path;
            }

            System.Windows.Forms.DialogResult result;
            result = fbd.ShowDialog();
            // Cancelling leaves Default_Path unchanged and exports nothing.
            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            string Folder = fbd.SelectedPath;
            // The folder is remembered before exporting, so it is kept even if the export then
            // throws.
            Default_Path = Folder;

            try
            {
                // TXT export receives a target folder rather than a file name.
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        // The last argument is null for spectrum, Raman and chroma views; only the
                        // sequence case supplies it.
                        fileManager.ExportAsTXT(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Rama":
                        fileManager.ExportAsTXT(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Chro":
                        fileManager.ExportAsTXT(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Sequ":
                        // The sequence export also passes timeSequenceView.timerBuffer converted
                        // to a string, which the other view kinds never provide.
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.ExportAsTXT(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                          timeSequenceView.GetSeriesInfoList(), timeSequenceView.timerBuffer.ToString());
                        }
                        break;
                }
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, so failures reach whatever invoked this
                // click handler instead of a message box as in the CSV export.
                throw;
            }
        }

        /// <summary>
        /// Uses the same start-folder fallback and shared Default_Path as the TXT export, calling
        /// ExportAsCSV in place of ExportAsTXT.
        /// </summary>
        private void barButtonItemExportCsv_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Default_Path == null)
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Default_Path = path;
            }

            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            if (!Directory.Exists(Default_Path))
            {
                string desk_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (Directory.Exists(desk_path))
                {
                    fbd.SelectedPath = desk_path;
                }
                else 
                {
                    string local_path = Environment.CurrentDirectory + @"\Export";
                    if (!Directory.Exists(local_path))
                    {
                        Directory.CreateDirectory(local_path);
                    }
                    fbd.SelectedPath = local_path;
                }
            }
            else
            {
                fbd.SelectedPath = Default_Path;
            }

            System.Windows.Forms.DialogResult result;
            result = fbd.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            string Folder = fbd.SelectedPath;
            Default_Path = Folder;

            try
            {
                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        fileManager.ExportAsCSV(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  spectrumViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Rama":
                        fileManager.ExportAsCSV(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  ramanViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Chro":
                        fileManager.ExportAsCSV(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                  chromaViewList[viewPageIndexList[selectedPageIndex]].GetSeriesInfoList(), null);
                        break;
                    case "Sequ":
                        if (timeSequenceView != null)
                        {
                            if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                                fileManager.ExportAsCSV(Folder, morphoControl.GetMeasurementPatternType(measurementPatternIndex),
                                                          timeSequenceView.GetSeriesInfoList(), timeSequenceView.timerBuffer.ToString());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the switch, including a short tab caption or an out-of-range
                // list index, is shown as its message and the handler returns normally.
                MessageBox.Show(ex.Message);
            }
        }
        //打开
        private void open_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The notice appears before the file is read, so it shows even when the file maps
                // to no view kind and no view gets added.
                System.Windows.Forms.MessageBox.Show("Add a new view!", "Tips", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                IList<ISeriesInfo> openSeriesInfoList = new List<ISeriesInfo>();
                // Open fills openSeriesInfoList through the ref parameter and returns the
                // ViewState the data belongs to; that value decides which kind of view is created.
                switch (fileManager.Open(openFileDialog.FileName, ref openSeriesInfoList))
                {
                    case ViewState.spectrum:
                        // The add handler is called with null sender and arguments. The next line
                        // looks up the view through selectedPageIndex, so it relies on that
                        // handler leaving the new page selected.
                        addSpectrum_ItemClick(null, null);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;                    
                    case ViewState.raman:
                        addRaman_ItemClick(null, null);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;
                    case ViewState.chroma:
                        cieView_ItemClick(null, null);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;
                    // Any other ViewState adds no view and the loaded list is discarded.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Same steps as open_ItemClick for a file name supplied by the caller, with no dialog and
        /// no notice.
        /// </summary>
        public void openNewDocument(string FileName)
        {
                IList<ISeriesInfo> openSeriesInfoList = new List<ISeriesInfo>();
                switch (fileManager.Open(FileName, ref openSeriesInfoList))
                {
                    case ViewState.spectrum:
                        addSpectrum_ItemClick(null, null);
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;
                    case ViewState.raman:
                        addRaman_ItemClick(null, null);
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;
                    case ViewState.chroma:
                        cieView_ItemClick(null, null);
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetOpenSeriesInfoList(openSeriesInfoList);
                        break;
                    default:
                        break;
                }
        }

        //清空打开
        private void clear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only spectrum, Raman and chroma tabs are cleared; a sequence tab or any other
            // caption is ignored.
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].ClearOpenSeries();
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].ClearOpenSeries();
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].ClearOpenSeries();
                    break;
            }
        }

        /// <summary>
        /// Closes the auto-save file of the run that just stopped, if one is open, so the next run
        /// starts a new one only when saving is on.
        /// </summary>
        private void CloseSaveFile()
        {
            if (pf != null)
            {
                pf.closeBuffer();
                // Setting pf to null makes any further call a no-op until a start path creates a
                // new save object.
                pf = null;
            }
        }

        /// <summary>
        /// Asks the active view to refresh its series info. It is called before each MATLAB and
        /// Excel export so the data written is current.
        /// </summary>
        private void RefreshActiveSeriesInfo()
        {
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshActiveSeriesInfo();
                    break;
                case "Sequ":
                    if (timeSequenceView != null)
                    {
                        // Same guard as the exports: an absent sequence view, or a pattern index
                        // of -1, means nothing is refreshed.
                        if (timeSequenceView.SpectrumViewMeasurementPatternIndex != -1)
                            timeSequenceView.RefreshActiveSeriesInfo();
                    }
                    break;
            }
        }
        #endregion

        #region 菜单栏：探测

        //暂停
        private void pause_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts only while continuous detection is on (continueDete pressed); otherwise the
            // click does nothing. The stop sequence mirrors the release branch of
            // continueDete_ItemClick.
            if (continueDete.Down)
            {
                OnSpectrum();
                // Raising continueDete keeps its state in step with detection being off, so its
                // next click starts detection again.
                continueDete.Down = false;
                single.Enabled = true;
                smart.Enabled = true;
                multiple.Enabled = true;

                // Order is refresh timer first, then the acquisition in morphoControl, then the
                // save file opened at start.
                timer_dete.Stop();
                morphoControl.StopContinueDetect(measurementPatternIndex);
                CloseSaveFile();

                switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                {
                    case "Spec":
                        // Only spectrum views get SetContinueDetect(false); Raman views just have
                        // their timer disabled, and chroma views are only refreshed.
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetContinueDetect(false);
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

                // The flag is cleared, then the focused-row handler is re-run with null arguments,
                // as if the grid's row had changed.
                seriesRowChanged = false;
                seriesView_FocusedRowChanged(null, null);
                // Uses the per-page measurementPatternIndexList entry for the selected tab, not
                // the form-wide measurementPatternIndex that detection ran with.
                morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
            }
        }

        /// <summary>
        /// Starts timer_tec, ticks checkTemp and re-enables the continueDete and pause buttons; it
        /// is public so callers outside these handlers can use it.
        /// </summary>
        public void StopTimer_tec()
        {
            timer_tec.Start();
            checkTemp.Checked = true;
            continueDete.Enabled = true;
            pause.Enabled = true;
        }


        //单次
        private void single_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Guards run in order: a page must be selected, at least one spectrometer chosen, and
            // the tab must not be a sequence tab. The last case returns silently.
            if (selectedPageIndex != -1)
            {
                if (spectrometersIndexList.Count != 0)
                {
                    if (viewTab.SelectedTabPage.Text.Substring(0, 4) != "Sequ")
                    {
                        // Only the first focused editor of the three is committed, by calling its
                        // Leave handler directly, so its typed value applies before detection
                        // starts. Focus then moves to specView.
                        if (comSpecIntTime.Focused) comSpecIntTime_Leave(null, null);
                        else if (spinAve.Focused) spinAve_Leave(null, null);
                        else if (spinBoxer.Focused) spinBoxer_Leave(null, null);
                        specView.Focus();
                        // This handler disables single but never re-enables it.
                        single.Enabled = false;
                        morphoControl.StartContinueDetect(measurementPatternIndex);
                        // multi_index restarts at 0 and multiDetect is forced to 1 for the
                        // timer_multi run. This overwrites any count stored by
                        // multiTimes_EditValueChanged.
                        multi_index = 0;
                        multiDetect = 1;

                        // Only spectrum and Raman views get their timer enabled; chroma views are
                        // left unchanged.
                        string s = viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4);
                        switch (s)
                        {
                            case "Spec":
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                break;
                            case "Rama":
                                ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                break;
                            default:
                                break;
                        }

                        // barEditItem7's value must read True or False, or bool.Parse throws. When
                        // it is True and a file name is set, readings are saved to the file named in
                        // barEditItem6.
                        bool tmp = bool.Parse(barEditItem7.EditValue.ToString());
                        if (tmp && barEditItem6.EditValue != null)
                        {
                            // A new PxfFile is assigned to pf for this run; CloseSaveFile closes
                            // it when a stop path runs.
                            pf = new PxfFile(barEditItem6.EditValue.ToString());
                            // For each chosen spectrometer, buffer i is created with that device's
                            // serial number. One header line of its wavelengths follows, each
                            // value then a space, ending in CRLF, and the buffer is flushed.
                            // Wavelengths {400, 400.5} give "400 400.5 \r\n", with the decimal
                            // separator taken from the current culture. Buffer i matches position
                            // i in spectrometersIndexList, not the device index stored there.
                            for (int i = 0; i < spectrometersIndexList.Count; i++)
                            {
                                pf.bufferListAdd(morphoControl.GetSerialNumber(measurementPatternIndex, spectrometersIndexList[i]));

                                double[] wltmp = morphoControl.GetWavelength(measurementPatternIndex, spectrometersIndexList[i]);
                                for (int j = 0; j < wltmp.Length; j++)
                                {
                                    pf.writeToWavelengthBuffer(i, wltmp[j] + " ");
                                }
                                pf.writeToWavelengthBuffer(i, "\r\n");
                                pf.flushBuffer(i);
                            }
                        }
                        // Parameter controls are locked only after the header is written; this
                        // handler itself never calls OnSpectrum.
                        OffSpectrum();

                        // The period is the detection interval plus 15 ms; deteInterval 100 gives
                        // a 115 ms tick.
                        timer_multi.Interval = deteInterval + 15;
                        timer_multi.Start();
                        // Blocks the UI thread for half a second right after the timer starts.
                        System.Threading.Thread.Sleep(500);
                    }
                }
                else MessageBox.Show("Please choose spectrometer!");
            }
            else MessageBox.Show("Please add spectrum view!");
        }

        //连续探测
        private void continueDete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each failed guard raises continueDete again so the button does not stay pressed
            // without detection. On a sequence tab this happens without a message.
            if (viewTab.SelectedTabPageIndex != -1)
            {
                if (spectrometersIndexList.Count != 0)
                {
                    if (viewTab.SelectedTabPage.Text.Substring(0, 4) != "Sequ")
                    {
                        // Down is treated as the new state: true starts detection, false stops it.
                        if (continueDete.Down)
                        {
                            // Unlike single_ItemClick, controls are locked before the editors are
                            // committed and detection starts.
                            OffSpectrum();
                            if (comSpecIntTime.Focused) comSpecIntTime_Leave(null, null);
                            else if (spinAve.Focused) spinAve_Leave(null, null);
                            else if (spinBoxer.Focused) spinBoxer_Leave(null, null);
                            specView.Focus();
                            // The single, smart and multiple buttons and the menu's single item
                            // stay disabled until the stop branch re-enables them.
                            singleToolStripMenuItem.Enabled = false;
                            single.Enabled = false;
                            smart.Enabled = false;
                            multiple.Enabled = false;
                            morphoControl.StartContinueDetect(measurementPatternIndex);

                            // Same save setup as single_ItemClick: bool.Parse throws unless
                            // barEditItem7 reads True or False, and one wavelength header line is
                            // written per spectrometer.
                            if (bool.Parse(barEditItem7.EditValue.ToString()) && barEditItem6.EditValue != null)
                            {
                                pf = new PxfFile(barEditItem6.EditValue.ToString());

                                for (int i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    pf.bufferListAdd(morphoControl.GetSerialNumber(measurementPatternIndex, spectrometersIndexList[i]));

                                    double[] wltmp = morphoControl.GetWavelength(measurementPatternIndex, spectrometersIndexList[i]);
                                    for (int j = 0; j < wltmp.Length; j++)
                                    {
                                        pf.writeToWavelengthBuffer(i, wltmp[j] + " ");
                                    }
                                    pf.writeToWavelengthBuffer(i, "\r\n");
                                    pf.flushBuffer(i);
                                }
                            }

                            // While the button stays down, timer_dete drives the chart refreshes
                            // in timer_dete_Tick.
                            timer_dete.Start();
                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                            {
                                case "Spec":
                                    // Spectrum views are told continuous detection is on and get
                                    // their timer enabled; Raman views only get the timer.
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetContinueDetect(true);
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    break;
                                case "Rama":
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    break;
                                default:
                                    break;
                            }

                            // sequenceDetect is set only when detection starts on the page whose
                            // index equals spectrumPageIndex.
                            if (selectedPageIndex == spectrumPageIndex) sequenceDetect = true;
                        }
                        else
                        {
                            // The stop branch unlocks parameters and re-enables the other
                            // acquisition buttons. It then stops the timer, the acquisition and
                            // the save file in that order before refreshing the view.
                            OnSpectrum();
                            singleToolStripMenuItem.Enabled = true;
                            single.Enabled = true;
                            smart.Enabled = true;
                            multiple.Enabled = true;

                            timer_dete.Stop();
                            morphoControl.StopContinueDetect(measurementPatternIndex);
                            CloseSaveFile();

                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                            {
                                case "Spec":
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetContinueDetect(false);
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
                            // As in pause_ItemClick, origin counts are set from the per-page
                            // pattern index of the selected tab.
                            morphoControl.SetOriginCounts(measurementPatternIndexList[selectedPageIndex]);
                        }
                    }
                    else continueDete.Down = false;
                }
                else
                {
                    continueDete.Down = false;
                    // Message boxes appear only after the button state has been reset.
                    MessageBox.Show("Please choose spectrometer!");
                }
            }
            else
            {
                continueDete.Down = false;
                MessageBox.Show("Please add view!");
            }
        }
        //设备参数和视图工具栏使能
        private void OffSpectrum()
        {
            // OffSpectrum and OnSpectrum form a pair. The single, continuous and multiple start
            // paths call OffSpectrum so device parameters and view tools can't change
            // mid-acquisition; pause and the two stop branches call OnSpectrum.
            layoutControlGroup6.Enabled = false;
            comboTriggerMode.Enabled = false;
            buttonEdit1.Enabled = false;
            checkEdit1.Enabled = false;
        }

        private void OnSpectrum()
        {
            layoutControlGroup6.Enabled = true;
            comboTriggerMode.Enabled = true;
            buttonEdit1.Enabled = true;
            checkEdit1.Enabled = true;
        }

        private void SetIntTimeText(int i)
        {
            // i is a position in spectrometersIndexList. The label reads "us" only when that
            // spectrometer's name equals the one model string tested here exactly
            // (case-sensitive), and "ms" for every other device.
            if (morphoControl.GetSpectrometerName(measurementPatternIndex, spectrometersIndexList[i]) == "PG2000-Pro+eS")
            {
                unitIntTime.Text = "us";
            }
            else
            {
                unitIntTime.Text = "ms";
            }
        }

        private void timer_dete_Tick(object sender, EventArgs e)
        {
            // TecFlag stays false for the whole tick, including the 5 ms sleep after the lock is
            // released, and becomes true only at the end.
            TecFlag = false;
            // All chart refreshes run while holding locker, so they never overlap other code that
            // locks the same object.
            lock (locker)
            {
                // For spectrum and Raman pages the view's timer is switched off during the refresh
                // and back on at the end of the matching case below.
                string s = viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4);
                switch (s)
                {
                    case "Spec":
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                        break;
                    case "Rama":
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(false);
                        break;
                    default:
                        break;
                }

                // If the sequence page is selected and its view is detecting continuously, spectra
                // go to the view on spectrumPageIndex instead, so that page keeps updating while
                // the sequence tab is shown.
                if (timeSequenceView != null && selectedPageIndex == sequencePageIndex && timeSequenceView.GetContinueDetect())
                {
                    // Chart index i matches position i in spectrometersIndexList.
                    for (int i = 0; i < spectrometersIndexList.Count; i++)
                        spectrumViewList[viewPageIndexList[spectrumPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));
                }
                else
                {
                    switch (viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4))
                    {
                        case "Spec":
                            for (int i = 0; i < spectrometersIndexList.Count; i++)
                                spectrumViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));

                            spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);

                            break;

                        case "Rama":

                            // The Raman view refreshes without being handed spectra.
                            ramanViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh();

                            ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);

                            break;

                        case "Chro":

                            for (int i = 0; i < spectrometersIndexList.Count; i++)
                            {
                                bool withLight = false;
                                chromaViewList[viewPageIndexList[selectedPageIndex]].ChartRefresh(i, morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]));

                                string chipMesCategory = morphoControl.GetMeasurementPatternType(measurementPatternIndex);
                                // Pattern types other than "transmission" and "ReflectionPattern"
                                // use the raw spectrum and draw with withLight true. Those two
                                // types convert the origin counts through an RTMode built from the
                                // GetLightBK and GetLS arrays, and draw with withLight false.
                                if (chipMesCategory != "transmission" && chipMesCategory != "ReflectionPattern")
                                {
                                    ciecount = morphoControl.GetSpectrum(measurementPatternIndex, spectrometersIndexList[i]);
                                    withLight = true;
                                }
                                else
                                {
                                    double[] backLight = morphoControl.GetLightBK(measurementPatternIndex, spectrometersIndexList[i]);
                                    double[] LS = morphoControl.GetLS(measurementPatternIndex, spectrometersIndexList[i]);
                                    ElviTro.OperationModes.RTMode tmpReflTransModes = new ElviTro.OperationModes.RTMode(backLight, LS);
                                    ciecount = tmpReflTransModes.GetModeCounts(morphoControl.GetOriginCounts(measurementPatternIndex, spectrometersIndexList[i]));
                                    withLight = false;
                                }

                                // ciecount is a form field, set for spectrometer i just before
                                // DrawCIEChart is called with that same index.
                                chromaViewList[viewPageIndexList[selectedPageIndex]].DrawCIEChart(withLight, i);
                            }
                            break;
                    }
                }

            }

            // The 5 ms pause happens after the lock is released and before TecFlag is restored.
            System.Threading.Thread.Sleep(5);
            TecFlag = true;
        }
        //连续探测
        private void multiple_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This is the repeated-detection toggle, with the same guards as
            // continueDete_ItemClick; each failing guard raises multiple again.
            if (selectedPageIndex != -1)
            {
                if (spectrometersIndexList.Count != 0)
                {
                    if (viewTab.SelectedTabPage.Text.Substring(0, 4) != "Sequ")
                    {
                        // multi_index resets on both start and stop, so each new run counts from
                        // zero.
                        multi_index = 0;
                        if (multiple.Down)
                        {
                            OffSpectrum();
                            if (comSpecIntTime.Focused) comSpecIntTime_Leave(null, null);
                            else if (spinAve.Focused) spinAve_Leave(null, null);
                            else if (spinBoxer.Focused) spinBoxer_Leave(null, null);
                            specView.Focus();
                            // Starting disables continuous detection through
                            // SetContinueDetectEnable and disables smart; single is not changed
                            // here.
                            SetContinueDetectEnable(false);
                            smart.Enabled = false;
                            morphoControl.StartContinueDetect(measurementPatternIndex);
                            // Same save-file setup as the other start paths, keyed on barEditItem7
                            // and the file name in barEditItem6.
                            if (bool.Parse(barEditItem7.EditValue.ToString()) && barEditItem6.EditValue != null)
                            {
                                pf = new PxfFile(barEditItem6.EditValue.ToString());
                                for (int i = 0; i < spectrometersIndexList.Count; i++)
                                {
                                    pf.bufferListAdd(morphoControl.GetSerialNumber(measurementPatternIndex, spectrometersIndexList[i]));

                                    double[] wltmp = morphoControl.GetWavelength(measurementPatternIndex, spectrometersIndexList[i]);
                                    for (int j = 0; j < wltmp.Length; j++)
                                    {
                                        pf.writeToWavelengthBuffer(i, wltmp[j] + " ");
                                    }
                                    pf.writeToWavelengthBuffer(i, "\r\n");
                                    pf.flushBuffer(i);
                                }
                            }
                            // This handler does not set timer_multi's Interval, so the timer keeps
                            // its current value, for example deteInterval + 15 if single_ItemClick
                            // ran earlier.
                            timer_multi.Start();

                            switch (viewTab.TabPages[selectedPageIndex].Text.Substring(0, 4))
                            {
                                case "Spec":
                                    // The spectrum view's progress starts at 0; the stop branch
                                    // sets it to 100.
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetProgressValue(0);
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    break;
                                case "Rama":
                                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetTimerEnable(true);
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            OnSpectrum();
                            SetContinueDetectEnable(true);
                            smart.Enabled = true;

                            // Stop order matches continueDete's: timer, acquisition, then save
                            // file.
                            timer_multi.Stop();
                            morphoControl.StopContinueDetect(measurementPatternIndex);
                            CloseSaveFile();

                            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
                            {
                                case "Spec":
                                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetProgressValue(100);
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
                    else multiple.Down = false;
                }
                else
                {
                    multiple.Down = false;
                    MessageBox.Show("Please choose spectrometer!");
                }
            }
            else
            {
                multiple.Down = false;
                MessageBox.Show("Please add spectrum view!");
            }
        }

        private void multiTimes_EditValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null EditValue into 0 and rounds a fractional value to the
            // nearest integer, halves to even (2.5 gives 2); a non-numeric string throws
            // FormatException. A positive result becomes multiDetect, so 5 sets it to 5. A result
            // of 0 or below resets the editor to 1 and leaves multiDetect unchanged in this call.
            int temp = System.Convert.ToInt32(multiTimes.EditValue);
            if (temp > 0) multiDetect = temp;
            else multiTimes.EditValue = 1;
        }

        #endregion
    }
}
