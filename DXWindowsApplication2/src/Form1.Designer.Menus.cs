namespace DXWindowsApplication2
{
    partial class Form1
    {
        /// <summary>
        /// The last piece of InitializeComponent: the chart, data-list and memo menus from
        /// zoomXToolStripMenuItem on, the timers, the file dialogs, EndInit for every BeginInit of
        /// Part 1, and the form itself.
        /// </summary>
        private void InitializeComponentPart8()
        {
            this.zoomXToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.zoomXToolStripMenuItem.Text = "ZoomX";
            this.zoomXToolStripMenuItem.Click += new System.EventHandler(this.zoomXToolStripMenuItem_Click);
            // 
            // zoomYToolStripMenuItem
            // 
            this.zoomYToolStripMenuItem.Name = "zoomYToolStripMenuItem";
            this.zoomYToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.zoomYToolStripMenuItem.Text = "ZoomY";
            this.zoomYToolStripMenuItem.Click += new System.EventHandler(this.zoomYToolStripMenuItem_Click);
            // 
            // bestYToolStripMenuItem
            // 
            this.bestYToolStripMenuItem.Name = "bestYToolStripMenuItem";
            this.bestYToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.bestYToolStripMenuItem.Text = "BestY";
            this.bestYToolStripMenuItem.Click += new System.EventHandler(this.bestYToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // resetXToolStripMenuItem
            // 
            this.resetXToolStripMenuItem.Name = "resetXToolStripMenuItem";
            this.resetXToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.resetXToolStripMenuItem.Text = "ResetX";
            this.resetXToolStripMenuItem.Click += new System.EventHandler(this.resetXToolStripMenuItem_Click);
            // 
            // resetYToolStripMenuItem
            // 
            this.resetYToolStripMenuItem.Name = "resetYToolStripMenuItem";
            this.resetYToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.resetYToolStripMenuItem.Text = "ResetY";
            this.resetYToolStripMenuItem.Click += new System.EventHandler(this.resetYToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(127, 6);
            // 
            // freeToolStripMenuItem
            // 
            this.freeToolStripMenuItem.Name = "freeToolStripMenuItem";
            this.freeToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.freeToolStripMenuItem.Text = "Free";
            this.freeToolStripMenuItem.Click += new System.EventHandler(this.freeToolStripMenuItem_Click);
            // 
            // onLineToolStripMenuItem
            // 
            this.onLineToolStripMenuItem.Name = "onLineToolStripMenuItem";
            this.onLineToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.onLineToolStripMenuItem.Text = "OnLine";
            this.onLineToolStripMenuItem.Click += new System.EventHandler(this.onLineToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(127, 6);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.pauseToolStripMenuItem.Text = "Pause";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // singleToolStripMenuItem
            // 
            this.singleToolStripMenuItem.Name = "singleToolStripMenuItem";
            this.singleToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.singleToolStripMenuItem.Text = "Single";
            this.singleToolStripMenuItem.Click += new System.EventHandler(this.singleToolStripMenuItem_Click);
            // 
            // continueToolStripMenuItem
            // 
            this.continueToolStripMenuItem.Name = "continueToolStripMenuItem";
            this.continueToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.continueToolStripMenuItem.Text = "Continue";
            this.continueToolStripMenuItem.Click += new System.EventHandler(this.continueToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spectrometersToolStripMenuItem1,
            this.seriesToolStripMenuItem,
            this.sequenceSetToolStripMenuItem,
            this.spectrumDataToolStripMenuItem1,
            this.defaultToolStripMenuItem1});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // spectrometersToolStripMenuItem1
            // 
            this.spectrometersToolStripMenuItem1.Name = "spectrometersToolStripMenuItem1";
            this.spectrometersToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.spectrometersToolStripMenuItem1.Text = "Spectrometers";
            this.spectrometersToolStripMenuItem1.Click += new System.EventHandler(this.spectrometersToolStripMenuItem1_Click);
            // 
            // seriesToolStripMenuItem
            // 
            this.seriesToolStripMenuItem.Name = "seriesToolStripMenuItem";
            this.seriesToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.seriesToolStripMenuItem.Text = "Series";
            this.seriesToolStripMenuItem.Click += new System.EventHandler(this.seriesToolStripMenuItem_Click);
            // 
            // sequenceSetToolStripMenuItem
            // 
            this.sequenceSetToolStripMenuItem.Name = "sequenceSetToolStripMenuItem";
            this.sequenceSetToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.sequenceSetToolStripMenuItem.Text = "Sequence Set";
            this.sequenceSetToolStripMenuItem.Click += new System.EventHandler(this.sequenceSetToolStripMenuItem_Click);
            // 
            // spectrumDataToolStripMenuItem1
            // 
            this.spectrumDataToolStripMenuItem1.Name = "spectrumDataToolStripMenuItem1";
            this.spectrumDataToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.spectrumDataToolStripMenuItem1.Text = "Spectrum Data";
            this.spectrumDataToolStripMenuItem1.Click += new System.EventHandler(this.spectrumDataToolStripMenuItem1_Click);
            // 
            // defaultToolStripMenuItem1
            // 
            this.defaultToolStripMenuItem1.Name = "defaultToolStripMenuItem1";
            this.defaultToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.defaultToolStripMenuItem1.Text = "Default";
            this.defaultToolStripMenuItem1.Click += new System.EventHandler(this.defaultToolStripMenuItem1_Click);
            // 
            // datalistControl
            // 
            this.datalistControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flagToolStripMenuItem,
            this.onlineToolStripMenuItem1});
            this.datalistControl.Name = "datalistControl";
            this.datalistControl.Size = new System.Drawing.Size(131, 48);
            // 
            // flagToolStripMenuItem
            // 
            this.flagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
            this.flagToolStripMenuItem.Name = "flagToolStripMenuItem";
            this.flagToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.flagToolStripMenuItem.Text = "Flag";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem5.Text = "Yellow";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem6.Text = "Red";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem7.Text = "Green";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // onlineToolStripMenuItem1
            // 
            this.onlineToolStripMenuItem1.Name = "onlineToolStripMenuItem1";
            this.onlineToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.onlineToolStripMenuItem1.Text = "OnLine";
            this.onlineToolStripMenuItem1.Click += new System.EventHandler(this.onlineToolStripMenuItem1_Click);
            // 
            // deleteMemo
            // 
            this.deleteMemo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.deleteMemo.Name = "deleteMemo";
            this.deleteMemo.Size = new System.Drawing.Size(131, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // memoImage: the flags' art does not ship; blank placeholders stand in for it
            // 
            this.memoImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.memoImage.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            // 
            // timer_dete
            // 
            this.timer_dete.Tick += new System.EventHandler(this.timer_dete_Tick);
            // 
            // timer_multi
            // 
            this.timer_multi.Tick += new System.EventHandler(this.timer_multi_Tick);
            // 
            // timer_smart
            // 
            this.timer_smart.Tick += new System.EventHandler(this.timer_smart_Tick);
            // 
            // timer_flash
            // 
            this.timer_flash.Tick += new System.EventHandler(this.timer_flash_Tick);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timer_tec
            // 
            this.timer_tec.Tick += new System.EventHandler(this.timer_tec_Tick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "XML(*.xml)|*.xml";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "XML(*.xml)|*.xml";
            // 
            // openIrr
            // 
            this.openIrr.Filter = "Irradiance calibration(*.txt)|*.txt|All files(*.*)|*.*";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSmartThreshDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPeaksType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNonLinearityCorrection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSequenceIntervalUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkExpandtimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixedUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAntiStocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCRI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkXYZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSequenceTimeUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPlotEach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRomanWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRomanShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRangeTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SequenceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSequenceSeriesAcive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTriggerMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setTemp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTemp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readTemp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spectrometerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spectrometerDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSpectrometer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAve.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBoxer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comSpecIntTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specIntegrationTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specBoxer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specAve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CCDTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TECTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specAverage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specIntTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataListSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spectrumBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.copyToClip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intTimeUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            this.dockPanel4.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.layoutControl3.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.layoutControl5.ResumeLayout(false);
            this.dockPanel3.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.layoutControl2.ResumeLayout(false);
            this.chartControl.ResumeLayout(false);
            this.datalistControl.ResumeLayout(false);
            this.deleteMemo.ResumeLayout(false);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 763);
            this.Controls.Add(this.viewTab);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "Form1";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Spectrometer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
