/*
 * Handles ribbon, menu and form events for the main window. Most handlers read the first four
 * letters of the selected tab's caption to pick a view kind. They then map selectedPageIndex
 * through viewPageIndexList to an index in that kind's view list; the time-sequence view is a
 * single object instead. Other handlers export the current chromaticity view's selected rows as
 * text or Excel, show its CIE values once drawing finishes (polled through timer1 and
 * timeForTimer), and normalise interval units into deteInterval. The rest check for updates, set
 * trigger modes, transpose a text data file, confirm closing and choose an export folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Switches the current chart into single-line mode: marks its series as selected, presses
        /// onLine if it is up and sets the line-point zoom, then draws the line for the grid's
        /// focused row.
        /// </summary>
        private void onlineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Sets the ribbon's online editor to the second entry of comboOnline, so that list
            // needs at least two items.
            barEditItem15.EditValue = comboOnline.Items[1];
            // The first four characters of the tab caption choose the view kind, so a caption
            // shorter than four characters throws here, and a caption matching no case does
            // nothing.
            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    // selectedPageIndex is translated through viewPageIndexList because each view
                    // list holds only pages of its own kind.
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.seiriesSelected);//选中了一条曲线
                    if (!onLine.Down)//按钮默认为选中状态，则不执行重画
                    {
                        onLine.Down = true;
                        spectrumViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.linepoint);
                    }
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].DrawLine(dataList.FocusedRowHandle);
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.seiriesSelected);//选中了一条曲线
                    if (!onLine.Down)//按钮默认为选中状态，则不执行重画
                    {
                        onLine.Down = true;
                        ramanViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.linepoint);
                    }
                    ramanViewList[viewPageIndexList[selectedPageIndex]].DrawLine(dataList.FocusedRowHandle);
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].SetSeriesState(SeriesState.seiriesSelected);//选中了一条曲线
                    if (!onLine.Down)//按钮默认为选中状态，则不执行重画
                    {
                        onLine.Down = true;
                        chromaViewList[viewPageIndexList[selectedPageIndex]].SetZoomState(ZoomState.linepoint);
                    }
                    chromaViewList[viewPageIndexList[selectedPageIndex]].DrawLine(dataList.FocusedRowHandle);
                    break;
                case "Sequ":
                    timeSequenceView.SetSeriesState(SeriesState.seiriesSelected);//选中了一条曲线
                    if (!onLine.Down)//按钮默认为选中状态，则不执行重画
                    {
                        onLine.Down = true;
                        timeSequenceView.SetZoomState(ZoomState.linepoint);
                    }
                    timeSequenceView.DrawLine(dataList.FocusedRowHandle);
                    break;
            }
        }

        /// <summary>
        /// Deletes the memo on whichever view belongs to the selected tab, with the same
        /// caption-prefix dispatch as the online handler.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {

            switch (viewTab.SelectedTabPage.Text.Substring(0, 4))
            {
                case "Spec":
                    spectrumViewList[viewPageIndexList[selectedPageIndex]].DeleteMemo();
                    break;
                case "Rama":
                    ramanViewList[viewPageIndexList[selectedPageIndex]].DeleteMemo();
                    break;
                case "Chro":
                    chromaViewList[viewPageIndexList[selectedPageIndex]].DeleteMemo();
                    break;
                case "Sequ":
                    timeSequenceView.DeleteMemo();
                    break;
            }
        }

        private void morpho_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The version shown comes from Application.ProductVersion, so it follows the
            // assembly's product version.
            MessageBox.Show("Created by SolbeRa.\nCurrent version:V" + Application.ProductVersion.ToString() +
                               "\nAll rights reserved (c)2019 SolbeRa Inc..",
                               "Morpho",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
        }

        private void solbeRa_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows a fixed information box; the text is a literal and is not read from settings.
            MessageBox.Show("SolbeRa Inc. is an optical instruments company.\nWe design and fabricate state of art mini-spectrometers and complex optical equipments.\nFor more information, please visit our website: http://www.vendor.example " +
                "\n\ncontact us:\nTel:000-00000001" +
                "\nFax:000-00000002\nSales:000-000-0000\n\nEmail:info@vendor.example\nSales Email:sales@vendor.example" +
                "\nTech Email:tech@vendor.example\n\nAddress:Room 1, Building 1, 1 Example Rd., Example District, Example City."

                 , "SolbeRa",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Re-applies Fill docking to the active chromaticity view after a resize. The null and
        /// empty checks must come before the list lookup, because this can fire before any
        /// chromaticity page exists.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            if (chromaViewList != null)
            {
                if (!(chromaViewList.Count < 1))
                {
                    chromaViewList[viewPageIndexList[selectedPageIndex]].Dock = DockStyle.Fill;
                }

            }
           
        }

        /// <summary>
        /// Opens Form2 modally with the active chromaticity view's x, y and z CIE values. Each is
        /// formatted to four decimals, so 0.31271 is passed as "0.3127".
        /// </summary>
        private void creatForm2()
        {
            Form2 form2 = new Form2
                (chromaViewList[viewPageIndexList[selectedPageIndex]].x_CIEvalue.ToString("0.0000"),
                chromaViewList[viewPageIndexList[selectedPageIndex]].y_CIEvalue.ToString("0.0000"),
                chromaViewList[viewPageIndexList[selectedPageIndex]].z_CIEvalue.ToString("0.0000")
                );
            form2.ShowDialog();
        }

        /// <summary>
        /// Shows the CIE values only when a chromaticity tab is selected. If that view has not
        /// finished drawing, timer1 is started so that timer1_Tick opens the dialog later.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SelectedTabPageIndex is -1 when no tab is selected, and SelectedTabPage would then
            // be unusable.
            if (viewTab.SelectedTabPageIndex != -1)
            {
                if (viewTab.SelectedTabPage.Text.Substring(0, 4) == "Chro")
                {
                    if (!chromaViewList[viewPageIndexList[selectedPageIndex]].chromaViewDrawingFinish)
                    {
                        timer1.Enabled = true;
                    }
                    else
                    {
                        creatForm2();
                    }
                }
            }
        }
        /// <summary>
        /// Polls for the chromaticity view to finish drawing. On the first tick timeForTimer
        /// becomes 1 and the dialog opens if drawing is done. On the second tick the counter
        /// reaches 2, the timer stops and resets, and no dialog is shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timeForTimer++;
            if (timeForTimer >= 2)
            {
                timer1.Enabled = false;
                timeForTimer = 0;
            }
            else
            {
                if (chromaViewList[viewPageIndexList[selectedPageIndex]].chromaViewDrawingFinish)
                {
                    timer1.Enabled = false;
                    creatForm2();
                }

            }
        }

        /// <summary>
        /// Writes the header line and then one line per selected row of the active chromaticity
        /// view to a text file.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            saveFileDialog1.Filter = "文本文档(*.txt)|*.txt";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The second argument opens the file in append mode, so saving to an existing file
                // adds another header and rows after its old content.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog1.FileName, true);
                sw.WriteLine("SeriesName Spectrometer X Y Z x y z RA R1 R2 R3 R4 R5 R6 R7 R8 R9 R10 R11 R12 R13 R14 R15 DC L* a* b* CCT DW Whiteness");
                int[] rows = chromaViewList[viewPageIndexList[selectedPageIndex]].getSelectedRows();
                for (int i = 0; i < rows.Length; i++)
                {
                    // The added "\n" plus WriteLine's own line end leaves an empty line after each
                    // row.
                    string str = chromaViewList[viewPageIndexList[selectedPageIndex]].getEachSelectedRows(rows[i]) + "\n";
                    sw.WriteLine(str);
                }
                sw.Close();
            }
           
        }

        /// <summary>
        /// Builds an Excel workbook through COM automation. Row 1 holds the header words, and each
        /// selected chromaticity row goes on the next sheet row.
        /// </summary>
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveFileDialog2.Filter = "Excel文件(*.xlsx)|*.xlsx";
           
            if (saveFileDialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              
                object missing = System.Reflection.Missing.Value;
                // Excel is started by ProgID, so it must be installed for this to succeed.
                Microsoft.Office.Interop.Excel.Application appexcel = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
                appexcel.Application.Workbooks.Add(true);
                Microsoft.Office.Interop.Excel._Workbook b = appexcel.ActiveWorkbook;
                Microsoft.Office.Interop.Excel._Worksheet a = (Microsoft.Office.Interop.Excel._Worksheet)b.ActiveSheet;
                string contents = "SeriesName Spectrometer X Y Z x y z RA R1 R2 R3 R4 R5 R6 R7 R8 R9 R10 R11 R12 R13 R14 R15 DC L* a* b* CCT DW Whiteness";
                char[] charSpilt = new char[] { ' ' };
                string[] arraystr = contents.Split(charSpilt);
                for (int m = 0; m < arraystr.Length; m++)
                {
                    // Excel cell indices start at 1, hence m + 1.
                    a.Cells[1, m + 1] = arraystr[m];
                }

                int[] rows = chromaViewList[viewPageIndexList[selectedPageIndex]].getSelectedRows();
                
                for (int i = 0; i < rows.Length; i++)
                {
                    string str = chromaViewList[viewPageIndexList[selectedPageIndex]].getEachSelectedRows(rows[i]) + "\n";
                    // Splitting on the newline as well as spaces means the appended "\n" produces
                    // one extra empty string, which lands in a trailing empty cell.
                    char[] charSpilt2 = new char[] { ' ' , '\n' };

                    string[] arraystr2 = str.Split(charSpilt2);
                    for (int n = 0; n < arraystr2.Length; n++)
                    {
                        // Selected row i goes to sheet row i + 2, because row 1 holds the header.
                        a.Cells[i + 2, n + 1] = arraystr2[n];
                    }
                }
                a.Name = "sheetChroma";
                // Saved under the chosen name; the workbook is then closed and Excel is quit so no
                // instance is left open.
                b.SaveAs(saveFileDialog2.FileName, missing, missing, missing,
                        missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                        missing, missing, missing, missing, missing);

                b.Close(null, null, null);//关闭工作簿
                appexcel.Quit();//退出Excel
                appexcel = null;
               
            }
            
        }

        private void ribbonStatusBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Converts an integration time to milliseconds and raises deteInterval to the largest
        /// value seen. For example, ("us", 500) gives 0, which is raised to 1, and ("s", 2) gives
        /// 2000. Any other unit string returns inte unchanged and leaves deteInterval alone.
        /// </summary>
        private int spectrometerTimerDetect( string t, int inte)
        {
            int temp = inte;
            if (t == "us")
            {
                temp = inte / 1000;//单位统一 to ms
                // Integer division drops anything under 1000 µs to zero, so the minimum becomes 1
                // ms.
                if (temp == 0)
                {
                    temp = 1;//不足1ms就算1ms
                }
                if (temp > deteInterval)
                {
                    deteInterval = temp;
                }
            }
            else if (t == "s")
            {
                temp = inte * 1000;
                if (temp > deteInterval)
                {
                    deteInterval = temp;
                }
            }
            else if (t == "ms")
            {
                temp = inte;
                if (temp > deteInterval)
                {
                    deteInterval = temp;
                }
            }
            return temp;
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //读取注册表中的数据，比较服务器上的数据
            compareVersion();
        }

        /// <summary>
        /// Reads the installed version and the version-list address from a key under
        /// HKEY_CURRENT_USER. It downloads that XML and, if the listed version differs from the
        /// installed one, starts the updater next to the executable.
        /// </summary>
        private void compareVersion()
        {
            string checkVersion = "";
            string updateURL = ""; 
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\SolbeRa\Morpho", true);
                // Throws if the key or value is missing; the empty catch below swallows that,
                // along with network and XML errors, so a failed check is silent.
                System.Net.HttpWebRequest Website = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(rk.GetValue("versionlist").ToString());

                System.IO.Stream s = Website.GetResponse().GetResponseStream();//返回数据给s
                System.Xml.XmlDocument doc1 = new System.Xml.XmlDocument();//将s加载到XML文档中
                // A null XmlResolver stops the document from fetching external DTDs or entities
                // while loading.
                doc1.XmlResolver = null;
                doc1.Load(s);
                System.Xml.XmlNode node1 =doc1.SelectSingleNode("softwares");
                System.Xml.XmlNodeList nodes1 = node1.ChildNodes;
                // Each child of the root must be an element, or the cast throws and ends the
                // check. If several elements match, the last one wins.
                foreach (System.Xml.XmlElement nodess in nodes1)
                {
                    if (nodess.GetAttribute("id").ToString() == "Morpho")
                    {
                        // Item(1) and Item(3) count all child nodes, including whitespace or
                        // comment nodes, so the XML layout must place the version and update
                        // address at exactly those positions.
                        checkVersion = nodess.ChildNodes.Item(1).InnerText;
                        updateURL = nodess.ChildNodes.Item(3).InnerText;
                    }
                }
                string version = rk.GetValue("version").ToString();
                // Any difference in the version strings triggers an update, not only a newer
                // version.
                if (version != checkVersion)
                {
                    // Quotes are stripped from the address before it is wrapped in quotes, so it
                    // reaches the updater as a single argument, followed by the application name.
                    System.Diagnostics.Process.Start(Application.StartupPath + "\\AutoUpdater.exe", "\"" + updateURL.Replace("\"", "") + "\" Morpho");
                }
            }
            catch
            { 
            
            }
        }

        /// <summary>
        /// Applies the trigger mode chosen in the combo to the focused spectrometer row when the
        /// combo loses focus; -1 or any other index changes nothing.
        /// </summary>
        private void comboTriggerMode_Leave(object sender, EventArgs e)
        {
            ComboBoxEdit combobox = (ComboBoxEdit)sender;
            switch (combobox.SelectedIndex)
            {
                case 0:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.software);
                    break;
                case 1:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.synchronous);
                    break;
                case 2:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.level);
                    break;
                case 3:
                    morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.posedge);
                    break;
                case 4:
                    // Edge triggering is kept only for one spectrometer model, compared
                    // case-insensitively through ToUpper. Any other model is set to synchronous,
                    // and the combo is moved back to index 1 to match.
                    if (morphoControl.GetSpectrometerName(measurementPatternIndex, specView.FocusedRowHandle).ToUpper() == "PG2000-PRO-ES")
                        morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.negedge);
                    else
                    {
                        morphoControl.SetTriggerMode(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle, SolbeRa.MorphoControl.TriggerControlMode.synchronous);
                        comboTriggerMode.SelectedIndex = 1;
                    }
                    break;
            }
        }

        private void barEditItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void barEditItem6_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {

        }

        private void barEditItem7_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Transposes a text data file into a tab-separated file named "T_" plus the original name,
        /// in the same folder.
        /// </summary>
        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FileName = @"open";
            openFileDlg.Filter = "TXT|*.txt";

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                string strfile = openFileDlg.FileName;//获取打开的文件的路径和名字
                System.IO.StreamReader sr = new System.IO.StreamReader(strfile);//读取打开的文件
                string path = strfile;
                string[] strsplit = path.Split('\\', '/');//再次分割为数组
                // The path is split on both slash kinds and rebuilt with backslashes, so only the
                // file name gets the prefix.
                strsplit[strsplit.Length - 1] = "T_" + strsplit[strsplit.Length - 1];//将要写入的txt文件保存于原文件相同的目录里
                string path2 = "";
                for (int i = 0; i < strsplit.Length - 1; i++) path2 += strsplit[i] + "\\";
                path2 += strsplit[strsplit.Length - 1];
                System.IO.StreamWriter wr = new System.IO.StreamWriter(path2);//新建一个txt
                StringBuilder build = new StringBuilder();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    build.Append(line);//读取原作txt的每行，存于build中
                    build.Append("\r\n");//给原来的每行后换一行
                }
                StringBuilder sbiNewTXTText = new StringBuilder();
                if (build.Length > 0)
                {
                    // Rejoining lines with CRLF and splitting again yields one trailing empty
                    // entry, which matches neither pattern below.
                    string[] linesplit = build.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.None);//将每行读取的数据按行，以数组方式分割
                    sbiNewTXTText.Append("Wavelengths\t");       
                    for (int i = 0; i < linesplit.Length; i++)
                    {
                        // Every line containing a yyyy-dd-dd-shaped date becomes a column heading
                        // after "Wavelengths".
                        if( System.Text.RegularExpressions.Regex.IsMatch(linesplit[i], @"\d{4}-\d{2}-\d{2}") )
                        {
                            sbiNewTXTText.Append(linesplit[i]+"\t");
                        }
                       //打印所有第一行的测量日期 
                    }
                    sbiNewTXTText.Append("\r\n");
                    List<string[]> linessplit = new List<string[]>();
                    for (int i = 0; i < linesplit.Length; i++)
                    {
                        
                        // A data line is any line with three numbers separated by single spaces,
                        // optionally signed or with a decimal part.
                        if ( System.Text.RegularExpressions.Regex.IsMatch(linesplit[i], @"-?\d+[.]*\d*[ ]-?\d+[.]*\d*[ ]-?\d+[.]*\d*"))
                        {
                            string[] split = linesplit[i].Split(' ');
                            linessplit.Add(split);//将每行以空格为标记
                        }
                    }
                    // Output row i holds field i of every data line, so with lines "400 1 2" and
                    // "401 3 4" the rows are "400 401", "1 3" and "2 4". The first data line sets
                    // the row count, and shorter lines are skipped per column. With fewer than two
                    // data lines only the heading row is written.
                    if (linessplit.Count > 1)
                    {
                        for (int i = 0; i < linessplit[0].Length; i++)
                        {
                            for (int j = 0; j < linessplit.Count; j++)//每行
                            {
                                if (i<linessplit[j].Length) sbiNewTXTText.Append(linessplit[j][i] + "\t");
                            }
                            sbiNewTXTText.Append("\r\n");
                        }
                    }
                    wr.Write(sbiNewTXTText);
                    wr.Flush();
                    wr.Close();
                }
                MessageBox.Show("Complete!\nSave as \"" + path2 + "\"", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks for confirmation before closing and cancels the close on Cancel. On OK it calls two
        /// menu handlers directly with null sender and arguments before the form goes away.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult choice = MessageBox.Show("Are you sure you want to quit?", "Quit",
                                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (choice == DialogResult.OK)
            {
                spectrometersToolStripMenuItem1_Click(null, null);
                seriesToolStripMenuItem_Click(null, null);
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void barEditItem12_EditValueChanged(object sender, EventArgs e)
        {

            if (barEditItem12.EditValue != "1931"
                && barEditItem12.EditValue != "1964")
            { barEditItem12.EditValue = "1931"; }

        }

        private void barEditItem13_EditValueChanged(object sender, EventArgs e)
        {
            if (barEditItem13.EditValue != "A"
                    && barEditItem13.EditValue != "D65")
            {
                barEditItem13.EditValue = "D65";
            }
        }
        //影厅模式切换
        private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barButtonItem14.LargeImageIndex == 21)
            {
                barButtonItem14.LargeImageIndex = 20;
            }
            else
            {
                barButtonItem14.LargeImageIndex = 21;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
        //设置导出路径
        private void barEditItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Default_Path != null)
            {
            }
            else
            {
                string defaultpath;
                // With no saved path yet, the user's Documents folder becomes the default.
                defaultpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);//默认路径为My Documents
                Default_Path = defaultpath;
            }

            FolderBrowserDialog PathBrowser = new FolderBrowserDialog();//创建文件夹浏览对象
            // If the saved folder no longer exists, Documents is tried next. After that, an Export
            // folder under the current directory is used and is created if it is missing.
            if (!System.IO.Directory.Exists(Default_Path))
            {
                string fold = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (System.IO.Directory.Exists(fold))
                {
                    PathBrowser.SelectedPath = fold;
                }
                else
                {
                    fold = Environment.CurrentDirectory + "\\Export";
                    if (!System.IO.Directory.Exists(fold))
                    {
                        System.IO.Directory.CreateDirectory(fold);
                    }
                    PathBrowser.SelectedPath = fold;
                }
            }
            else
            {
                PathBrowser.SelectedPath = Default_Path;
            }
            DialogResult dr = PathBrowser.ShowDialog();//打开文件浏览器面板
            // Cancel leaves both Default_Path and the displayed value unchanged.
            if (dr == DialogResult.OK)//当用户点击确定时，显示选择的路径
            {
                string path = PathBrowser.SelectedPath;
                Default_Path = path;
                barEditItem6.EditValue = path;
            }

        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose, not from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
