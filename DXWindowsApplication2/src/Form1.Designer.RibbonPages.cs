using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DXWindowsApplication2.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
namespace DXWindowsApplication2
{
	public partial class Form1
	{
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponentPart4()
		{
			this.barStaticItem11.Caption = "cm^-1";
			this.barStaticItem11.Id = 264;
			this.barStaticItem11.Name = "barStaticItem11";
			this.barStaticItem11.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem12.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.barStaticItem12.Appearance.Options.UseForeColor = true;
			this.barStaticItem12.Caption = "cm^-1";
			this.barStaticItem12.Id = 265;
			this.barStaticItem12.Name = "barStaticItem12";
			this.barStaticItem12.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barButtonItem5.Caption = "Stop";
			this.barButtonItem5.Enabled = false;
			this.barButtonItem5.Id = 267;
			this.barButtonItem5.LargeImageIndex = 14;
			this.barButtonItem5.Name = "barButtonItem5";
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
			this.barButtonItem6.Caption = "Light";
			this.barButtonItem6.Id = 269;
			this.barButtonItem6.LargeImageIndex = 61;
			this.barButtonItem6.Name = "barButtonItem6";
			this.barButtonItem6.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.CRI.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.CRI.Appearance.Options.UseFont = true;
			this.CRI.Caption = "Color Rendering Index";
			this.CRI.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.CRI.Edit = this.checkCRI;
			this.CRI.EditValue = true;
			this.CRI.Id = 270;
			this.CRI.Name = "CRI";
			this.CRI.Width = 5;
			this.checkCRI.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkCRI.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.checkCRI.Appearance.Options.UseBackColor = true;
			this.checkCRI.Appearance.Options.UseFont = true;
			this.checkCRI.AutoHeight = false;
			this.checkCRI.Name = "checkCRI";
			this.checkCRI.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.checkCRI.CheckedChanged += new System.EventHandler(this.checkCRI_CheckedChanged);
			this.Lab.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.Lab.Appearance.Options.UseFont = true;
			this.Lab.Caption = "CIE 1976 L*A*B*";
			this.Lab.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.Lab.Edit = this.checkLab;
			this.Lab.EditValue = true;
			this.Lab.Id = 271;
			this.Lab.Name = "Lab";
			this.Lab.Width = 5;
			this.checkLab.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkLab.Appearance.Options.UseBackColor = true;
			this.checkLab.AutoHeight = false;
			this.checkLab.Name = "checkLab";
			this.checkLab.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.checkLab.CheckedChanged += new System.EventHandler(this.checkLab_CheckedChanged);
			this.XYZ.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.XYZ.Appearance.Options.UseFont = true;
			this.XYZ.Caption = "Tristimulus Values";
			this.XYZ.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.XYZ.Edit = this.checkXYZ;
			this.XYZ.EditValue = true;
			this.XYZ.Id = 272;
			this.XYZ.Name = "XYZ";
			this.XYZ.Width = 5;
			this.checkXYZ.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkXYZ.Appearance.Options.UseBackColor = true;
			this.checkXYZ.AutoHeight = false;
			this.checkXYZ.Name = "checkXYZ";
			this.checkXYZ.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.checkXYZ.CheckedChanged += new System.EventHandler(this.checkXYZ_CheckedChanged);
			this.other.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.other.Appearance.Options.UseFont = true;
			this.other.Caption = "Other";
			this.other.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.other.Edit = this.checkOther;
			this.other.EditValue = true;
			this.other.Id = 273;
			this.other.Name = "other";
			this.other.Width = 5;
			this.checkOther.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkOther.Appearance.Options.UseBackColor = true;
			this.checkOther.AutoHeight = false;
			this.checkOther.Name = "checkOther";
			this.checkOther.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.checkOther.CheckedChanged += new System.EventHandler(this.checkOther_CheckedChanged);
			this.barStaticItem13.Caption = " ";
			this.barStaticItem13.Id = 274;
			this.barStaticItem13.Name = "barStaticItem13";
			this.barStaticItem13.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem14.Caption = " ";
			this.barStaticItem14.Id = 275;
			this.barStaticItem14.Name = "barStaticItem14";
			this.barStaticItem14.TextAlignment = System.Drawing.StringAlignment.Near;
			this.diagram.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.diagram.Caption = "Diagram";
			this.diagram.Down = true;
			this.diagram.Id = 276;
			this.diagram.LargeImageIndex = 43;
			this.diagram.Name = "diagram";
			this.diagram.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.diagram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.diagram_ItemClick);
			this.line.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.line.Caption = "Line";
			this.line.Id = 277;
			this.line.LargeImageIndex = 43;
			this.line.Name = "line";
			this.line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.line_ItemClick);
			this.timeUnit.Edit = this.comboSequenceTimeUnit;
			this.timeUnit.EditValue = "s";
			this.timeUnit.Id = 279;
			this.timeUnit.Name = "timeUnit";
			this.timeUnit.Width = 30;
			this.timeUnit.EditValueChanged += new EventHandler(this.timeUnit_EditValueChanged);
			this.comboSequenceTimeUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.comboSequenceTimeUnit.Appearance.Font = new System.Drawing.Font("Arial", 8f);
			this.comboSequenceTimeUnit.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.comboSequenceTimeUnit.Appearance.Options.UseBackColor = true;
			this.comboSequenceTimeUnit.Appearance.Options.UseFont = true;
			this.comboSequenceTimeUnit.Appearance.Options.UseForeColor = true;
			this.comboSequenceTimeUnit.AutoHeight = false;
			this.comboSequenceTimeUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.comboSequenceTimeUnit.Items.AddRange(new object[] {
				"us",
				"ms",
				"s",
				"min"
			});
			this.comboSequenceTimeUnit.Name = "comboSequenceTimeUnit";
			this.comboSequenceTimeUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.barEditItem16.Caption = "barEditItem16";
			this.barEditItem16.Edit = this.repositoryItemTextEdit10;
			this.barEditItem16.Id = 280;
			this.barEditItem16.Name = "barEditItem16";
			this.repositoryItemTextEdit10.AutoHeight = false;
			this.repositoryItemTextEdit10.Name = "repositoryItemTextEdit10";
			this.timeNumber.Caption = " Number";
			this.timeNumber.Edit = this.repositoryItemSpinEdit16;
			this.timeNumber.EditValue = "100";
			this.timeNumber.Id = 281;
			this.timeNumber.Name = "timeNumber";
			this.timeNumber.EditValueChanged += new EventHandler(this.timeNumber_EditValueChanged);
			this.repositoryItemSpinEdit16.Appearance.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.repositoryItemSpinEdit16.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.repositoryItemSpinEdit16.Appearance.Options.UseFont = true;
			this.repositoryItemSpinEdit16.Appearance.Options.UseForeColor = true;
			this.repositoryItemSpinEdit16.AutoHeight = false;
			this.repositoryItemSpinEdit16.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.repositoryItemSpinEdit16.MaxValue = new decimal(new int[] {
				-1530494977,
				232830,
				0,
				0
			});
			this.repositoryItemSpinEdit16.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0
			});
			this.repositoryItemSpinEdit16.Name = "repositoryItemSpinEdit16";
			this.barButtonItem3.Caption = "Irradiance";
			this.barButtonItem3.Id = 282;
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			this.usIntTime.Caption = "us";
			this.usIntTime.Id = 283;
			this.usIntTime.Name = "usIntTime";
			this.usIntTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.usIntTime_ItemClick);
			this.msIntTime.Caption = "ms";
			this.msIntTime.Id = 284;
			this.msIntTime.Name = "msIntTime";
			this.msIntTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.msIntTime_ItemClick);
			this.sIntTime.Caption = "s";
			this.sIntTime.Id = 285;
			this.sIntTime.Name = "sIntTime";
			this.sIntTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sIntTime_ItemClick);
			this.barStaticItem15.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.barStaticItem15.Appearance.Options.UseForeColor = true;
			this.barStaticItem15.Caption = "nm";
			this.barStaticItem15.Id = 287;
			this.barStaticItem15.Name = "barStaticItem15";
			this.barStaticItem15.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem16.Id = 289;
			this.barStaticItem16.Name = "barStaticItem16";
			this.barStaticItem16.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barCheckItem2.Caption = "barCheckItem2";
			this.barCheckItem2.Id = 293;
			this.barCheckItem2.Name = "barCheckItem2";
			this.barCheckItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonItem4.Caption = "ExPort Diagram";
			this.barButtonItem4.Id = 294;
			this.barButtonItem4.LargeImageIndex = 22;
			this.barButtonItem4.Name = "barButtonItem4";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
			this.barSubItem3.Caption = "Export Data";
			this.barSubItem3.Id = 301;
			this.barSubItem3.LargeImageIndex = 5;
			this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8)
			});
			this.barSubItem3.Name = "barSubItem3";
			this.barButtonItem7.Caption = "TXT";
			this.barButtonItem7.Id = 302;
			this.barButtonItem7.Name = "barButtonItem7";
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
			this.barButtonItem8.Caption = "Excel";
			this.barButtonItem8.Id = 303;
			this.barButtonItem8.Name = "barButtonItem8";
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
			this.barButtonItem9.Caption = "barButtonItem9";
			this.barButtonItem9.Id = 304;
			this.barButtonItem9.Name = "barButtonItem9";
			this.barButtonItem10.Caption = "Update";
			this.barButtonItem10.Id = 305;
			this.barButtonItem10.LargeGlyph = Resources.Button_info_icon_32;
			this.barButtonItem10.Name = "barButtonItem10";
			this.barButtonItem10.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
			this.barEditItem5.Caption = "File";
			this.barEditItem5.Edit = this.repositoryItemTextEdit12;
			this.barEditItem5.Id = 306;
			this.barEditItem5.Name = "barEditItem5";
			this.barEditItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItem5_ItemClick);
			this.repositoryItemTextEdit12.AutoHeight = false;
			this.repositoryItemTextEdit12.Name = "repositoryItemTextEdit12";
			this.barEditItem6.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.barEditItem6.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.barEditItem6.Appearance.Options.UseFont = true;
			this.barEditItem6.Appearance.Options.UseForeColor = true;
			this.barEditItem6.Edit = this.repositoryItemTextEdit14;
			this.barEditItem6.Id = 307;
			this.barEditItem6.ImageIndex = 1;
			this.barEditItem6.Name = "barEditItem6";
			this.barEditItem6.Tag = "<Null>";
			this.barEditItem6.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(this.barEditItem6_ShowingEditor);
			this.barEditItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItem6_ItemClick);
			this.repositoryItemTextEdit14.AutoHeight = false;
			this.repositoryItemTextEdit14.Name = "repositoryItemTextEdit14";
			this.barEditItem7.Caption = "AutoSave";
			this.barEditItem7.Edit = this.repositoryItemCheckEdit12;
			this.barEditItem7.EditValue = false;
			this.barEditItem7.Id = 310;
			this.barEditItem7.Name = "barEditItem7";
			this.barEditItem7.Width = 5;
			this.barEditItem7.EditValueChanged += new EventHandler(this.barEditItem7_EditValueChanged);
			this.repositoryItemCheckEdit12.AutoHeight = false;
			this.repositoryItemCheckEdit12.Name = "repositoryItemCheckEdit12";
			this.repositoryItemCheckEdit12.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
			this.barButtonItem11.Caption = "Transpose";
			this.barButtonItem11.Id = 316;
			this.barButtonItem11.LargeImageIndex = 70;
			this.barButtonItem11.Name = "barButtonItem11";
			this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
			this.barEditItem12.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.barEditItem12.Appearance.Options.UseFont = true;
			this.barEditItem12.Caption = " CIE Standard   ";
			this.barEditItem12.Edit = this.repositoryItemComboBox2;
			this.barEditItem12.EditValue = "1931";
			this.barEditItem12.Id = 318;
			this.barEditItem12.Name = "barEditItem12";
			ToolTipItem toolTipItem1 = new ToolTipItem();
			toolTipItem1.Text = "CIE Standard Colorimetric Observer";
			SuperToolTip superToolTip1 = new SuperToolTip();
			superToolTip1.Items.Add(toolTipItem1);
			this.barEditItem12.SuperTip = superToolTip1;
			this.barEditItem12.EditValueChanged += new EventHandler(this.barEditItem12_EditValueChanged);
			this.repositoryItemComboBox2.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox2.Appearance.Options.UseFont = true;
			this.repositoryItemComboBox2.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox2.AppearanceDisabled.Options.UseFont = true;
			this.repositoryItemComboBox2.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox2.AppearanceDropDown.Options.UseFont = true;
			this.repositoryItemComboBox2.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox2.AppearanceFocused.Options.UseFont = true;
			this.repositoryItemComboBox2.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox2.AppearanceReadOnly.Options.UseFont = true;
			this.repositoryItemComboBox2.AutoHeight = false;
			this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.repositoryItemComboBox2.Items.AddRange(new object[] {
				"1931",
				"1964"
			});
			this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
			this.barEditItem13.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.barEditItem13.Appearance.Options.UseFont = true;
			this.barEditItem13.Caption = " CIE Illuminants ";
			this.barEditItem13.Edit = this.repositoryItemComboBox7;
			this.barEditItem13.EditValue = "A";
			this.barEditItem13.Id = 319;
			this.barEditItem13.Name = "barEditItem13";
			ToolTipItem toolTipItem2 = new ToolTipItem();
			toolTipItem2.Text = "CIE Standard Illuminants";
			SuperToolTip superToolTip2 = new SuperToolTip();
			superToolTip2.Items.Add(toolTipItem2);
			this.barEditItem13.SuperTip = superToolTip2;
			this.barEditItem13.EditValueChanged += new EventHandler(this.barEditItem13_EditValueChanged);
			this.repositoryItemComboBox7.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox7.Appearance.Options.UseFont = true;
			this.repositoryItemComboBox7.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox7.AppearanceDisabled.Options.UseFont = true;
			this.repositoryItemComboBox7.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox7.AppearanceDropDown.Options.UseFont = true;
			this.repositoryItemComboBox7.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox7.AppearanceFocused.Options.UseFont = true;
			this.repositoryItemComboBox7.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8f);
			this.repositoryItemComboBox7.AppearanceReadOnly.Options.UseFont = true;
			this.repositoryItemComboBox7.AutoHeight = false;
			this.repositoryItemComboBox7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.repositoryItemComboBox7.Items.AddRange(new object[] {
				"A",
				"D65"
			});
			this.repositoryItemComboBox7.Name = "repositoryItemComboBox7";
			this.barButtonItem12.Caption = "barButtonItem12";
			this.barButtonItem12.Id = 330;
			this.barButtonItem12.Name = "barButtonItem12";
			this.barButtonItem13.Caption = "barButtonItem13";
			this.barButtonItem13.Id = 331;
			this.barButtonItem13.Name = "barButtonItem13";
			this.barCheckItem3.Caption = "barCheckItem3";
			this.barCheckItem3.Id = 333;
			this.barCheckItem3.Name = "barCheckItem3";
			this.barCheckItem4.Caption = "非自发光";
			this.barCheckItem4.Id = 334;
			this.barCheckItem4.Name = "barCheckItem4";
			this.barCheckItem5.Caption = "自发光";
			this.barCheckItem5.Checked = true;
			this.barCheckItem5.Id = 336;
			this.barCheckItem5.Name = "barCheckItem5";
			this.barCheckItem6.Caption = "非自发光";
			this.barCheckItem6.Id = 337;
			this.barCheckItem6.Name = "barCheckItem6";
			this.barButtonItem14.Caption = "Shine";
			this.barButtonItem14.Id = 348;
			this.barButtonItem14.LargeImageIndex = 21;
			this.barButtonItem14.Name = "barButtonItem14";
			this.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
			this.startRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.fileRibbonPageGroup,
				this.formatRibbonPageGroup,
				this.skinsRibbonPageGroup,
				this.exitRibbonPageGroup,
				this.ribbonPageGroup6
			});
			this.startRibbonPage.Name = "startRibbonPage";
			this.startRibbonPage.Text = "Start";
			this.fileRibbonPageGroup.ItemLinks.Add(this.save);
			this.fileRibbonPageGroup.ItemLinks.Add(this.barSubItem1);
			this.fileRibbonPageGroup.ItemLinks.Add(this.open);
			this.fileRibbonPageGroup.ItemLinks.Add(this.clear);
			this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
			this.fileRibbonPageGroup.ShowCaptionButton = false;
			this.fileRibbonPageGroup.Text = "File";
			this.formatRibbonPageGroup.ItemLinks.Add(this.pause);
			this.formatRibbonPageGroup.ItemLinks.Add(this.single);
			this.formatRibbonPageGroup.ItemLinks.Add(this.continueDete);
			this.formatRibbonPageGroup.ItemLinks.Add(this.barSubItem2, true);
			this.formatRibbonPageGroup.ItemLinks.Add(this.smart, true);
			this.formatRibbonPageGroup.ItemLinks.Add(this.smartThreshold);
			this.formatRibbonPageGroup.ItemLinks.Add(this.smartThreshDisplay);
			this.formatRibbonPageGroup.ItemLinks.Add(this.barEditItem6, true);
			this.formatRibbonPageGroup.ItemLinks.Add(this.barEditItem7);
			this.formatRibbonPageGroup.ItemLinks.Add(this.barButtonItem11);
			this.formatRibbonPageGroup.Name = "formatRibbonPageGroup";
			this.formatRibbonPageGroup.ShowCaptionButton = false;
			this.formatRibbonPageGroup.Text = "Control";
			this.skinsRibbonPageGroup.ItemLinks.Add(this.modeGallery);
			this.skinsRibbonPageGroup.ItemLinks.Add(this.light);
			this.skinsRibbonPageGroup.ItemLinks.Add(this.bk);
			this.skinsRibbonPageGroup.Name = "skinsRibbonPageGroup";
			this.skinsRibbonPageGroup.ShowCaptionButton = false;
			this.skinsRibbonPageGroup.Text = "Modes";
			this.exitRibbonPageGroup.ItemLinks.Add(this.barStaticItem5);
			this.exitRibbonPageGroup.ItemLinks.Add(this.barStaticItem6);
			this.exitRibbonPageGroup.ItemLinks.Add(this.xfrom);
			this.exitRibbonPageGroup.ItemLinks.Add(this.yfrom);
			this.exitRibbonPageGroup.ItemLinks.Add(this.barStaticItem4);
			this.exitRibbonPageGroup.ItemLinks.Add(this.barStaticItem3);
			this.exitRibbonPageGroup.ItemLinks.Add(this.xto);
			this.exitRibbonPageGroup.ItemLinks.Add(this.yto);
			this.exitRibbonPageGroup.ItemLinks.Add(this.xgo);
			this.exitRibbonPageGroup.ItemLinks.Add(this.ygo);
			this.exitRibbonPageGroup.ItemLinks.Add(this.addSpectrum, true);
			this.exitRibbonPageGroup.ItemLinks.Add(this.addTime);
			this.exitRibbonPageGroup.Name = "exitRibbonPageGroup";
			this.exitRibbonPageGroup.ShowCaptionButton = false;
			this.exitRibbonPageGroup.Text = "View && Axis";
			this.ribbonPageGroup6.ItemLinks.Add(this.plot);
			this.ribbonPageGroup6.Name = "ribbonPageGroup6";
			this.ribbonPageGroup6.ShowCaptionButton = false;
			this.ribbonPageGroup6.Text = "Sketch";
			this.advanceRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroup3,
				this.ribbonPageGroup7,
				this.ribbonPageGroup2,
				this.ribbonPageGroup8,
				this.ribbonPageGroup5
			});
			this.advanceRibbonPage.Name = "advanceRibbonPage";
			this.advanceRibbonPage.Text = "Advanced";
			this.ribbonPageGroup3.ItemLinks.Add(this.refresh);
			this.ribbonPageGroup3.ItemLinks.Add(this.nonLinearityCorrection, true);
			this.ribbonPageGroup3.ItemLinks.Add(this.action);
			this.ribbonPageGroup3.Name = "ribbonPageGroup3";
			this.ribbonPageGroup3.ShowCaptionButton = false;
			this.ribbonPageGroup3.Text = "Spectrometers";
			this.ribbonPageGroup7.ItemLinks.Add(this.note);
			this.ribbonPageGroup7.ItemLinks.Add(this.noteGroup);
			this.ribbonPageGroup7.Name = "ribbonPageGroup7";
			this.ribbonPageGroup7.ShowCaptionButton = false;
			this.ribbonPageGroup7.Text = "Memo";
			this.ribbonPageGroup2.ItemLinks.Add(this.findPeaks);
			this.ribbonPageGroup2.ItemLinks.Add(this.baseline, true);
			this.ribbonPageGroup2.ItemLinks.Add(this.learn);
			this.ribbonPageGroup2.ItemLinks.Add(this.peaksType);
			this.ribbonPageGroup2.ItemLinks.Add(this.peaksBoxer);
			this.ribbonPageGroup2.ItemLinks.Add(this.width, true);
			this.ribbonPageGroup2.ItemLinks.Add(this.height);
			this.ribbonPageGroup2.ItemLinks.Add(this.cutOff, true);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.Text = "Peaks";
			this.ribbonPageGroup8.ItemLinks.Add(this.Drag);
			this.ribbonPageGroup8.ItemLinks.Add(this.zoom, true);
			this.ribbonPageGroup8.ItemLinks.Add(this.zoomx);
			this.ribbonPageGroup8.ItemLinks.Add(this.zoomy);
			this.ribbonPageGroup8.ItemLinks.Add(this.bestRange, true);
			this.ribbonPageGroup8.ItemLinks.Add(this.bestY);
			this.ribbonPageGroup8.ItemLinks.Add(this.resetY);
			this.ribbonPageGroup8.ItemLinks.Add(this.free, true);
			this.ribbonPageGroup8.ItemLinks.Add(this.onLine);
			this.ribbonPageGroup8.ItemLinks.Add(this.barEditItem15);
			this.ribbonPageGroup8.Name = "ribbonPageGroup8";
			this.ribbonPageGroup8.ShowCaptionButton = false;
			this.ribbonPageGroup8.Text = "Axis && Data";
			this.ribbonPageGroup5.ItemLinks.Add(this.time);
			this.ribbonPageGroup5.ItemLinks.Add(this.addcieView);
			this.ribbonPageGroup5.ItemLinks.Add(this.roman);
			this.ribbonPageGroup5.Name = "ribbonPageGroup5";
			this.ribbonPageGroup5.ShowCaptionButton = false;
			this.ribbonPageGroup5.Text = "Expand";
			this.helpRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.helpRibbonPageGroup,
				this.ribbonPageGroup1
			});
			this.helpRibbonPage.Name = "helpRibbonPage";
			this.helpRibbonPage.Text = "Help";
			this.helpRibbonPageGroup.ItemLinks.Add(this.help_reflection);
			this.helpRibbonPageGroup.ItemLinks.Add(this.help_sequence);
			this.helpRibbonPageGroup.ItemLinks.Add(this.help_irradiance);
			this.helpRibbonPageGroup.ItemLinks.Add(this.help_peaks);
			this.helpRibbonPageGroup.ItemLinks.Add(this.help, true);
			this.helpRibbonPageGroup.Name = "helpRibbonPageGroup";
			this.helpRibbonPageGroup.ShowCaptionButton = false;
			this.helpRibbonPageGroup.Text = "How To Do";
			this.helpRibbonPageGroup.Visible = false;
			this.ribbonPageGroup1.ItemLinks.Add(this.morpho);
			this.ribbonPageGroup1.ItemLinks.Add(this.solbeRa);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem10);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.ShowCaptionButton = false;
			this.ribbonPageGroup1.Text = "About";
			this.chromaRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroup18
			});
			this.chromaRibbonPage.Name = "chromaRibbonPage";
			this.chromaRibbonPage.Text = "Chroma";
			this.chromaRibbonPage.Visible = false;
			this.ribbonPageGroup18.ItemLinks.Add(this.CRI);
			this.ribbonPageGroup18.ItemLinks.Add(this.Lab);
			this.ribbonPageGroup18.ItemLinks.Add(this.barStaticItem13);
			this.ribbonPageGroup18.ItemLinks.Add(this.barStaticItem14);
			this.ribbonPageGroup18.ItemLinks.Add(this.XYZ);
			this.ribbonPageGroup18.ItemLinks.Add(this.other);
			this.ribbonPageGroup18.ItemLinks.Add(barButtonItem14, true);
			this.ribbonPageGroup18.ItemLinks.Add(barEditItem12, true);
			this.ribbonPageGroup18.ItemLinks.Add(barEditItem13);
			this.ribbonPageGroup18.ItemLinks.Add(diagram, true);
			this.ribbonPageGroup18.ItemLinks.Add(line);
			this.ribbonPageGroup18.ItemLinks.Add(barButtonItem4);
			this.ribbonPageGroup18.ItemLinks.Add(barSubItem3);
			this.ribbonPageGroup18.Name = "ribbonPageGroup18";
			this.ribbonPageGroup18.Text = "Parameters";
			this.timeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroup14,
				this.ribbonPageGroup11,
				this.ribbonPageGroup12
			});
			this.timeRibbonPage.Name = "timeRibbonPage";
			this.timeRibbonPage.Text = "Time Sequence";
			this.timeRibbonPage.Visible = false;
			this.ribbonPageGroup14.ItemLinks.Add(this.barEditItem22, true);
			this.ribbonPageGroup14.ItemLinks.Add(this.barEditItem23);
			this.ribbonPageGroup14.ItemLinks.Add(this.barEditItem25);
			this.ribbonPageGroup14.ItemLinks.Add(this.barEditItem24);
			this.ribbonPageGroup14.ItemLinks.Add(this.barStaticItem7);
			this.ribbonPageGroup14.ItemLinks.Add(this.barEditItem26);
			this.ribbonPageGroup14.ItemLinks.Add(this.barStaticItem10);
			this.ribbonPageGroup14.ItemLinks.Add(this.fixedUnit);
			this.ribbonPageGroup14.Name = "ribbonPageGroup14";
			this.ribbonPageGroup14.ShowCaptionButton = false;
			this.ribbonPageGroup14.Text = "Axis";
			this.ribbonPageGroup11.ItemLinks.Add(this.timeContinue);
			this.ribbonPageGroup11.ItemLinks.Add(this.timePause);
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem5);
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonGroup11, true);
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonGroup12);
			this.ribbonPageGroup11.ItemLinks.Add(this.sequenceTime, true);
			this.ribbonPageGroup11.ItemLinks.Add(this.interval);
			this.ribbonPageGroup11.ItemLinks.Add(this.timeUnit);
			this.ribbonPageGroup11.ItemLinks.Add(this.intervalUnit);
			this.ribbonPageGroup11.ItemLinks.Add(this.timeNumber);
			this.ribbonPageGroup11.ItemLinks.Add(this.barStaticItem8);
			this.ribbonPageGroup11.Name = "ribbonPageGroup11";
			this.ribbonPageGroup11.ShowCaptionButton = false;
			this.ribbonPageGroup11.Text = "Detect";
			this.ribbonPageGroup12.ItemLinks.Add(this.timeClose);
			this.ribbonPageGroup12.Name = "ribbonPageGroup12";
			this.ribbonPageGroup12.ShowCaptionButton = false;
			this.ribbonPageGroup12.Text = "Close";
			this.ramanRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroup15,
				this.ribbonPageGroup16
			});
			this.ramanRibbonPage.Name = "ramanRibbonPage";
			this.ramanRibbonPage.Text = "Raman";
			this.ramanRibbonPage.Visible = false;
			this.ribbonPageGroup15.ItemLinks.Add(this.addRaman);
			this.ribbonPageGroup15.ItemLinks.Add(this.rstart, true);
			this.ribbonPageGroup15.ItemLinks.Add(this.rend);
			this.ribbonPageGroup15.ItemLinks.Add(this.barStaticItem11);
			this.ribbonPageGroup15.ItemLinks.Add(this.barStaticItem12);
			this.ribbonPageGroup15.ItemLinks.Add(this.laserWave);
			this.ribbonPageGroup15.ItemLinks.Add(this.antiStocks);
			this.ribbonPageGroup15.ItemLinks.Add(this.barStaticItem15);
			this.ribbonPageGroup15.ItemLinks.Add(this.barStaticItem16);
			this.ribbonPageGroup15.ItemLinks.Add(this.romanAction, true);
			this.ribbonPageGroup15.Name = "ribbonPageGroup15";
			this.ribbonPageGroup15.ShowCaptionButton = false;
			this.ribbonPageGroup15.Text = "View & Axis";
			this.ribbonPageGroup16.ItemLinks.Add(this.closeRaman);
			this.ribbonPageGroup16.ItemLinks.Add(this.barCheckItem2);
			this.ribbonPageGroup16.Name = "ribbonPageGroup16";
			this.ribbonPageGroup16.Text = "Close";
			this.IrradianceRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroup10
			});
			this.IrradianceRibbonPage.Name = "IrradianceRibbonPage";
			this.IrradianceRibbonPage.Text = "Irradiance";
			this.IrradianceRibbonPage.Visible = false;
			this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem3);
			this.ribbonPageGroup10.Name = "ribbonPageGroup10";
			this.ribbonPageGroup10.Text = "Irradiance";
			this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
			this.repositoryItemImageEdit1.AutoHeight = false;
			this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
			this.repositoryItemProgressBar1.AllowFocused = false;
			this.repositoryItemProgressBar1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.repositoryItemProgressBar1.Appearance.BorderColor = System.Drawing.Color.Transparent;
			this.repositoryItemProgressBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.repositoryItemProgressBar1.EndColor = System.Drawing.Color.Transparent;
			this.repositoryItemProgressBar1.LookAndFeel.SkinName = "DevExpress Dark Style";
			this.repositoryItemProgressBar1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.repositoryItemProgressBar1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			this.repositoryItemProgressBar1.PercentView = false;
			this.repositoryItemProgressBar1.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			this.repositoryItemProgressBar1.StartColor = System.Drawing.Color.Transparent;
			this.repositoryItemProgressBar1.Step = 5;
			this.checkInformation.AllowFocused = false;
			this.checkInformation.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkInformation.Appearance.BackColor2 = System.Drawing.Color.Transparent;
			this.checkInformation.Appearance.Options.UseBackColor = true;
			this.checkInformation.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
			this.checkInformation.AppearanceDisabled.BackColor2 = System.Drawing.Color.Transparent;
			this.checkInformation.AppearanceDisabled.Options.UseBackColor = true;
			this.checkInformation.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
			this.checkInformation.AppearanceFocused.BackColor2 = System.Drawing.Color.Transparent;
			this.checkInformation.AppearanceFocused.Options.UseBackColor = true;
			this.checkInformation.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
			this.checkInformation.AppearanceReadOnly.Options.UseBackColor = true;
			this.checkInformation.AutoHeight = false;
			this.checkInformation.Name = "checkInformation";
			this.checkInformation.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.checkPlotEach.AllowFocused = false;
			this.checkPlotEach.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkPlotEach.Appearance.Options.UseBackColor = true;
			this.checkPlotEach.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
			this.checkPlotEach.AppearanceDisabled.Options.UseBackColor = true;
			this.checkPlotEach.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
			this.checkPlotEach.AppearanceFocused.Options.UseBackColor = true;
			this.checkPlotEach.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
			this.checkPlotEach.AppearanceReadOnly.Options.UseBackColor = true;
			this.checkPlotEach.AutoHeight = false;
			this.checkPlotEach.FullFocusRect = true;
			this.checkPlotEach.Name = "checkPlotEach";
			this.checkPlotEach.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit3.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.repositoryItemCheckEdit3.Appearance.Options.UseBackColor = true;
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
		}
	}
}
