/*
 * Configures the form's ribbon buttons, groups and editors, attaching each editor through its Edit
 * property and wiring click and value-change handlers.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Controls;
using DevExpress.Data.Mask;
using SolbeRa.OperateFile;
using MathAlgorithm;
using MathAlgorithm;
using System.Windows.Forms;

namespace DXWindowsApplication2
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Several items get Edit editors that are configured only after assignment; some set no
        /// Id.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // note
            // 
            this.note.LargeImageIndex = 32;
            this.note.Name = "note";
            this.note.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.note_ItemClick);
            // 
            // note_yellow
            // 
            this.note_yellow.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.note_yellow.Caption = "barButtonItem33";
            this.note_yellow.Id = 142;
            this.note_yellow.ImageIndex = 21;
            this.note_yellow.Name = "note_yellow";
            this.note_yellow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.note_yellow_ItemClick);
            // 
            // note_red
            // 
            this.note_red.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.note_red.Caption = "barButtonItem34";
            this.note_red.Id = 143;
            this.note_red.ImageIndex = 22;
            this.note_red.Name = "note_red";
            this.note_red.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.note_red_ItemClick);
            // 
            // noteGroup
            // 
            this.noteGroup.Caption = "noteGroup";
            this.noteGroup.Id = 144;
            this.noteGroup.ItemLinks.Add(this.note_red);
            this.noteGroup.Name = "noteGroup";
            // 
            // barButtonItem35
            // 
            this.barButtonItem35.Caption = "barButtonItem35";
            this.barButtonItem35.Id = 145;
            this.barButtonItem35.Name = "barButtonItem35";
            // 
            // barButtonItem36
            // 
            this.barButtonItem36.Caption = "barButtonItem36";
            this.barButtonItem36.Id = 146;
            this.barButtonItem36.Name = "barButtonItem36";
            // 
            // note_green
            // 
            this.note_green.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.note_green.Caption = "barButtonItem37";
            this.note_green.Id = 147;
            this.note_green.ImageIndex = 23;
            this.note_green.Name = "note_green";
            this.note_green.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.note_green_ItemClick);
            // 
            // help_reflection
            // 
            this.help_reflection.Caption = "Reflection";
            this.help_reflection.Id = 149;
            this.help_reflection.LargeImageIndex = 35;
            this.help_reflection.Name = "help_reflection";
            // 
            // help_sequence
            // 
            this.help_sequence.Caption = "Sequence";
            this.help_sequence.Id = 150;
            this.help_sequence.LargeImageIndex = 34;
            this.help_sequence.Name = "help_sequence";
            // 
            // help_irradiance
            // 
            this.help_irradiance.Caption = "Irradiance";
            this.help_irradiance.Id = 151;
            this.help_irradiance.LargeImageIndex = 37;
            this.help_irradiance.Name = "help_irradiance";
            // 
            // help_peaks
            // 
            this.help_peaks.Caption = "Peaks";
            this.help_peaks.Id = 152;
            this.help_peaks.LargeImageIndex = 36;
            this.help_peaks.Name = "help_peaks";
            // 
            // morpho
            // 
            this.morpho.Caption = "Morpho";
            this.morpho.Id = 153;
            this.morpho.LargeImageIndex = 38;
            this.morpho.Name = "morpho";
            this.morpho.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.morpho_ItemClick);
            // 
            // solbeRa
            // 
            this.solbeRa.Caption = "contoso";
            this.solbeRa.Id = 154;
            this.solbeRa.LargeImageIndex = 39;
            this.solbeRa.Name = "solbeRa";
            this.solbeRa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.solbeRa_ItemClick);
            // 
            // help
            // 
            this.help.Caption = "Help";
            this.help.Id = 155;
            this.help.LargeImageIndex = 40;
            this.help.Name = "help";
            // 
            // nonLinearityCorrection
            // 
            this.nonLinearityCorrection.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.nonLinearityCorrection.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.nonLinearityCorrection.Appearance.Options.UseBackColor = true;
            this.nonLinearityCorrection.Appearance.Options.UseBorderColor = true;
            this.nonLinearityCorrection.Caption = "Nonlinear Correction";
            this.nonLinearityCorrection.Edit = this.checkNonLinearityCorrection;
            this.nonLinearityCorrection.EditValue = ((object)(false));
            this.nonLinearityCorrection.Id = 156;
            this.nonLinearityCorrection.Name = "nonLinearityCorrection";
            this.nonLinearityCorrection.Width = 10;
            // 
            // checkNonLinearityCorrection
            // 
            this.checkNonLinearityCorrection.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkNonLinearityCorrection.Appearance.Options.UseBackColor = true;
            this.checkNonLinearityCorrection.AutoHeight = false;
            this.checkNonLinearityCorrection.Name = "checkNonLinearityCorrection";
            this.checkNonLinearityCorrection.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkNonLinearityCorrection.NullText = "ture";
            // 
            // refresh
            // 
            this.refresh.Caption = "Refresh";
            this.refresh.Id = 158;
            this.refresh.LargeImageIndex = 41;
            this.refresh.Name = "refresh";
            this.refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refresh_ItemClick);
            // 
            // action
            // 
            this.action.Caption = "Action";
            this.action.Enabled = false;
            this.action.Id = 159;
            this.action.LargeImageIndex = 42;
            this.action.Name = "action";
            this.action.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.action_ItemClick);
            // 
            // addcieView
            // 
            this.addcieView.Caption = "Chroma";
            this.addcieView.Id = 160;
            this.addcieView.LargeImageIndex = 43;
            this.addcieView.Name = "addcieView";
            this.addcieView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cieView_ItemClick);
            // 
            // zoom
            // 
            this.zoom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.zoom.Caption = "Zoom";
            this.zoom.Id = 161;
            this.zoom.LargeImageIndex = 44;
            this.zoom.Name = "zoom";
            this.zoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoom_ItemClick);
            // 
            // zoomx
            // 
            this.zoomx.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.zoomx.Caption = "X";
            this.zoomx.Id = 162;
            this.zoomx.ImageIndex = 24;
            this.zoomx.Name = "zoomx";
            this.zoomx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomx_ItemClick);
            // 
            // zoomy
            // 
            this.zoomy.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.zoomy.Caption = "Y";
            this.zoomy.Id = 163;
            this.zoomy.ImageIndex = 24;
            this.zoomy.Name = "zoomy";
            this.zoomy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.zoomy_ItemClick);
            // 
            // free
            // 
            this.free.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.free.Caption = "Free";
            this.free.Id = 164;
            this.free.LargeImageIndex = 48;
            this.free.Name = "free";
            this.free.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.free_ItemClick);
            // 
            // onLine
            // 
            this.onLine.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.onLine.Caption = "On Line";
            this.onLine.Id = 165;
            this.onLine.LargeImageIndex = 47;
            this.onLine.Name = "onLine";
            this.onLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onLine_ItemClick);
            // 
            // bestRange
            // 
            this.bestRange.Caption = "λ Range";
            this.bestRange.Id = 166;
            this.bestRange.LargeImageIndex = 45;
            this.bestRange.Name = "bestRange";
            this.bestRange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bestRange_ItemClick);
            // 
            // resetY
            // 
            this.resetY.Caption = "Reset Y";
            this.resetY.Id = 167;
            this.resetY.ImageIndex = 25;
            this.resetY.Name = "resetY";
            this.resetY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetY_ItemClick);
            // 
            // bestY
            // 
            this.bestY.Caption = "Best Y";
            this.bestY.Id = 168;
            this.bestY.ImageIndex = 26;
            this.bestY.Name = "bestY";
            this.bestY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bestY_ItemClick);
            // 
            // Drag
            // 
            this.Drag.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.Drag.Caption = "Drag";
            this.Drag.Id = 169;
            this.Drag.LargeImageIndex = 46;
            this.Drag.Name = "Drag";
            this.Drag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drag_ItemClick);
            // 
            // width
            // 
            this.width.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.width.Caption = "Width";
            this.width.Id = 170;
            this.width.LargeImageIndex = 52;
            this.width.Name = "width";
            this.width.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.width_ItemClick);
            // 
            // height
            // 
            this.height.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.height.Caption = "Height";
            this.height.Id = 171;
            this.height.LargeImageIndex = 52;
            this.height.Name = "height";
            this.height.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.height_ItemClick);
            // 
            // cutOff
            // 
            this.cutOff.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cutOff.Caption = "Cut Off";
            this.cutOff.Id = 172;
            this.cutOff.LargeImageIndex = 49;
            this.cutOff.Name = "cutOff";
            this.cutOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cutOff_ItemClick);
            // 
            // barEditItem15
            // 
            this.barEditItem15.Edit = this.comboOnline;
            this.barEditItem15.EditValue = "All Seires";
            this.barEditItem15.Id = 173;
            this.barEditItem15.Name = "barEditItem15";
            this.barEditItem15.Width = 80;
            // 
            // comboOnline
            // 
            this.comboOnline.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboOnline.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.comboOnline.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.comboOnline.Appearance.Options.UseBackColor = true;
            this.comboOnline.Appearance.Options.UseFont = true;
            this.comboOnline.Appearance.Options.UseForeColor = true;
            this.comboOnline.AutoHeight = false;
            this.comboOnline.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboOnline.Items.AddRange(new object[] {
            "All Series",
            "Series（Selected）",
            "Spectrometers（Selected）",
            "Work Series"});
            this.comboOnline.Name = "comboOnline";
            this.comboOnline.SelectedIndexChanged += new System.EventHandler(this.comboOnline_SelectedIndexChanged);
            // 
            // chromaClose
            // 
            this.chromaClose.Caption = "Close Chroma";
            this.chromaClose.Id = 174;
            this.chromaClose.LargeImageIndex = 51;
            this.chromaClose.Name = "chromaClose";
            this.chromaClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chromaClose_ItemClick);
            // 
            // time
            // 
            this.time.Caption = "Sequence";
            this.time.Id = 175;
            this.time.LargeImageIndex = 53;
            this.time.Name = "time";
            this.time.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.time.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.time_ItemClick);
            // 
            // barButtonItem62
            // 
            this.barButtonItem62.Caption = "Close";
            this.barButtonItem62.Id = 176;
            this.barButtonItem62.LargeImageIndex = 51;
            this.barButtonItem62.Name = "barButtonItem62";
            // 
            // timeClose
            // 
            this.timeClose.Caption = "Close Time Seuqence";
            this.timeClose.Id = 177;
            this.timeClose.LargeImageIndex = 51;
            this.timeClose.Name = "timeClose";
            this.timeClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timeClose_ItemClick);
            // 
            // barButtonGroup10
            // 
            this.barButtonGroup10.Caption = "barButtonGroup10";
            this.barButtonGroup10.Id = 181;
            this.barButtonGroup10.Name = "barButtonGroup10";
            // 
            // interval
            // 
            this.interval.Caption = "Interval";
            this.interval.Edit = this.repositoryItemSpinEdit8;
            this.interval.EditValue = "500";
            this.interval.Id = 188;
            this.interval.Name = "interval";
            this.interval.Width = 41;
            this.interval.EditValueChanged += new System.EventHandler(this.interval_EditValueChanged);
            // 
            // repositoryItemSpinEdit8
            // 
            this.repositoryItemSpinEdit8.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit8.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemSpinEdit8.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit8.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit8.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit8.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit8.AutoHeight = false;
            this.repositoryItemSpinEdit8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit8.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.repositoryItemSpinEdit8.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit8.Name = "repositoryItemSpinEdit8";
            // 
            // intervalTimer
            // 
            this.intervalTimer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.intervalTimer.Down = true;
            this.intervalTimer.Id = 193;
            this.intervalTimer.ImageIndex = 27;
            this.intervalTimer.Name = "intervalTimer";
            this.intervalTimer.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.intervalTimer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.intervalTimer_ItemClick);
            // 
            // timeTimer
            // 
            this.timeTimer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.timeTimer.Id = 194;
            this.timeTimer.ImageIndex = 29;
            this.timeTimer.Name = "timeTimer";
            this.timeTimer.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.timeTimer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timeTimer_ItemClick);
            // 
            // numberTimer
            // 
            this.numberTimer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.numberTimer.Id = 195;
            this.numberTimer.ImageIndex = 28;
            this.numberTimer.Name = "numberTimer";
            this.numberTimer.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.numberTimer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.numberTimer_ItemClick);
            // 
            // sequenceTime
            // 
            this.sequenceTime.Caption = "Time";
            this.sequenceTime.Edit = this.repositoryItemSpinEdit10;
            this.sequenceTime.EditValue = "100";
            this.sequenceTime.Id = 198;
            this.sequenceTime.Name = "sequenceTime";
            this.sequenceTime.Width = 55;
            this.sequenceTime.EditValueChanged += new System.EventHandler(this.sequenceTime_EditValueChanged);
            // 
            // repositoryItemSpinEdit10
            // 
            this.repositoryItemSpinEdit10.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit10.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemSpinEdit10.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit10.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit10.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit10.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit10.AutoHeight = false;
            this.repositoryItemSpinEdit10.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit10.Name = "repositoryItemSpinEdit10";
            // 
            // intervalUnit
            // 
            this.intervalUnit.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.intervalUnit.Edit = this.comboSequenceIntervalUnit;
            this.intervalUnit.EditValue = "ms";
            this.intervalUnit.Id = 199;
            this.intervalUnit.Name = "intervalUnit";
            this.intervalUnit.Width = 30;
            this.intervalUnit.EditValueChanged += new System.EventHandler(this.intervalUnit_EditValueChanged);
            // 
            // comboSequenceIntervalUnit
            // 
            this.comboSequenceIntervalUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboSequenceIntervalUnit.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.comboSequenceIntervalUnit.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.comboSequenceIntervalUnit.Appearance.Options.UseBackColor = true;
            this.comboSequenceIntervalUnit.Appearance.Options.UseFont = true;
            this.comboSequenceIntervalUnit.Appearance.Options.UseForeColor = true;
            this.comboSequenceIntervalUnit.AutoHeight = false;
            this.comboSequenceIntervalUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSequenceIntervalUnit.Items.AddRange(new object[] {
            "us",
            "ms",
            "s",
            "min"});
            this.comboSequenceIntervalUnit.Name = "comboSequenceIntervalUnit";
            this.comboSequenceIntervalUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barButtonGroup11
            // 
            this.barButtonGroup11.Caption = "barButtonGroup11";
            this.barButtonGroup11.Id = 201;
            this.barButtonGroup11.ItemLinks.Add(this.intervalTimer);
            this.barButtonGroup11.ItemLinks.Add(this.timeTimer);
            this.barButtonGroup11.Name = "barButtonGroup11";
            // 
            // barButtonGroup12
            // 
            this.barButtonGroup12.Caption = "barButtonGroup12";
            this.barButtonGroup12.Id = 202;
            this.barButtonGroup12.ItemLinks.Add(this.numberTimer);
            this.barButtonGroup12.Name = "barButtonGroup12";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 203;
            this.barStaticItem2.ImageIndex = 30;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // timeContinue
            // 
            this.timeContinue.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.timeContinue.Caption = "Start";
            this.timeContinue.Id = 204;
            this.timeContinue.LargeImageIndex = 12;
            this.timeContinue.Name = "timeContinue";
            this.timeContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timeContinue_ItemClick);
            // 
            // timePause
            // 
            this.timePause.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.timePause.Caption = "Pause";
            this.timePause.Enabled = false;
            this.timePause.Id = 205;
            this.timePause.LargeImageIndex = 11;
            this.timePause.Name = "timePause";
            this.timePause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timePause_ItemClick);
            // 
            // barStaticItem8
            // 
            this.barStaticItem8.Id = 206;
            this.barStaticItem8.Name = "barStaticItem8";
            this.barStaticItem8.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem21
            // 
            this.barEditItem21.Caption = "nm";
            this.barEditItem21.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItem21.Edit = this.repositoryItemCheckedComboBoxEdit2;
            this.barEditItem21.Id = 208;
            this.barEditItem21.Name = "barEditItem21";
            this.barEditItem21.Width = 70;
            // 
            // repositoryItemCheckedComboBoxEdit2
            // 
            this.repositoryItemCheckedComboBoxEdit2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckedComboBoxEdit2.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemCheckedComboBoxEdit2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemCheckedComboBoxEdit2.Appearance.Options.UseBackColor = true;
            this.repositoryItemCheckedComboBoxEdit2.Appearance.Options.UseFont = true;
            this.repositoryItemCheckedComboBoxEdit2.Appearance.Options.UseForeColor = true;
            this.repositoryItemCheckedComboBoxEdit2.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEdit2.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("550", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("400-450", System.Windows.Forms.CheckState.Checked)});
            this.repositoryItemCheckedComboBoxEdit2.Name = "repositoryItemCheckedComboBoxEdit2";
            // 
            // barButtonItem69
            // 
            this.barButtonItem69.Caption = "Edit λs";
            this.barButtonItem69.Id = 209;
            this.barButtonItem69.ImageIndex = 31;
            this.barButtonItem69.Name = "barButtonItem69";
            // 
            // barEditItem22
            // 
            this.barEditItem22.Caption = " ";
            this.barEditItem22.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItem22.Edit = this.checkExpandtimes;
            this.barEditItem22.EditValue = ((object)(false));
            this.barEditItem22.Id = 212;
            this.barEditItem22.Name = "barEditItem22";
            this.barEditItem22.Width = 5;
            // 
            // checkExpandtimes
            // 
            this.checkExpandtimes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkExpandtimes.Appearance.Options.UseBackColor = true;
            this.checkExpandtimes.AutoHeight = false;
            this.checkExpandtimes.Name = "checkExpandtimes";
            this.checkExpandtimes.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkExpandtimes.CheckedChanged += new System.EventHandler(this.checkExpandtimes_CheckedChanged);
            // 
            // barEditItem23
            // 
            this.barEditItem23.Caption = " ";
            this.barEditItem23.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItem23.Edit = this.checkFixed;
            this.barEditItem23.EditValue = ((object)(false));
            this.barEditItem23.Id = 213;
            this.barEditItem23.Name = "barEditItem23";
            this.barEditItem23.Width = 5;
            // 
            // checkFixed
            // 
            this.checkFixed.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkFixed.Appearance.Options.UseBackColor = true;
            this.checkFixed.AutoHeight = false;
            this.checkFixed.Name = "checkFixed";
            this.checkFixed.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkFixed.NullText = "true";
            this.checkFixed.CheckedChanged += new System.EventHandler(this.checkFixed_CheckedChanged);
            // 
            // barEditItem25
            // 
            this.barEditItem25.Caption = "Expand";
            this.barEditItem25.Edit = this.repositoryItemSpinEdit12;
            this.barEditItem25.EditValue = "2";
            this.barEditItem25.Id = 216;
            this.barEditItem25.Name = "barEditItem25";
            this.barEditItem25.Width = 25;
            this.barEditItem25.EditValueChanged += new System.EventHandler(this.barEditItem25_EditValueChanged);
            // 
            // repositoryItemSpinEdit12
            // 
            this.repositoryItemSpinEdit12.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit12.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemSpinEdit12.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit12.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit12.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit12.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit12.AutoHeight = false;
            this.repositoryItemSpinEdit12.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit12.MaxValue = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
            this.repositoryItemSpinEdit12.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.repositoryItemSpinEdit12.Name = "repositoryItemSpinEdit12";
            // 
            // barStaticItem7
            // 
            this.barStaticItem7.Caption = "times";
            this.barStaticItem7.Id = 217;
            this.barStaticItem7.Name = "barStaticItem7";
            this.barStaticItem7.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem10
            // 
            this.barStaticItem10.Id = 220;
            this.barStaticItem10.Name = "barStaticItem10";
            this.barStaticItem10.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem26
            // 
            this.barEditItem26.Caption = "to";
            this.barEditItem26.Edit = this.repositoryItemTextEdit3;
            this.barEditItem26.EditValue = "100";
            this.barEditItem26.Id = 221;
            this.barEditItem26.Name = "barEditItem26";
            this.barEditItem26.Width = 30;
            this.barEditItem26.EditValueChanged += new System.EventHandler(this.barEditItem26_EditValueChanged);
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemTextEdit3.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemTextEdit3.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemTextEdit3.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit3.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit3.Appearance.Options.UseForeColor = true;
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barEditItem24
            // 
            this.barEditItem24.Caption = "Fixed";
            this.barEditItem24.Edit = this.repositoryItemTextEdit4;
            this.barEditItem24.EditValue = "0";
            this.barEditItem24.Id = 222;
            this.barEditItem24.Name = "barEditItem24";
            this.barEditItem24.Width = 30;
            this.barEditItem24.EditValueChanged += new System.EventHandler(this.barEditItem24_EditValueChanged);
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemTextEdit4.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemTextEdit4.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemTextEdit4.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit4.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit4.Appearance.Options.UseForeColor = true;
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // fixedUnit
            // 
            this.fixedUnit.Edit = this.checkFixedUnit;
            this.fixedUnit.EditValue = "s";
            this.fixedUnit.Id = 224;
            this.fixedUnit.Name = "fixedUnit";
            this.fixedUnit.Width = 30;
            // 
            // checkFixedUnit
            // 
            this.checkFixedUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkFixedUnit.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.checkFixedUnit.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.checkFixedUnit.Appearance.Options.UseBackColor = true;
            this.checkFixedUnit.Appearance.Options.UseFont = true;
            this.checkFixedUnit.Appearance.Options.UseForeColor = true;
            this.checkFixedUnit.AutoHeight = false;
            this.checkFixedUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkFixedUnit.Items.AddRange(new object[] {
            "ms",
            "s",
            "min"});
            this.checkFixedUnit.Name = "checkFixedUnit";
            this.checkFixedUnit.SelectedIndexChanged += new System.EventHandler(this.checkFixedUnit_SelectedIndexChanged);
            // 
            // chromaContinue
            // 
            this.chromaContinue.Caption = "Counts";
            this.chromaContinue.Id = 226;
            this.chromaContinue.LargeImageIndex = 59;
            this.chromaContinue.Name = "chromaContinue";
            // 
            // chromaPause
            // 
            this.chromaPause.Caption = "Body";
            this.chromaPause.Id = 227;
            this.chromaPause.LargeImageIndex = 60;
            this.chromaPause.Name = "chromaPause";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Export";
            this.barSubItem1.Id = 231;
            this.barSubItem1.LargeImageIndex = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.export_txt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportCsv)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // export_txt
            // 
            this.export_txt.Caption = "TXT";
            this.export_txt.Id = 235;
            this.export_txt.ImageIndex = 0;
            this.export_txt.Name = "export_txt";
            this.export_txt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_txt_ItemClick);
            // 
            // barButtonItemExportCsv
            // 
            this.barButtonItemExportCsv.Caption = "CSV";
            this.barButtonItemExportCsv.Id = 349;
            this.barButtonItemExportCsv.ImageIndex = 34;
            this.barButtonItemExportCsv.Name = "barButtonItemExportCsv";
            this.barButtonItemExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExportCsv_ItemClick);
            // 
            // export_origin
            // 
            this.export_origin.Caption = "Origin";
            this.export_origin.Id = 232;
            this.export_origin.Name = "export_origin";
            this.export_origin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_origin_ItemClick);
            // 
            // export_matlab
            // 
            this.export_matlab.Caption = "Matlab";
            this.export_matlab.Id = 233;
            this.export_matlab.Name = "export_matlab";
            this.export_matlab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_matlab_ItemClick);
            // 
            // export_excel
            // 
            this.export_excel.Caption = "Excel";
            this.export_excel.Id = 234;
            this.export_excel.Name = "export_excel";
            this.export_excel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_excel_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 236;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 237;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemTextEdit5;
            this.barEditItem1.Id = 238;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "barCheckItem1";
            this.barCheckItem1.Id = 239;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barEditItem3
            // 
            this.barEditItem3.Caption = "Y";
            this.barEditItem3.Edit = this.repositoryItemTextEdit6;
            this.barEditItem3.Id = 241;
            this.barEditItem3.Name = "barEditItem3";
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            // 
            // copyValue
            // 
            this.copyValue.Caption = "Value         ";
            this.copyValue.Edit = this.repositoryItemCheckEdit4;
            this.copyValue.EditValue = ((object)(true));
            this.copyValue.Id = 243;
            this.copyValue.Name = "copyValue";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // copyWavelength
            // 
            this.copyWavelength.Caption = "Wavelength";
            this.copyWavelength.Edit = this.repositoryItemCheckEdit5;
            this.copyWavelength.EditValue = ((object)(true));
            this.copyWavelength.Id = 244;
            this.copyWavelength.Name = "copyWavelength";
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // barStaticItem9
            // 
            this.barStaticItem9.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem9.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barStaticItem9.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.barStaticItem9.Appearance.Options.UseFont = true;
            this.barStaticItem9.Appearance.Options.UseForeColor = true;
            this.barStaticItem9.Caption = "Tel: 555-0100";
            this.barStaticItem9.Id = 245;
            this.barStaticItem9.Name = "barStaticItem9";
            this.barStaticItem9.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // roman
            // 
            this.roman.Caption = "Raman";
            this.roman.Id = 248;
            this.roman.LargeImageIndex = 54;
            this.roman.Name = "roman";
            this.roman.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.roman.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.roman_ItemClick);
            // 
            // laserWave
            // 
            this.laserWave.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.laserWave.Appearance.Options.UseForeColor = true;
            this.laserWave.Caption = "Laser λ";
            this.laserWave.Edit = this.laserWavelength;
            this.laserWave.EditValue = "785";
            this.laserWave.Id = 249;
            this.laserWave.Name = "laserWave";
            this.laserWave.EditValueChanged += new System.EventHandler(this.laserWave_EditValueChanged);
            // 
            // laserWavelength
            // 
            this.laserWavelength.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.laserWavelength.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.laserWavelength.Appearance.Options.UseFont = true;
            this.laserWavelength.Appearance.Options.UseForeColor = true;
            this.laserWavelength.AutoHeight = false;
            this.laserWavelength.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.laserWavelength.Items.AddRange(new object[] {
            "785",
            "532",
            "1064"});
            this.laserWavelength.Name = "laserWavelength";
            // 
            // antiStocks
            // 
            this.antiStocks.Caption = "Anti-Stocks scattering";
            this.antiStocks.Edit = this.checkAntiStocks;
            this.antiStocks.EditValue = ((object)(false));
            this.antiStocks.Enabled = false;
            this.antiStocks.Id = 256;
            this.antiStocks.Name = "antiStocks";
            this.antiStocks.Width = 13;
            // 
            // checkAntiStocks
            // 
            this.checkAntiStocks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkAntiStocks.Appearance.Options.UseBackColor = true;
            this.checkAntiStocks.AutoHeight = false;
            this.checkAntiStocks.Name = "checkAntiStocks";
            this.checkAntiStocks.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // romanAction
            // 
            this.romanAction.Caption = "Action";
            this.romanAction.Id = 259;
            this.romanAction.LargeImageIndex = 42;
            this.romanAction.Name = "romanAction";
            this.romanAction.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.romanAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.romanAction_ItemClick);
            // 
            // closeRaman
            // 
            this.closeRaman.Caption = "Close Raman";
            this.closeRaman.Id = 260;
            this.closeRaman.LargeImageIndex = 51;
            this.closeRaman.Name = "closeRaman";
            this.closeRaman.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.closeRaman.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeRoman_ItemClick);
            // 
            // addRaman
            // 
            this.addRaman.Caption = "Raman View";
            this.addRaman.Id = 261;
            this.addRaman.LargeImageIndex = 55;
            this.addRaman.Name = "addRaman";
            this.addRaman.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.addRaman.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addRaman_ItemClick);
            // 
            // rstart
            // 
            this.rstart.Caption = "Start";
            this.rstart.Edit = this.repositoryItemSpinEdit14;
            this.rstart.EditValue = 100;
            this.rstart.Id = 262;
            this.rstart.Name = "rstart";
            this.rstart.EditValueChanged += new System.EventHandler(this.rstart_EditValueChanged);
            // 
            // repositoryItemSpinEdit14
            // 
            this.repositoryItemSpinEdit14.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemSpinEdit14.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit14.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit14.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit14.AutoHeight = false;
            this.repositoryItemSpinEdit14.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit14.Name = "repositoryItemSpinEdit14";
            // 
            // rend
            // 
            this.rend.Appearance.BorderColor = System.Drawing.Color.White;
            this.rend.Appearance.Options.UseBorderColor = true;
            this.rend.Caption = "End";
            this.rend.Edit = this.repositoryItemSpinEdit15;
            this.rend.EditValue = 100;
            this.rend.Id = 263;
            this.rend.Name = "rend";
            this.rend.EditValueChanged += new System.EventHandler(this.rend_EditValueChanged);
            // 
            // repositoryItemSpinEdit15
            // 
            this.repositoryItemSpinEdit15.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.repositoryItemSpinEdit15.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit15.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit15.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit15.AutoHeight = false;
            this.repositoryItemSpinEdit15.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit15.Name = "repositoryItemSpinEdit15";
            // 
            // barStaticItem11
            // 
            this.barStaticItem11.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.barStaticItem11.Appearance.Options.UseForeColor = true;
        }
    }
}
