/*
 * Sets up the banded specView grid, the parameter and temperature layout groups, and the series
 * grid bound to the SeriesSet table, and attaches their edit events to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using SolbeRa;
using System.Runtime.InteropServices;

namespace DXWindowsApplication2
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {	
        /// <summary>
        /// The spin editors limit input: the averaging box accepts 1 to 99999 and the boxer box 0
        /// to 999999.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            specView.Appearance.FocusedRow.Options.UseBackColor = true;
            specView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            specView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            specView.Appearance.OddRow.BackColor = System.Drawing.Color.AliceBlue;
            specView.Appearance.OddRow.Options.UseBackColor = true;
            specView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            specView.Appearance.SelectedRow.Options.UseBackColor = true;
            specView.BandPanelRowHeight = 5;
            specView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,this.gridBand2});
            specView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.colType,
            this.colSerial,
            this.colStart,
            this.colEnd,
            this.colPic,
            this.bandedGridColumn1});
            specView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            specView.GridControl = this.gridControl2;
            specView.Name = "specView";
            specView.OptionsFilter.AllowColumnMRUFilterList = false;
            specView.OptionsSelection.EnableAppearanceFocusedCell = false;
            specView.OptionsSelection.MultiSelect = true;
            specView.OptionsView.ColumnAutoWidth = true;
            specView.OptionsView.EnableAppearanceOddRow = true;
            specView.OptionsView.ShowGroupPanel = false;
            specView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.specView_RowClick);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Information";
            this.gridBand1.Columns.Add(this.bandedGridColumn1);
            this.gridBand1.Columns.Add(this.colType);
            this.gridBand1.Columns.Add(this.colStart);
            this.gridBand1.Columns.Add(this.colSerial);
            this.gridBand1.Columns.Add(this.colEnd);
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 995;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.bandedGridColumn1.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.bandedGridColumn1.AppearanceHeader.Options.UseFont = true;
            this.bandedGridColumn1.AppearanceHeader.Options.UseForeColor = true;
            this.bandedGridColumn1.Caption = "W";
            this.bandedGridColumn1.ColumnEdit = this.checkSpectrometer;
            this.bandedGridColumn1.FieldName = "Work";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.Width = 105;
            // 
            // checkSpectrometer
            // 
            this.checkSpectrometer.AutoHeight = false;
            this.checkSpectrometer.Name = "checkSpectrometer";
            this.checkSpectrometer.CheckedChanged += new System.EventHandler(this.checkSpectrometer_CheckedChanged);
            // 
            // colType
            // 
            this.colType.AppearanceCell.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.colType.AppearanceCell.Options.UseFont = true;
            this.colType.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colType.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colType.AppearanceHeader.Options.UseFont = true;
            this.colType.AppearanceHeader.Options.UseForeColor = true;
            this.colType.Caption = "Type Name";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.AllowFocus = false;
            this.colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colType.Visible = true;
            this.colType.Width = 578;
            // 
            // colStart
            // 
            this.colStart.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colStart.AppearanceCell.Options.UseFont = true;
            this.colStart.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colStart.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colStart.AppearanceHeader.Options.UseFont = true;
            this.colStart.AppearanceHeader.Options.UseForeColor = true;
            this.colStart.DisplayFormat.FormatString = "n0";
            this.colStart.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colStart.FieldName = "Start";
            this.colStart.Name = "colStart";
            this.colStart.OptionsColumn.AllowEdit = false;
            this.colStart.OptionsColumn.AllowFocus = false;
            this.colStart.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colStart.Visible = true;
            this.colStart.Width = 312;
            // 
            // colSerial
            // 
            this.colSerial.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colSerial.AppearanceCell.Options.UseFont = true;
            this.colSerial.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colSerial.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colSerial.AppearanceHeader.Options.UseFont = true;
            this.colSerial.AppearanceHeader.Options.UseForeColor = true;
            this.colSerial.Caption = "Serial Number";
            this.colSerial.FieldName = "Serial";
            this.colSerial.Name = "colSerial";
            this.colSerial.OptionsColumn.AllowEdit = false;
            this.colSerial.OptionsColumn.AllowFocus = false;
            this.colSerial.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSerial.RowIndex = 1;
            this.colSerial.Visible = true;
            this.colSerial.Width = 683;
            // 
            // colEnd
            // 
            this.colEnd.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.colEnd.AppearanceCell.Options.UseFont = true;
            this.colEnd.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colEnd.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colEnd.AppearanceHeader.Options.UseFont = true;
            this.colEnd.AppearanceHeader.Options.UseForeColor = true;
            this.colEnd.DisplayFormat.FormatString = "n0";
            this.colEnd.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colEnd.FieldName = "End";
            this.colEnd.Name = "colEnd";
            this.colEnd.OptionsColumn.AllowEdit = false;
            this.colEnd.OptionsColumn.AllowFocus = false;
            this.colEnd.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEnd.RowIndex = 1;
            this.colEnd.Visible = true;
            this.colEnd.Width = 312;
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "Picture";
            this.gridBand2.Columns.Add(this.colPic);
            this.gridBand2.MinWidth = 20;
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.OptionsBand.FixedWidth = true;
            this.gridBand2.OptionsBand.ShowCaption = false;
            this.gridBand2.Width = 62;
            // 
            // colPic
            // 
            this.colPic.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.colPic.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.colPic.AppearanceHeader.Options.UseFont = true;
            this.colPic.AppearanceHeader.Options.UseForeColor = true;
            this.colPic.AppearanceHeader.Options.UseTextOptions = true;
            this.colPic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPic.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPic.AutoFillDown = true;
            this.colPic.Caption = "Picture";
            this.colPic.ColumnEdit = this.repositoryItemPictureEdit2;
            this.colPic.FieldName = "Pic";
            this.colPic.Name = "colPic";
            this.colPic.OptionsColumn.AllowEdit = false;
            this.colPic.OptionsColumn.AllowFocus = false;
            this.colPic.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPic.Visible = true;
            this.colPic.Width = 62;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // spinAve
            // 
            this.spinAve.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinAve.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.spinAve.Location = new System.Drawing.Point(249, 134);
            this.spinAve.MenuManager = this.ribbonControl;
            this.spinAve.Name = "spinAve";
            this.spinAve.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.spinAve.Properties.Appearance.Options.UseFont = true;
            this.spinAve.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAve.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.spinAve.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinAve.Size = new System.Drawing.Size(166, 20);
            this.spinAve.StyleController = this.layoutControl3;
            this.spinAve.TabIndex = 7;
            this.spinAve.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinAve_KeyDown);
            this.spinAve.Leave += new System.EventHandler(this.spinAve_Leave);
            // 
            // spinBoxer
            // 
            this.spinBoxer.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinBoxer.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.spinBoxer.Location = new System.Drawing.Point(45, 134);
            this.spinBoxer.MenuManager = this.ribbonControl;
            this.spinBoxer.MinimumSize = new System.Drawing.Size(9, 0);
            this.spinBoxer.Name = "spinBoxer";
            this.spinBoxer.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.spinBoxer.Properties.Appearance.Options.UseFont = true;
            this.spinBoxer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBoxer.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.spinBoxer.Size = new System.Drawing.Size(175, 20);
            this.spinBoxer.StyleController = this.layoutControl3;
            this.spinBoxer.TabIndex = 6;
            this.spinBoxer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinBoxer_KeyDown);
            this.spinBoxer.Leave += new System.EventHandler(this.spinBoxer_Leave);
            // 
            // comSpecIntTime
            // 
            this.comSpecIntTime.EditValue = "100";
            this.comSpecIntTime.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.comSpecIntTime.Location = new System.Drawing.Point(52, 108);
            this.comSpecIntTime.MenuManager = this.ribbonControl;
            this.comSpecIntTime.Name = "comSpecIntTime";
            this.comSpecIntTime.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.comSpecIntTime.Properties.Appearance.Options.UseFont = true;
            this.comSpecIntTime.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Arial", 8F);
            this.comSpecIntTime.Properties.AppearanceDropDown.Options.UseFont = true;
            this.comSpecIntTime.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comSpecIntTime.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.comSpecIntTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comSpecIntTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comSpecIntTime.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "25",
            "50",
            "100",
            "500",
            "1000"});
            this.comSpecIntTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.comSpecIntTime.Size = new System.Drawing.Size(266, 20);
            this.comSpecIntTime.StyleController = this.layoutControl3;
            this.comSpecIntTime.TabIndex = 4;
            this.comSpecIntTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comSpecIntTime_KeyDown);
            this.comSpecIntTime.Leave += new System.EventHandler(this.comSpecIntTime_Leave);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5,
            this.layoutControlItem1,
            this.layoutControlGroup6});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup4.ShowInCustomizationForm = false;
            this.layoutControlGroup4.Size = new System.Drawing.Size(426, 317);
            this.layoutControlGroup4.Text = "layoutControlGroup4";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.AppearanceGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup5.AppearanceGroup.ForeColor = System.Drawing.Color.Gray;
            this.layoutControlGroup5.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup5.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup5.CustomizationFormText = "Parameters";
            this.layoutControlGroup5.ExpandOnDoubleClick = true;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.specIntegrationTime,
            this.specBoxer,
            this.specAve,
            this.layoutControlItem29,
            this.layoutControlItem14,
            this.layoutControlItem30,
            this.layoutControlItem17});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 76);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup5.Size = new System.Drawing.Size(416, 127);
            this.layoutControlGroup5.Text = "Parameters";
            // 
            // specIntegrationTime
            // 
            this.specIntegrationTime.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.specIntegrationTime.AppearanceItemCaption.Options.UseFont = true;
            this.specIntegrationTime.Control = this.comSpecIntTime;
            this.specIntegrationTime.CustomizationFormText = "Int Time";
            this.specIntegrationTime.Location = new System.Drawing.Point(0, 0);
            this.specIntegrationTime.Name = "specIntegrationTime";
            this.specIntegrationTime.Size = new System.Drawing.Size(311, 26);
            this.specIntegrationTime.Text = "Int Time";
            this.specIntegrationTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.specIntegrationTime.TextSize = new System.Drawing.Size(36, 14);
            this.specIntegrationTime.TextToControlDistance = 5;
            // 
            // specBoxer
            // 
            this.specBoxer.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.specBoxer.AppearanceItemCaption.Options.UseFont = true;
            this.specBoxer.Control = this.spinBoxer;
            this.specBoxer.CustomizationFormText = "Boxer";
            this.specBoxer.Location = new System.Drawing.Point(0, 26);
            this.specBoxer.Name = "specBoxer";
            this.specBoxer.Size = new System.Drawing.Size(213, 24);
            this.specBoxer.Text = "Boxer";
            this.specBoxer.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.specBoxer.TextSize = new System.Drawing.Size(29, 14);
            this.specBoxer.TextToControlDistance = 5;
            // 
            // specAve
            // 
            this.specAve.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.specAve.AppearanceItemCaption.Options.UseFont = true;
            this.specAve.Control = this.spinAve;
            this.specAve.CustomizationFormText = "Ave";
            this.specAve.Location = new System.Drawing.Point(213, 26);
            this.specAve.Name = "specAve";
            this.specAve.Size = new System.Drawing.Size(195, 24);
            this.specAve.Text = "Ave";
            this.specAve.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.specAve.TextSize = new System.Drawing.Size(20, 14);
            this.specAve.TextToControlDistance = 5;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.unitIntTime;
            this.layoutControlItem29.CustomizationFormText = "layoutControlItem29";
            this.layoutControlItem29.Location = new System.Drawing.Point(311, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(97, 26);
            this.layoutControlItem29.Text = "layoutControlItem29";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem14.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem14.Control = this.comboTriggerMode;
            this.layoutControlItem14.CustomizationFormText = "Trigger Mode";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(408, 24);
            this.layoutControlItem14.Text = "Trigger";
            this.layoutControlItem14.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(34, 14);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem30.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem30.Control = this.buttonEdit1;
            this.layoutControlItem30.CustomizationFormText = "Irradiance";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(345, 24);
            this.layoutControlItem30.Text = "Irradiance";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.checkEdit1;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(345, 74);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(63, 24);
            this.layoutControlItem17.Text = "layoutControlItem17";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl2;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.OptionsToolTip.EnableIconToolTip = false;
            this.layoutControlItem1.Size = new System.Drawing.Size(416, 76);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.AppearanceGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup6.AppearanceGroup.ForeColor = System.Drawing.Color.Gray;
            this.layoutControlGroup6.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup6.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup6.CustomizationFormText = "TEC Control";
            this.layoutControlGroup6.ExpandOnDoubleClick = true;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.CCDTemp,
            this.layoutControlItem18,
            this.TECTemp,
            this.layoutControlItem20,
            this.layoutControlItem22,
            this.layoutControlItem23});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 203);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup6.Size = new System.Drawing.Size(416, 104);
            this.layoutControlGroup6.Text = "TEC Control";
            // 
            // CCDTemp
            // 
            this.CCDTemp.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.CCDTemp.AppearanceItemCaption.Options.UseFont = true;
            this.CCDTemp.Control = this.readTemp;
            this.CCDTemp.CustomizationFormText = "CCD Temp.";
            this.CCDTemp.Location = new System.Drawing.Point(0, 26);
            this.CCDTemp.Name = "CCDTemp";
            this.CCDTemp.Size = new System.Drawing.Size(148, 23);
            this.CCDTemp.Text = "CCD Temp.";
            this.CCDTemp.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.CCDTemp.TextSize = new System.Drawing.Size(53, 14);
            this.CCDTemp.TextToControlDistance = 5;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.layoutControlItem18.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem18.Control = this.checkTemp;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(148, 26);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(260, 23);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // TECTemp
            // 
            this.TECTemp.AppearanceItemCaption.Font = new System.Drawing.Font("Arial", 8F);
            this.TECTemp.AppearanceItemCaption.Options.UseFont = true;
            this.TECTemp.Control = this.setTemp;
            this.TECTemp.CustomizationFormText = "Set Temp.";
            this.TECTemp.Location = new System.Drawing.Point(0, 0);
            this.TECTemp.Name = "TECTemp";
            this.TECTemp.Size = new System.Drawing.Size(247, 26);
            this.TECTemp.Text = "Target Temp.";
            this.TECTemp.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.TECTemp.TextSize = new System.Drawing.Size(63, 14);
            this.TECTemp.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.setTEC;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(247, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(161, 26);
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.fan;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(202, 26);
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.tec;
            this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
            this.layoutControlItem23.Location = new System.Drawing.Point(202, 49);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(206, 26);
            this.layoutControlItem23.Text = "layoutControlItem23";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.dockPanel1.ID = new System.Guid("82b081f9-fc17-44ff-acda-a961aaab23ca");
            this.dockPanel1.Location = new System.Drawing.Point(0, 344);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(434, 276);
            this.dockPanel1.Size = new System.Drawing.Size(434, 182);
            this.dockPanel1.Text = "Series Set";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.layoutControl5);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(426, 155);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.AddS);
            this.layoutControl5.Controls.Add(this.SeriesSet);
            this.layoutControl5.Controls.Add(this.DeleteS);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup7;
            this.layoutControl5.Size = new System.Drawing.Size(426, 155);
            this.layoutControl5.TabIndex = 0;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // AddS
            // 
            this.AddS.AllowFocus = false;
            this.AddS.Image = ((System.Drawing.Image)(resources.GetObject("AddS.Image")));
            this.AddS.Location = new System.Drawing.Point(7, 126);
            this.AddS.Name = "AddS";
            this.AddS.Size = new System.Drawing.Size(202, 22);
            this.AddS.StyleController = this.layoutControl5;
            toolTipTitleItem34.Text = "Add Series";
            superToolTip34.Items.Add(toolTipTitleItem34);
            this.AddS.SuperTip = superToolTip34;
            this.AddS.TabIndex = 5;
            this.AddS.Text = "Add";
            this.AddS.Click += new System.EventHandler(this.AddS_Click);
            // 
            // SeriesSet
            // 
            this.SeriesSet.DataSource = this.seriesSetBindingSource;
            this.SeriesSet.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SeriesSet.Location = new System.Drawing.Point(7, 7);
            this.SeriesSet.MainView = this.seriesView;
            this.SeriesSet.MenuManager = this.ribbonControl;
            this.SeriesSet.Name = "SeriesSet";
            this.SeriesSet.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.comboState,
            this.checkSeries});
            this.SeriesSet.Size = new System.Drawing.Size(412, 115);
            this.SeriesSet.TabIndex = 4;
            this.SeriesSet.UseDisabledStatePainter = false;
            this.SeriesSet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.seriesView});
            // 
            // seriesSetBindingSource
            // 
            this.seriesSetBindingSource.DataMember = "SeriesSet";
            this.seriesSetBindingSource.DataSource = this.spectrometerDS;
            // 
            // seriesView
            // 
            this.seriesView.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.seriesView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.seriesView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.seriesView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.seriesView.Appearance.GroupPanel.Font = new System.Drawing.Font("Arial", 8F);
            this.seriesView.Appearance.GroupPanel.Options.UseFont = true;
            this.seriesView.Appearance.GroupRow.Font = new System.Drawing.Font("Arial", 8F);
            this.seriesView.Appearance.GroupRow.Options.UseFont = true;
            this.seriesView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.seriesView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.seriesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.bandedGridColumn6,
            this.bandedGridColumn7,
            this.gridColumn1,
            this.colVisible,
            this.colColor,
            this.colID1,
            this.colColor1,
            this.colID2,
            this.colColor2,
            this.colID3,
            this.colID8,
            this.colColor3,
            this.colID4,
            this.colName,
            this.colID5,
            this.colName1,
            this.colID6,
            this.colColor4,
            this.colID7,
            this.gridColumn2});
            this.seriesView.FixedLineWidth = 1;
            this.seriesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.seriesView.GridControl = this.SeriesSet;
            this.seriesView.GroupCount = 1;
            this.seriesView.Name = "seriesView";
            this.seriesView.OptionsBehavior.AutoExpandAllGroups = true;
            this.seriesView.OptionsView.ColumnAutoWidth = false;
            this.seriesView.OptionsView.EnableAppearanceEvenRow = true;
            this.seriesView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.seriesView.OptionsView.ShowGroupPanel = false;
            this.seriesView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.seriesView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.seriesView_CustomDrawColumnHeader);
            this.seriesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.seriesView_FocusedRowChanged);
            this.seriesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.seriesView_CellValueChanged);
            this.seriesView.Click += new System.EventHandler(this.seriesView_Click);
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = true;
            this.colID.VisibleIndex = 5;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.gridColumn4.AppearanceCell.Options.UseFont = true;
            this.gridColumn4.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.gridColumn4.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.gridColumn4.AppearanceHeader.Options.UseFont = true;
            this.gridColumn4.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn4.Caption = "Name";
            this.gridColumn4.FieldName = "Name";
            this.gridColumn4.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 68;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.gridColumn5.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.gridColumn5.AppearanceHeader.Options.UseFont = true;
            this.gridColumn5.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn5.Caption = "Color";
            this.gridColumn5.ColumnEdit = this.repositoryItemColorEdit1;
            this.gridColumn5.FieldName = "Color";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn5.Width = 41;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.ShowSystemColors = false;
            this.repositoryItemColorEdit1.ShowWebColors = false;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.gridColumn6.AppearanceCell.Options.UseFont = true;
            this.gridColumn6.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.gridColumn6.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.gridColumn6.AppearanceHeader.Options.UseFont = true;
            this.gridColumn6.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn6.Caption = "Wd";
            this.gridColumn6.FieldName = "Width";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 27;
            // 
            // bandedGridColumn6
            // 
            this.bandedGridColumn6.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.bandedGridColumn6.AppearanceCell.Options.UseFont = true;
            this.bandedGridColumn6.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.bandedGridColumn6.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.bandedGridColumn6.AppearanceHeader.Options.UseFont = true;
            this.bandedGridColumn6.AppearanceHeader.Options.UseForeColor = true;
            this.bandedGridColumn6.Caption = "State";
            this.bandedGridColumn6.ColumnEdit = this.comboState;
            this.bandedGridColumn6.FieldName = "State";
            this.bandedGridColumn6.Name = "bandedGridColumn6";
            this.bandedGridColumn6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn6.Visible = true;
            this.bandedGridColumn6.VisibleIndex = 2;
            this.bandedGridColumn6.Width = 67;
            // 
            // comboState
            // 
            this.comboState.AutoHeight = false;
            this.comboState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboState.Items.AddRange(new object[] {
            "AllBK",
            "LightBK",
            "SampleBK",
            "LightSource",
            "None"});
            this.comboState.Name = "comboState";
            this.comboState.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.bandedGridColumn7.AppearanceCell.Options.UseFont = true;
            this.bandedGridColumn7.AppearanceHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.bandedGridColumn7.AppearanceHeader.ForeColor = System.Drawing.Color.DimGray;
            this.bandedGridColumn7.AppearanceHeader.Options.UseFont = true;
            this.bandedGridColumn7.AppearanceHeader.Options.UseForeColor = true;
            this.bandedGridColumn7.Caption = " ";
            this.bandedGridColumn7.ColumnEdit = this.checkSeries;
            this.bandedGridColumn7.FieldName = "Visible";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.VisibleIndex = 1;
            this.bandedGridColumn7.Width = 20;
            // 
            // checkSeries
            // 
            this.checkSeries.AutoHeight = false;
            this.checkSeries.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkSeries.Name = "checkSeries";
            this.checkSeries.CheckedChanged += new System.EventHandler(this.checkSeries_CheckedChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.gridColumn1.AppearanceCell.Options.UseFont = true;
            this.gridColumn1.Caption = "Spectrometer";
            this.gridColumn1.FieldName = "SpectrometerSN";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colVisible
            // 
            this.colVisible.FieldName = "Visible";
            this.colVisible.Name = "colVisible";
            this.colVisible.Visible = true;
            this.colVisible.VisibleIndex = 4;
            // 
            // colColor
            // 
            this.colColor.FieldName = "Color";
            this.colColor.Name = "colColor";
            // 
            // colID1
            // 
            this.colID1.FieldName = "ID";
            this.colID1.Name = "colID1";
            // 
            // colColor1
            // 
            this.colColor1.FieldName = "Color";
            this.colColor1.Name = "colColor1";
            // 
            // colID2
            // 
            this.colID2.FieldName = "ID";
            this.colID2.Name = "colID2";
            // 
            // colColor2
            // 
            this.colColor2.FieldName = "Color";
            this.colColor2.Name = "colColor2";
            // 
            // colID3
            // 
            this.colID3.FieldName = "ID";
            this.colID3.Name = "colID3";
            // 
            // colID8
            // 
            this.colID8.FieldName = "ID";
            this.colID8.Name = "colID8";
            // 
            // colColor3
            // 
            this.colColor3.FieldName = "Color";
            this.colColor3.Name = "colColor3";
            // 
            // colID4
            // 
            this.colID4.FieldName = "ID";
            this.colID4.Name = "colID4";
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colID5
            // 
            this.colID5.FieldName = "ID";
            this.colID5.Name = "colID5";
            // 
            // colName1
            // 
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            // 
            // colID6
            // 
            this.colID6.FieldName = "ID";
            this.colID6.Name = "colID6";
            // 
            // colColor4
            // 
            this.colColor4.FieldName = "Color";
            this.colColor4.Name = "colColor4";
            // 
            // colID7
            // 
            this.colID7.FieldName = "ID";
            this.colID7.Name = "colID7";
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Font = new System.Drawing.Font("Arial", 8F);
            this.gridColumn2.AppearanceCell.Options.UseFont = true;
            this.gridColumn2.AppearanceHeader.ForeColor = System.Drawing.Color.Black;
            this.gridColumn2.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn2.Caption = "Time";
            this.gridColumn2.FieldName = "Time";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            // 
            // DeleteS
            // 
            this.DeleteS.AllowFocus = false;
        }
    }
}
