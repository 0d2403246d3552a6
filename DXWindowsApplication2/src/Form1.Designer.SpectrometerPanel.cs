namespace DXWindowsApplication2 {
    partial class Form1 {
        private void InitializeComponentPart5() {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.ForeColor = System.Drawing.Color.DarkGray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit5).AutoHeight = false;
            this.repositoryItemSpinEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit5.Name = "repositoryItemSpinEdit5";
            // 
            // repositoryItemProgressBar2
            // 
            ((DevExpress.Utils.AppearanceObject)(this.repositoryItemProgressBar2.Appearance)).BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemProgressBar2).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // repositoryItemTextEdit1
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).EditValueChangedDelay = 10;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit1).Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemProgressBar3
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemProgressBar3).Name = "repositoryItemProgressBar3";
            // 
            // repositoryItemComboBox1
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox1).AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "Peaks",
            "Valleys"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemCheckEdit6
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit6).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit6).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit6).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit6).Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemComboBox4
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox4).AutoHeight = false;
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            "PG2000-Pro, PG2K130401",
            "FX4000, FX4K130210"});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // repositoryItemTextEdit2
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit2).Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemComboBox5
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox5).AutoHeight = false;
            this.repositoryItemComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox5.Items.AddRange(new object[] {
            "us",
            "ms",
            "s"});
            this.repositoryItemComboBox5.Name = "repositoryItemComboBox5";
            // 
            // repositoryItemComboBox6
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox6).AutoHeight = false;
            this.repositoryItemComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox6.Items.AddRange(new object[] {
            "us",
            "ms",
            "s",
            "min"});
            this.repositoryItemComboBox6.Name = "repositoryItemComboBox6";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckedComboBoxEdit1).AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEdit1.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("PG2K132301", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("FX2K133102")});
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("All", "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Selected", "Selected")});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemSpinEdit9
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit9).AutoHeight = false;
            this.repositoryItemSpinEdit9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit9.Name = "repositoryItemSpinEdit9";
            // 
            // repositoryItemSpinEdit11
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit11).AutoHeight = false;
            this.repositoryItemSpinEdit11.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit11.Name = "repositoryItemSpinEdit11";
            // 
            // repositoryItemSpinEdit13
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.Font = new System.Drawing.Font("Arial", 8F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.ForeColor = System.Drawing.Color.Gray;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemSpinEdit13).AutoHeight = false;
            this.repositoryItemSpinEdit13.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit13.Name = "repositoryItemSpinEdit13";
            // 
            // repositoryItemTextEdit7
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit7).AutoHeight = false;
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            // 
            // repositoryItemCheckEdit7
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit7).AutoHeight = false;
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // repositoryItemTextEdit8
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit8).AutoHeight = false;
            this.repositoryItemTextEdit8.Name = "repositoryItemTextEdit8";
            // 
            // repositoryItemTextEdit9
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit9).AutoHeight = false;
            this.repositoryItemTextEdit9.Name = "repositoryItemTextEdit9";
            // 
            // repositoryItemComboBox3
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemComboBox3).AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemCheckEdit9
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit9).AutoHeight = false;
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            // 
            // repositoryItemCheckEdit10
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit10).AutoHeight = false;
            this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            // 
            // checkRomanWavelength
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanWavelength).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanWavelength).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanWavelength).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanWavelength).Name = "checkRomanWavelength";
            this.checkRomanWavelength.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // checkRomanShift
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanShift).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanShift).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanShift).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkRomanShift).Name = "checkRomanShift";
            this.checkRomanShift.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemTextEdit11
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit11).AutoHeight = false;
            this.repositoryItemTextEdit11.Name = "repositoryItemTextEdit11";
            // 
            // repositoryItemButtonEdit1
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemButtonEdit1).AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemButtonEdit2
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemButtonEdit2).AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // repositoryItemTextEdit13
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemTextEdit13).AutoHeight = false;
            this.repositoryItemTextEdit13.Name = "repositoryItemTextEdit13";
            // 
            // repositoryItemCheckEdit8
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit8).AutoHeight = false;
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            // 
            // repositoryItemCheckEdit11
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit11).AutoHeight = false;
            this.repositoryItemCheckEdit11.Name = "repositoryItemCheckEdit11";
            // 
            // repositoryItemCheckEdit13
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemCheckEdit13).AutoHeight = false;
            this.repositoryItemCheckEdit13.Name = "repositoryItemCheckEdit13";
            // 
            // repositoryItemRangeTrackBar1
            // 
            this.repositoryItemRangeTrackBar1.Name = "repositoryItemRangeTrackBar1";
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // repositoryItemRadioGroup2
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemRadioGroup2).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // repositoryItemTrackBar2
            // 
            this.repositoryItemTrackBar2.Name = "repositoryItemTrackBar2";
            // 
            // repositoryItemTrackBar3
            // 
            this.repositoryItemTrackBar3.LargeChange = 2;
            this.repositoryItemTrackBar3.Maximum = 1;
            this.repositoryItemTrackBar3.Name = "repositoryItemTrackBar3";
            this.repositoryItemTrackBar3.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemHyperLinkEdit1).AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem9, true);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 659);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1082, 31);
            this.ribbonStatusBar.Click += new System.EventHandler(this.ribbonStatusBar_Click);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel4});
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel3,
            this.panelContainer1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanel4
            // 
            this.dockPanel4.Controls.Add(this.dockPanel4_Container);
            this.dockPanel4.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel4.ID = new System.Guid("b2c1db28-466f-4d00-8518-988c4a11d3fd");
            this.dockPanel4.Location = new System.Drawing.Point(0, 487);
            this.dockPanel4.Name = "dockPanel4";
            this.dockPanel4.OriginalSize = new System.Drawing.Size(244, 229);
            this.dockPanel4.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel4.SavedIndex = 2;
            this.dockPanel4.SavedParent = this.panelContainer1;
            this.dockPanel4.Size = new System.Drawing.Size(244, 245);
            this.dockPanel4.Text = "Sequence Series Set";
            this.dockPanel4.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.layoutControl1);
            this.dockPanel4_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(236, 218);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.editWavelength);
            this.layoutControl1.Controls.Add(this.SequenceSet);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(236, 218);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // editWavelength
            // 
            this.editWavelength.Location = new System.Drawing.Point(7, 189);
            this.editWavelength.Name = "editWavelength";
            this.editWavelength.Size = new System.Drawing.Size(222, 22);
            this.editWavelength.StyleController = this.layoutControl1;
            this.editWavelength.TabIndex = 5;
            this.editWavelength.Text = "Edit λs";
            this.editWavelength.Click += new System.EventHandler(this.editWavelength_Click);
            // 
            // SequenceSet
            // 
            this.SequenceSet.Location = new System.Drawing.Point(7, 7);
            this.SequenceSet.MainView = this.sequenceView;
            this.SequenceSet.MenuManager = this.ribbonControl;
            this.SequenceSet.Name = "SequenceSet";
            this.SequenceSet.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkSequenceSeriesAcive,
            this.repositoryItemColorEdit2});
            this.SequenceSet.Size = new System.Drawing.Size(222, 178);
            this.SequenceSet.TabIndex = 4;
            this.SequenceSet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.sequenceView});
            // 
            // sequenceView
            // 
            this.sequenceView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.bandedGridColumn5,
            this.bandedGridColumn8,
            this.bandedGridColumn9,
            this.bandedGridColumn10,
            this.bandedGridColumn11});
            this.sequenceView.GridControl = this.SequenceSet;
            this.sequenceView.GroupCount = 1;
            this.sequenceView.Name = "sequenceView";
            this.sequenceView.OptionsBehavior.AutoExpandAllGroups = true;
            this.sequenceView.OptionsView.ColumnAutoWidth = false;
            this.sequenceView.OptionsView.ShowGroupPanel = false;
            this.sequenceView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.bandedGridColumn11, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.sequenceView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.sequenceView_FocusedRowChanged);
            this.sequenceView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.sequenceView_CellValueChanged);
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "Name";
            this.bandedGridColumn2.FieldName = "Name";
            this.bandedGridColumn2.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.VisibleIndex = 0;
            this.bandedGridColumn2.Width = 50;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "Wd";
            this.bandedGridColumn3.FieldName = "Width";
            this.bandedGridColumn3.MinWidth = 30;
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.VisibleIndex = 1;
            this.bandedGridColumn3.Width = 30;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "Vis";
            this.bandedGridColumn4.ColumnEdit = this.checkSequenceSeriesAcive;
            this.bandedGridColumn4.FieldName = "Visible";
            this.bandedGridColumn4.MinWidth = 30;
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.VisibleIndex = 2;
            this.bandedGridColumn4.Width = 30;
            // 
            // checkSequenceSeriesAcive
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.checkSequenceSeriesAcive).AutoHeight = false;
            this.checkSequenceSeriesAcive.Name = "checkSequenceSeriesAcive";
            this.checkSequenceSeriesAcive.CheckedChanged += new System.EventHandler(this.checkSequenceSeriesAcive_CheckedChanged);
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "Color";
            this.bandedGridColumn5.ColumnEdit = this.repositoryItemColorEdit2;
            this.bandedGridColumn5.FieldName = "Color";
            this.bandedGridColumn5.MinWidth = 40;
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.VisibleIndex = 3;
            this.bandedGridColumn5.Width = 40;
            // 
            // repositoryItemColorEdit2
            // 
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.repositoryItemColorEdit2).AutoHeight = false;
            this.repositoryItemColorEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit2.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemColorEdit2.Name = "repositoryItemColorEdit2";
            // 
            // bandedGridColumn8
            // 
            this.bandedGridColumn8.Caption = "Start";
            this.bandedGridColumn8.FieldName = "Start";
            this.bandedGridColumn8.MinWidth = 40;
            this.bandedGridColumn8.Name = "bandedGridColumn8";
            this.bandedGridColumn8.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn8.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn8.Visible = true;
            this.bandedGridColumn8.VisibleIndex = 4;
            this.bandedGridColumn8.Width = 40;
            // 
            // bandedGridColumn9
            // 
            this.bandedGridColumn9.Caption = "End";
            this.bandedGridColumn9.FieldName = "End";
            this.bandedGridColumn9.MinWidth = 40;
            this.bandedGridColumn9.Name = "bandedGridColumn9";
            this.bandedGridColumn9.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn9.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn9.Visible = true;
            this.bandedGridColumn9.VisibleIndex = 5;
            this.bandedGridColumn9.Width = 40;
            // 
            // bandedGridColumn10
            // 
            this.bandedGridColumn10.Caption = "Type";
            this.bandedGridColumn10.FieldName = "Type";
            this.bandedGridColumn10.MinWidth = 40;
            this.bandedGridColumn10.Name = "bandedGridColumn10";
            this.bandedGridColumn10.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn10.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn10.Visible = true;
            this.bandedGridColumn10.VisibleIndex = 6;
            this.bandedGridColumn10.Width = 40;
            // 
            // bandedGridColumn11
            // 
            this.bandedGridColumn11.Caption = "SpectrometerSN";
            this.bandedGridColumn11.FieldName = "SpectrometerSN";
            this.bandedGridColumn11.Name = "bandedGridColumn11";
            this.bandedGridColumn11.Visible = true;
            this.bandedGridColumn11.VisibleIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem21});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(236, 218);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.SequenceSet;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(226, 182);
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.editWavelength;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 182);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(226, 26);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // panelContainer1
            // 
            this.panelContainer1.Controls.Add(this.dockPanel2);
            this.panelContainer1.Controls.Add(this.dockPanel1);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.ID = new System.Guid("b08af68f-c2ca-4e14-8217-9a9c6a1d920f");
            this.panelContainer1.Location = new System.Drawing.Point(0, 133);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(434, MAX_SPECTRUM_LIMIT);
            this.panelContainer1.Size = new System.Drawing.Size(434, 526);
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.dockPanel2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dockPanel2.ID = new System.Guid("b65c637f-b2d3-48c1-9c9a-3f955d87959b");
            this.dockPanel2.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.OriginalSize = new System.Drawing.Size(434, 250);
            this.dockPanel2.Size = new System.Drawing.Size(434, 344);
            this.dockPanel2.Text = "Spectrometers";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.layoutControl3);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(426, 317);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.tec);
            this.layoutControl3.Controls.Add(this.fan);
            this.layoutControl3.Controls.Add(this.checkEdit1);
            this.layoutControl3.Controls.Add(this.buttonEdit1);
            this.layoutControl3.Controls.Add(this.comboTriggerMode);
            this.layoutControl3.Controls.Add(this.unitIntTime);
            this.layoutControl3.Controls.Add(this.setTEC);
            this.layoutControl3.Controls.Add(this.setTemp);
            this.layoutControl3.Controls.Add(this.checkTemp);
            this.layoutControl3.Controls.Add(this.readTemp);
            this.layoutControl3.Controls.Add(this.gridControl2);
            this.layoutControl3.Controls.Add(this.spinAve);
            this.layoutControl3.Controls.Add(this.spinBoxer);
            this.layoutControl3.Controls.Add(this.comSpecIntTime);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup4;
            this.layoutControl3.Size = new System.Drawing.Size(426, 317);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // tec
            // 
            this.tec.Checked = true;
            this.tec.Enabled = false;
            this.tec.Location = new System.Drawing.Point(213, 284);
            this.tec.Name = "tec";
            this.tec.Size = new System.Drawing.Size(202, 22);
            this.tec.StyleController = this.layoutControl3;
            this.tec.TabIndex = 18;
            this.tec.Text = "Set TEC Off";
            this.tec.Click += new System.EventHandler(this.tec_Click);
            // 
            // fan
            // 
            this.fan.Checked = true;
            this.fan.Enabled = false;
            this.fan.Location = new System.Drawing.Point(11, 284);
            this.fan.Name = "fan";
            this.fan.Size = new System.Drawing.Size(198, 22);
            this.fan.StyleController = this.layoutControl3;
            this.fan.TabIndex = 17;
            this.fan.Text = "Set Fan Off";
            this.fan.Click += new System.EventHandler(this.fan_Click);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(356, 182);
            this.checkEdit1.MenuManager = this.ribbonControl;
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Size = new System.Drawing.Size(59, 19);
            this.checkEdit1.StyleController = this.layoutControl3;
            this.checkEdit1.TabIndex = 16;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(62, 182);
            this.buttonEdit1.MenuManager = this.ribbonControl;
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.AllowFocused = false;
            this.buttonEdit1.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.buttonEdit1.Properties.Appearance.Options.UseFont = true;
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Properties.ReadOnly = true;
            this.buttonEdit1.Size = new System.Drawing.Size(290, 20);
            this.buttonEdit1.StyleController = this.layoutControl3;
            this.buttonEdit1.TabIndex = 15;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // comboTriggerMode
            // 
            this.comboTriggerMode.EditValue = "Software Trigger";
            this.comboTriggerMode.Location = new System.Drawing.Point(50, 158);
            this.comboTriggerMode.MenuManager = this.ribbonControl;
            this.comboTriggerMode.Name = "comboTriggerMode";
            this.comboTriggerMode.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.comboTriggerMode.Properties.Appearance.Options.UseFont = true;
            this.comboTriggerMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTriggerMode.Properties.Items.AddRange(new object[] {
            "Software Trigger",
            "Synchronous Trigger",
            "Level Trigger",
            "Rising Edge Trigger",
            "Falling Edge Trigger"});
            this.comboTriggerMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboTriggerMode.Size = new System.Drawing.Size(365, 20);
            this.comboTriggerMode.StyleController = this.layoutControl3;
            this.comboTriggerMode.TabIndex = 14;
            this.comboTriggerMode.SelectedIndexChanged += new System.EventHandler(this.comboTriggerMode_SelectedIndexChanged);
            this.comboTriggerMode.Leave += new System.EventHandler(this.comboTriggerMode_Leave);
            // 
            // unitIntTime
            // 
            this.unitIntTime.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.unitIntTime.Appearance.Options.UseFont = true;
            this.unitIntTime.Enabled = false;
            this.unitIntTime.Location = new System.Drawing.Point(322, 108);
            this.unitIntTime.MenuManager = this.ribbonControl;
            this.unitIntTime.Name = "unitIntTime";
            this.unitIntTime.Size = new System.Drawing.Size(93, 22);
            this.unitIntTime.StyleController = this.layoutControl3;
            this.unitIntTime.TabIndex = 13;
            this.unitIntTime.Text = "us";
            // 
            // setTEC
            // 
            this.setTEC.AllowFocus = false;
            this.setTEC.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.setTEC.Appearance.Options.UseFont = true;
            this.setTEC.Enabled = false;
            this.setTEC.Location = new System.Drawing.Point(258, 235);
            this.setTEC.Name = "setTEC";
            this.setTEC.Size = new System.Drawing.Size(157, 22);
            this.setTEC.StyleController = this.layoutControl3;
            this.setTEC.TabIndex = 12;
            this.setTEC.Text = "Set";
            this.setTEC.Click += new System.EventHandler(this.setTEC_Click);
            // 
            // setTemp
            // 
            this.setTemp.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.setTemp.Enabled = false;
            this.setTemp.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.setTemp.Location = new System.Drawing.Point(79, 235);
            this.setTemp.MenuManager = this.ribbonControl;
            this.setTemp.Name = "setTemp";
            this.setTemp.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.setTemp.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.setTemp.Properties.Appearance.Options.UseBackColor = true;
            this.setTemp.Properties.Appearance.Options.UseFont = true;
            this.setTemp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.setTemp.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.setTemp.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.setTemp.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.setTemp.Size = new System.Drawing.Size(175, 20);
            this.setTemp.StyleController = this.layoutControl3;
            this.setTemp.TabIndex = 11;
            this.setTemp.EditValueChanged += new System.EventHandler(this.setTemp_EditValueChanged);
            // 
            // checkTemp
            // 
            this.checkTemp.EditValue = true;
            this.checkTemp.Enabled = false;
            this.checkTemp.Location = new System.Drawing.Point(159, 261);
            this.checkTemp.MenuManager = this.ribbonControl;
            this.checkTemp.Name = "checkTemp";
            this.checkTemp.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.checkTemp.Properties.Appearance.Options.UseFont = true;
            this.checkTemp.Properties.Caption = "Dynamic Up";
            this.checkTemp.Size = new System.Drawing.Size(256, 19);
            this.checkTemp.StyleController = this.layoutControl3;
            this.checkTemp.TabIndex = 10;
            this.checkTemp.CheckedChanged += new System.EventHandler(this.checkTemp_CheckedChanged);
            // 
            // readTemp
            // 
            this.readTemp.EditValue = "-20";
            this.readTemp.Enabled = false;
            this.readTemp.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.readTemp.Location = new System.Drawing.Point(69, 261);
            this.readTemp.MaximumSize = new System.Drawing.Size(86, 0);
            this.readTemp.MenuManager = this.ribbonControl;
            this.readTemp.Name = "readTemp";
            this.readTemp.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.readTemp.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.readTemp.Properties.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.readTemp.Properties.Appearance.Options.UseBackColor = true;
            this.readTemp.Properties.Appearance.Options.UseFont = true;
            this.readTemp.Properties.Appearance.Options.UseForeColor = true;
            this.readTemp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.readTemp.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.readTemp.Properties.ReadOnly = true;
            this.readTemp.Size = new System.Drawing.Size(86, 18);
            this.readTemp.StyleController = this.layoutControl3;
            this.readTemp.TabIndex = 9;
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.spectrometerBindingSource;
            this.gridControl2.Location = new System.Drawing.Point(7, 7);
            this.gridControl2.MainView = this.specView;
            this.gridControl2.MenuManager = this.ribbonControl;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.checkSpectrometer});
            this.gridControl2.Size = new System.Drawing.Size(412, 72);
            this.gridControl2.TabIndex = 8;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.specView});
            // 
            // spectrometerBindingSource
            // 
            this.spectrometerBindingSource.DataMember = "Spectrometer";
            this.spectrometerBindingSource.DataSource = this.spectrometerDS;
            // 
            // spectrometerDS
            // 
            this.spectrometerDS.DataSetName = "SpectrometerDS";
            this.spectrometerDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // specView
            // 
            this.specView.Appearance.BandPanel.Font = new System.Drawing.Font("Arial", 1F);
            this.specView.Appearance.BandPanel.Options.UseFont = true;
            this.specView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.specView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.specView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        }
    }
}
