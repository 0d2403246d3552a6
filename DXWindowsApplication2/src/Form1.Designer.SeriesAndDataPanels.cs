/*
 * Sets up the series buttons and the Spectrum Data dock panel, whose read-only fields and grid
 * bound to spectrometerDS "Spectrum" sit beside the chart menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;

namespace DXWindowsApplication2 {
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Creates none of the controls it uses, so every field it touches must already exist when
        /// it runs.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            // 
            // DeleteS
            // 
            this.DeleteS.Image = ((System.Drawing.Image)(resources.GetObject("DeleteS.Image")));
            this.DeleteS.Location = new System.Drawing.Point(213, 126);
            this.DeleteS.Name = "DeleteS";
            this.DeleteS.Size = new System.Drawing.Size(206, 22);
            this.DeleteS.StyleController = this.layoutControl5;
            toolTipTitleItem1.Text = "Delete the choosed series";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.DeleteS.SuperTip = superToolTip1;
            this.DeleteS.TabIndex = 6;
            this.DeleteS.Text = "Delete";
            this.DeleteS.Click += new System.EventHandler(this.DeleteS_Click);
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.CustomizationFormText = "layoutControlGroup7";
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem24,
            this.layoutControlItem2,
            this.layoutControlItem13});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup7.ShowInCustomizationForm = false;
            this.layoutControlGroup7.Size = new System.Drawing.Size(426, 155);
            this.layoutControlGroup7.Text = "layoutControlGroup7";
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.SeriesSet;
            this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(416, 119);
            this.layoutControlItem24.Text = "layoutControlItem24";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.AddS;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(206, 26);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.DeleteS;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(206, 119);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(210, 26);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // dockPanel3
            // 
            this.dockPanel3.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.dockPanel3.Appearance.Options.UseFont = true;
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel3.FloatVertical = true;
            this.dockPanel3.Font = new System.Drawing.Font("Arial", 8F);
            this.dockPanel3.ID = new System.Guid("a74e219f-3c2c-4b89-a695-6b0f476e0a4a");
            this.dockPanel3.Location = new System.Drawing.Point(862, 133);
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.OriginalSize = new System.Drawing.Size(220, MAX_SPECTRUM_LIMIT);
            this.dockPanel3.Size = new System.Drawing.Size(220, 526);
            this.dockPanel3.Text = "Spectrum Data";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.layoutControl2);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(212, 499);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // layoutControl2
            // 
            this.layoutControl2.Appearance.Control.Font = new System.Drawing.Font("Tahoma", 8F);
            this.layoutControl2.Appearance.Control.Options.UseFont = true;
            this.layoutControl2.Controls.Add(this.copy);
            this.layoutControl2.Controls.Add(this.pictureEdit1);
            this.layoutControl2.Controls.Add(this.waveEnd);
            this.layoutControl2.Controls.Add(this.waveStart);
            this.layoutControl2.Controls.Add(this.specAverage);
            this.layoutControl2.Controls.Add(this.specIntTime);
            this.layoutControl2.Controls.Add(this.specBox);
            this.layoutControl2.Controls.Add(this.specSN);
            this.layoutControl2.Controls.Add(this.DataListSet);
            this.layoutControl2.Controls.Add(this.seriesName);
            this.layoutControl2.Controls.Add(this.specName);
            this.layoutControl2.Controls.Add(this.dropDownButton2);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1507, 274, 250, 350);
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(212, 499);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // copy
            // 
            this.copy.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.copy.Appearance.Options.UseForeColor = true;
            this.copy.Image = ((System.Drawing.Image)(resources.GetObject("copy.Image")));
            this.copy.Location = new System.Drawing.Point(10, 374);
            this.copy.Name = "copy";
            this.copy.Size = new System.Drawing.Size(95, 22);
            this.copy.StyleController = this.layoutControl2;
            this.copy.TabIndex = 14;
            this.copy.Text = "     File       ";
            this.copy.Click += new System.EventHandler(this.copy_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Enabled = false;
            this.pictureEdit1.Location = new System.Drawing.Point(7, 403);
            this.pictureEdit1.MenuManager = this.ribbonControl;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(210, 72);
            this.pictureEdit1.StyleController = this.layoutControl2;
            this.pictureEdit1.TabIndex = 13;
            // 
            // waveEnd
            // 
            this.waveEnd.Location = new System.Drawing.Point(163, 98);
            this.waveEnd.MenuManager = this.ribbonControl;
            this.waveEnd.Name = "waveEnd";
            this.waveEnd.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.waveEnd.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.waveEnd.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.waveEnd.Properties.Appearance.Options.UseBackColor = true;
            this.waveEnd.Properties.Appearance.Options.UseFont = true;
            this.waveEnd.Properties.Appearance.Options.UseForeColor = true;
            this.waveEnd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.waveEnd.Properties.DisplayFormat.FormatString = "n0";
            this.waveEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.waveEnd.Properties.ReadOnly = true;
            this.waveEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.waveEnd.Size = new System.Drawing.Size(50, 18);
            this.waveEnd.StyleController = this.layoutControl2;
            this.waveEnd.TabIndex = 12;
            // 
            // waveStart
            // 
            this.waveStart.Location = new System.Drawing.Point(95, 98);
            this.waveStart.MenuManager = this.ribbonControl;
            this.waveStart.Name = "waveStart";
            this.waveStart.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.waveStart.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.waveStart.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.waveStart.Properties.Appearance.Options.UseBackColor = true;
            this.waveStart.Properties.Appearance.Options.UseFont = true;
            this.waveStart.Properties.Appearance.Options.UseForeColor = true;
            this.waveStart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.waveStart.Properties.ReadOnly = true;
            this.waveStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.waveStart.Size = new System.Drawing.Size(50, 18);
            this.waveStart.StyleController = this.layoutControl2;
            this.waveStart.TabIndex = 11;
            // 
            // specAverage
            // 
            this.specAverage.Location = new System.Drawing.Point(154, 142);
            this.specAverage.MenuManager = this.ribbonControl;
            this.specAverage.Name = "specAverage";
            this.specAverage.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.specAverage.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.specAverage.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.specAverage.Properties.Appearance.Options.UseBackColor = true;
            this.specAverage.Properties.Appearance.Options.UseFont = true;
            this.specAverage.Properties.Appearance.Options.UseForeColor = true;
            this.specAverage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.specAverage.Properties.ReadOnly = true;
            this.specAverage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.specAverage.Size = new System.Drawing.Size(59, 18);
            this.specAverage.StyleController = this.layoutControl2;
            this.specAverage.TabIndex = 10;
            // 
            // specIntTime
            // 
            this.specIntTime.Location = new System.Drawing.Point(116, 120);
            this.specIntTime.MenuManager = this.ribbonControl;
            this.specIntTime.Name = "specIntTime";
            this.specIntTime.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.specIntTime.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.specIntTime.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.specIntTime.Properties.Appearance.Options.UseBackColor = true;
            this.specIntTime.Properties.Appearance.Options.UseFont = true;
            this.specIntTime.Properties.Appearance.Options.UseForeColor = true;
            this.specIntTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.specIntTime.Properties.DisplayFormat.FormatString = "n0";
            this.specIntTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.specIntTime.Properties.ReadOnly = true;
            this.specIntTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.specIntTime.Size = new System.Drawing.Size(97, 18);
            this.specIntTime.StyleController = this.layoutControl2;
            this.specIntTime.TabIndex = 9;
            // 
            // specBox
            // 
            this.specBox.Location = new System.Drawing.Point(45, 142);
            this.specBox.MenuManager = this.ribbonControl;
            this.specBox.Name = "specBox";
            this.specBox.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.specBox.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.specBox.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.specBox.Properties.Appearance.Options.UseBackColor = true;
            this.specBox.Properties.Appearance.Options.UseFont = true;
            this.specBox.Properties.Appearance.Options.UseForeColor = true;
            this.specBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.specBox.Properties.ReadOnly = true;
            this.specBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.specBox.Size = new System.Drawing.Size(58, 18);
            this.specBox.StyleController = this.layoutControl2;
            this.specBox.TabIndex = 8;
            // 
            // specSN
            // 
            this.specSN.Location = new System.Drawing.Point(81, 54);
            this.specSN.MenuManager = this.ribbonControl;
            this.specSN.Name = "specSN";
            this.specSN.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.specSN.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.specSN.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.specSN.Properties.Appearance.Options.UseBackColor = true;
            this.specSN.Properties.Appearance.Options.UseFont = true;
            this.specSN.Properties.Appearance.Options.UseForeColor = true;
            this.specSN.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.specSN.Properties.ReadOnly = true;
            this.specSN.Size = new System.Drawing.Size(132, 18);
            this.specSN.StyleController = this.layoutControl2;
            this.specSN.TabIndex = 7;
            // 
            // DataListSet
            // 
            this.DataListSet.DataSource = this.spectrumBindingSource;
            this.DataListSet.Location = new System.Drawing.Point(10, 195);
            this.DataListSet.MainView = this.dataList;
            this.DataListSet.MenuManager = this.ribbonControl;
            this.DataListSet.Name = "DataListSet";
            this.DataListSet.Size = new System.Drawing.Size(204, 172);
            this.DataListSet.TabIndex = 6;
            this.DataListSet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataList});
            // 
            // spectrumBindingSource
            // 
            this.spectrumBindingSource.DataMember = "Spectrum";
            this.spectrumBindingSource.DataSource = this.spectrometerDS;
            // 
            // dataList
            // 
            this.dataList.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.dataList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.dataList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.dataList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dataList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.dataList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dataList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.dataList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dataList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNo,
            this.colWavelength,
            this.colValue});
            this.dataList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.dataList.GridControl = this.DataListSet;
            this.dataList.Name = "dataList";
            this.dataList.OptionsCustomization.AllowFilter = false;
            this.dataList.OptionsFilter.AllowColumnMRUFilterList = false;
            this.dataList.OptionsFilter.AllowFilterEditor = false;
            this.dataList.OptionsSelection.MultiSelect = true;
            this.dataList.OptionsView.ShowGroupPanel = false;
            this.dataList.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.dataList_RowClick);
            // 
            // colNo
            // 
            this.colNo.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colNo.AppearanceCell.Options.UseFont = true;
            this.colNo.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colNo.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colNo.AppearanceHeader.Options.UseFont = true;
            this.colNo.AppearanceHeader.Options.UseForeColor = true;
            this.colNo.Caption = "No.";
            this.colNo.FieldName = "No";
            this.colNo.Name = "colNo";
            this.colNo.OptionsColumn.AllowEdit = false;
            this.colNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNo.Visible = true;
            this.colNo.VisibleIndex = 0;
            this.colNo.Width = 35;
            // 
            // colWavelength
            // 
            this.colWavelength.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colWavelength.AppearanceCell.Options.UseFont = true;
            this.colWavelength.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colWavelength.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colWavelength.AppearanceHeader.Options.UseFont = true;
            this.colWavelength.AppearanceHeader.Options.UseForeColor = true;
            this.colWavelength.Caption = "Wavelength";
            this.colWavelength.DisplayFormat.FormatString = "{d2}";
            this.colWavelength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colWavelength.FieldName = "Wavelength";
            this.colWavelength.Name = "colWavelength";
            this.colWavelength.OptionsColumn.AllowEdit = false;
            this.colWavelength.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWavelength.Visible = true;
            this.colWavelength.VisibleIndex = 1;
            this.colWavelength.Width = 74;
            // 
            // colValue
            // 
            this.colValue.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colValue.AppearanceCell.Options.UseFont = true;
            this.colValue.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colValue.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colValue.AppearanceHeader.Options.UseFont = true;
            this.colValue.AppearanceHeader.Options.UseForeColor = true;
            this.colValue.Caption = "Value";
            this.colValue.DisplayFormat.FormatString = "{d2}";
            this.colValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 2;
            this.colValue.Width = 87;
            // 
            // seriesName
            // 
            this.seriesName.Location = new System.Drawing.Point(77, 76);
            this.seriesName.MenuManager = this.ribbonControl;
            this.seriesName.Name = "seriesName";
            this.seriesName.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.seriesName.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.seriesName.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.seriesName.Properties.Appearance.Options.UseBackColor = true;
            this.seriesName.Properties.Appearance.Options.UseFont = true;
            this.seriesName.Properties.Appearance.Options.UseForeColor = true;
            this.seriesName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.seriesName.Properties.ReadOnly = true;
            this.seriesName.Size = new System.Drawing.Size(136, 18);
            this.seriesName.StyleController = this.layoutControl2;
            this.seriesName.TabIndex = 5;
            // 
            // specName
            // 
            this.specName.Location = new System.Drawing.Point(81, 32);
            this.specName.MenuManager = this.ribbonControl;
            this.specName.Name = "specName";
            this.specName.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.specName.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.specName.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.specName.Properties.Appearance.Options.UseBackColor = true;
            this.specName.Properties.Appearance.Options.UseFont = true;
            this.specName.Properties.Appearance.Options.UseForeColor = true;
            this.specName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.specName.Properties.ReadOnly = true;
            this.specName.Size = new System.Drawing.Size(132, 18);
            this.specName.StyleController = this.layoutControl2;
            this.specName.TabIndex = 4;
            // 
            // dropDownButton2
            // 
            this.dropDownButton2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.dropDownButton2.Appearance.Options.UseForeColor = true;
            this.dropDownButton2.DropDownControl = this.copyToClip;
            this.dropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("dropDownButton2.Image")));
            this.dropDownButton2.Location = new System.Drawing.Point(109, 374);
            this.dropDownButton2.MenuManager = this.ribbonControl;
            this.dropDownButton2.Name = "dropDownButton2";
            this.dropDownButton2.Size = new System.Drawing.Size(105, 22);
            this.dropDownButton2.StyleController = this.layoutControl2;
            this.dropDownButton2.TabIndex = 15;
            this.dropDownButton2.Text = "Clipboard";
            this.dropDownButton2.Click += new System.EventHandler(this.dropDownButton2_Click);
            // 
            // copyToClip
            // 
            this.copyToClip.ItemLinks.Add(this.copyValue);
            this.copyToClip.ItemLinks.Add(this.copyWavelength);
            this.copyToClip.Name = "copyToClip";
            this.copyToClip.Ribbon = this.ribbonControl;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlItem12,
            this.layoutControlGroup8});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup2.Size = new System.Drawing.Size(224, 482);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup3.AppearanceGroup.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlGroup3.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup3.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup3.AppearanceGroup.Options.UseTextOptions = true;
            this.layoutControlGroup3.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControlGroup3.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 9F);
            this.layoutControlGroup3.AppearanceItemCaption.ForeColor = System.Drawing.Color.Gray;
            this.layoutControlGroup3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup3.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup3.CustomizationFormText = "Infomation";
            this.layoutControlGroup3.ExpandOnDoubleClick = true;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem8,
            this.layoutControlItem10,
            this.layoutControlItem11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup3.ShowInCustomizationForm = false;
            this.layoutControlGroup3.Size = new System.Drawing.Size(214, 161);
            this.layoutControlGroup3.Text = "Infomation";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem3.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem3.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem3.Control = this.specName;
            this.layoutControlItem3.CustomizationFormText = "Spectrometer";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(206, 22);
            this.layoutControlItem3.Text = "Spectrometer";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(65, 14);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem4.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem4.Control = this.seriesName;
            this.layoutControlItem4.CustomizationFormText = "Series";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 44);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(206, 22);
            this.layoutControlItem4.Text = "Series Name";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(61, 14);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem6.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem6.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem6.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem6.Control = this.specSN;
            this.layoutControlItem6.CustomizationFormText = "Serial Number";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(206, 22);
            this.layoutControlItem6.Text = "Serial Number";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(67, 14);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem7.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem7.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem7.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem7.Control = this.specBox;
            this.layoutControlItem7.CustomizationFormText = "Box Width";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 110);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(96, 22);
            this.layoutControlItem7.Text = "Boxer";
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(29, 14);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem9.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem9.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem9.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem9.Control = this.specAverage;
            this.layoutControlItem9.CustomizationFormText = "Average";
            this.layoutControlItem9.Location = new System.Drawing.Point(96, 110);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(110, 22);
            this.layoutControlItem9.Text = "Average";
            this.layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(42, 14);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem8.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem8.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem8.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem8.Control = this.specIntTime;
            this.layoutControlItem8.CustomizationFormText = "Integration Time";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 88);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(206, 22);
            this.layoutControlItem8.Text = "Integration Time (ms)";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(100, 14);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem10.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem10.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem10.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem10.Control = this.waveStart;
            this.layoutControlItem10.CustomizationFormText = "from";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(138, 22);
            this.layoutControlItem10.Text = "Wavelength(nm)";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(79, 14);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem11.AppearanceItemCaption.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlItem11.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem11.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem11.Control = this.waveEnd;
            this.layoutControlItem11.CustomizationFormText = "to";
            this.layoutControlItem11.Location = new System.Drawing.Point(138, 66);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(68, 22);
            this.layoutControlItem11.Text = "to";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(9, 14);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.pictureEdit1;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 396);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(214, 76);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.AppearanceGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup8.AppearanceGroup.ForeColor = System.Drawing.Color.DimGray;
            this.layoutControlGroup8.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup8.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup8.CustomizationFormText = "layoutControlGroup8";
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem15,
            this.layoutControlItem16});
            this.layoutControlGroup8.Location = new System.Drawing.Point(0, 161);
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            this.layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup8.ShowInCustomizationForm = false;
            this.layoutControlGroup8.Size = new System.Drawing.Size(214, 235);
            this.layoutControlGroup8.Text = "Data List";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.DataListSet;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 5);
            this.layoutControlItem5.Size = new System.Drawing.Size(208, 182);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.copy;
            this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 182);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(99, 26);
            this.layoutControlItem15.Text = "layoutControlItem15";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.dropDownButton2;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(99, 182);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(109, 26);
            this.layoutControlItem16.Text = "layoutControlItem16";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // intTimeUnit
            // 
            this.intTimeUnit.ItemLinks.Add(this.usIntTime);
            this.intTimeUnit.ItemLinks.Add(this.msIntTime);
            this.intTimeUnit.ItemLinks.Add(this.sIntTime);
            this.intTimeUnit.Name = "intTimeUnit";
            this.intTimeUnit.Ribbon = this.ribbonControl;
            // 
            // imageCollectionSmall
            // 
            this.imageCollectionSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionSmall.ImageStream")));
            this.imageCollectionSmall.Images.SetKeyName(0, "Actions-office-chart-area-stacked-icon-16.png");
            this.imageCollectionSmall.Images.SetKeyName(1, "Actions-office-chart-line-stacked-icon-16.png");
            this.imageCollectionSmall.Images.SetKeyName(2, "raman-16.ico");
            // 
            // viewTab
            // 
            this.viewTab.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.viewTab.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.viewTab.Appearance.Options.UseBackColor = true;
            this.viewTab.Appearance.Options.UseForeColor = true;
            this.viewTab.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.viewTab.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.viewTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewTab.HeaderButtons = DevExpress.XtraTab.TabButtons.Prev | DevExpress.XtraTab.TabButtons.Next | DevExpress.XtraTab.TabButtons.Close;
            this.viewTab.Images = this.imageCollectionSmall;
            this.viewTab.Location = new System.Drawing.Point(434, 133);
            this.viewTab.Name = "viewTab";
            this.viewTab.Size = new System.Drawing.Size(428, 526);
            this.viewTab.TabIndex = 3;
            this.viewTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.viewTab_SelectedPageChanged);
            this.viewTab.CloseButtonClick += new System.EventHandler(this.viewTab_CloseButtonClick);
            // 
            // chartControl
            // 
            this.chartControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetXYToolStripMenuItem1,
            this.toolStripMenuItemBestY,
            this.chartAxisToolStripMenuItem,
            this.toolStripMenuItem3,
            this.freeToolStripMenuItem,
            this.onLineToolStripMenuItem,
            this.toolStripMenuItem2,
            this.pauseToolStripMenuItem,
            this.singleToolStripMenuItem,
            this.continueToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.chartControl.Name = "contextMenuStrip1";
            this.chartControl.Size = new System.Drawing.Size(131, 214);
            // 
            // resetXYToolStripMenuItem1
            // 
            this.resetXYToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("resetXYToolStripMenuItem1.Image")));
            this.resetXYToolStripMenuItem1.Name = "resetXYToolStripMenuItem1";
            this.resetXYToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.resetXYToolStripMenuItem1.Text = "ResetXY";
            this.resetXYToolStripMenuItem1.Click += new System.EventHandler(this.resetXYToolStripMenuItem_Click);
            // 
            // toolStripMenuItemBestY
            // 
            this.toolStripMenuItemBestY.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemBestY.Image")));
            this.toolStripMenuItemBestY.Name = "toolStripMenuItemBestY";
            this.toolStripMenuItemBestY.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItemBestY.Text = "BestY";
            this.toolStripMenuItemBestY.Click += new System.EventHandler(this.toolStripMenuItemBestY_Click);
            // 
            // chartAxisToolStripMenuItem
            // 
            this.chartAxisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomXToolStripMenuItem,
            this.zoomYToolStripMenuItem,
            this.bestYToolStripMenuItem,
            this.toolStripMenuItem1,
            this.resetXToolStripMenuItem,
            this.resetYToolStripMenuItem});
            this.chartAxisToolStripMenuItem.Name = "chartAxisToolStripMenuItem";
            this.chartAxisToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.chartAxisToolStripMenuItem.Text = "ChartAxis";
            // 
            // zoomXToolStripMenuItem
            // 
            this.zoomXToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomXToolStripMenuItem.Image")));
            this.zoomXToolStripMenuItem.Name = "zoomXToolStripMenuItem";
        }
    }
}
