#pragma warning disable 1591

namespace DXWindowsApplication2 {
    public partial class Form1 {

        #region Windows Form Designer generated code

        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem6 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem7 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.save,
            this.open,
            this.clear,
            this.single,
            this.continueDete,
            this.pause,
            this.smart,
            this.modeGallery,
            this.smartThreshold,
            this.xfrom,
            this.yfrom,
            this.xto,
            this.yto,
            this.barStaticItem3,
            this.barStaticItem4,
            this.barStaticItem5,
            this.barStaticItem6,
            this.xgo,
            this.ygo,
            this.addSpectrum,
            this.addTime,
            this.barStaticItem1,
            this.light,
            this.chartOrange,
            this.chartBlue,
            this.chartTransparent,
            this.chartAddData,
            this.plot,
            this.smartThreshDisplay,
            this.barButtonGroup1,
            this.barButtonGroup2,
            this.barButtonGroup3,
            this.barButtonGroup4,
            this.barButtonGroup5,
            this.barButtonGroup6,
            this.barButtonGroup7,
            this.barSubItem2,
            this.multiple,
            this.multiTimes,
            this.bk,
            this.allBK,
            this.lightBK,
            this.sampleBK,
            this.learn,
            this.barButtonGroup8,
            this.barButtonItem28,
            this.barButtonItem29,
            this.baseline,
            this.peaksBoxer,
            this.peaksType,
            this.findPeaks,
            this.note,
            this.note_yellow,
            this.note_red,
            this.noteGroup,
            this.barButtonItem35,
            this.barButtonItem36,
            this.note_green,
            this.help_reflection,
            this.help_sequence,
            this.help_irradiance,
            this.help_peaks,
            this.morpho,
            this.solbeRa,
            this.help,
            this.nonLinearityCorrection,
            this.refresh,
            this.action,
            this.addcieView,
            this.zoom,
            this.zoomx,
            this.zoomy,
            this.free,
            this.onLine,
            this.bestRange,
            this.resetY,
            this.bestY,
            this.Drag,
            this.width,
            this.height,
            this.cutOff,
            this.barEditItem15,
            this.chromaClose,
            this.time,
            this.barButtonItem62,
            this.timeClose,
            this.barButtonGroup10,
            this.interval,
            this.intervalTimer,
            this.timeTimer,
            this.numberTimer,
            this.sequenceTime,
            this.intervalUnit,
            this.barButtonGroup11,
            this.barButtonGroup12,
            this.barStaticItem2,
            this.timeContinue,
            this.timePause,
            this.barStaticItem8,
            this.barEditItem21,
            this.barButtonItem69,
            this.barEditItem22,
            this.barEditItem23,
            this.barEditItem25,
            this.barStaticItem7,
            this.barStaticItem10,
            this.barEditItem26,
            this.barEditItem24,
            this.fixedUnit,
            this.chromaContinue,
            this.chromaPause,
            this.barSubItem1,
            this.export_origin,
            this.export_matlab,
            this.export_excel,
            this.export_txt,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barEditItem1,
            this.barCheckItem1,
            this.barEditItem2,
            this.barEditItem3,
            this.barEditItem4,
            this.copyValue,
            this.copyWavelength,
            this.barStaticItem9,
            this.roman,
            this.laserWave,
            this.antiStocks,
            this.romanAction,
            this.closeRaman,
            this.addRaman,
            this.rstart,
            this.rend,
            this.barStaticItem11,
            this.barStaticItem12,
            this.barButtonItem5,
            this.barButtonItem6,
            this.CRI,
            this.Lab,
            this.XYZ,
            this.other,
            this.barStaticItem13,
            this.barStaticItem14,
            this.diagram,
            this.line,
            this.timeUnit,
            this.barEditItem16,
            this.timeNumber,
            this.barButtonItem3,
            this.usIntTime,
            this.msIntTime,
            this.sIntTime,
            this.barStaticItem15,
            this.barStaticItem16,
            this.barCheckItem2,
            this.barButtonItem4,
            this.barSubItem3,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barEditItem5,
            this.barEditItem6,
            this.barEditItem7,
            this.barButtonItem11,
            this.barEditItem12,
            this.barEditItem13,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barCheckItem3,
            this.barCheckItem4,
            this.barCheckItem5,
            this.barCheckItem6,
            this.barButtonItem14,
            this.barButtonItemExportCsv});
            this.ribbonControl.LargeImages = this.ribbonImageCollectionLarge;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 350;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.startRibbonPage,
            this.advanceRibbonPage,
            this.helpRibbonPage,
            this.chromaRibbonPage,
            this.timeRibbonPage,
            this.ramanRibbonPage,
            this.IrradianceRibbonPage});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemSpinEdit3,
            this.repositoryItemSpinEdit4,
            this.repositoryItemPictureEdit1,
            this.repositoryItemImageEdit1,
            this.repositoryItemProgressBar1,
            this.checkInformation,
            this.checkPlotEach,
            this.repositoryItemCheckEdit3,
            this.checkSmartThreshDisplay,
            this.repositoryItemSpinEdit5,
            this.repositoryItemProgressBar2,
            this.repositoryItemTextEdit1,
            this.repositoryItemSpinEdit6,
            this.repositoryItemProgressBar3,
            this.repositoryItemComboBox1,
            this.repositoryItemSpinEdit7,
            this.comboPeaksType,
            this.checkNonLinearityCorrection,
            this.repositoryItemCheckEdit6,
            this.comboOnline,
            this.repositoryItemComboBox4,
            this.repositoryItemTextEdit2,
            this.repositoryItemComboBox5,
            this.repositoryItemSpinEdit8,
            this.repositoryItemComboBox6,
            this.repositoryItemCheckedComboBoxEdit1,
            this.repositoryItemRadioGroup1,
            this.repositoryItemSpinEdit9,
            this.repositoryItemSpinEdit10,
            this.comboSequenceIntervalUnit,
            this.repositoryItemCheckedComboBoxEdit2,
            this.checkExpandtimes,
            this.checkFixed,
            this.repositoryItemSpinEdit11,
            this.repositoryItemSpinEdit12,
            this.repositoryItemSpinEdit13,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.checkFixedUnit,
            this.repositoryItemTextEdit5,
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit6,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5,
            this.repositoryItemTextEdit7,
            this.laserWavelength,
            this.repositoryItemCheckEdit7,
            this.repositoryItemTextEdit8,
            this.repositoryItemTextEdit9,
            this.repositoryItemComboBox3,
            this.repositoryItemCheckEdit9,
            this.repositoryItemCheckEdit10,
            this.checkAntiStocks,
            this.checkRomanWavelength,
            this.checkRomanShift,
            this.repositoryItemSpinEdit14,
            this.repositoryItemSpinEdit15,
            this.checkCRI,
            this.checkLab,
            this.checkXYZ,
            this.checkOther,
            this.comboSequenceTimeUnit,
            this.repositoryItemTextEdit10,
            this.repositoryItemTextEdit11,
            this.repositoryItemSpinEdit16,
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2,
            this.repositoryItemTextEdit12,
            this.repositoryItemTextEdit13,
            this.repositoryItemCheckEdit8,
            this.repositoryItemCheckEdit11,
            this.repositoryItemCheckEdit12,
            this.repositoryItemTextEdit14,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox7,
            this.repositoryItemCheckEdit13,
            this.repositoryItemRangeTrackBar1,
            this.repositoryItemTrackBar1,
            this.repositoryItemRadioGroup2,
            this.repositoryItemTrackBar2,
            this.repositoryItemTrackBar3,
            this.repositoryItemHyperLinkEdit1});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl.ShowCategoryInCaption = false;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1082, 133);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // appMenu
            // 
            this.appMenu.ItemLinks.Add(this.barEditItem2);
            this.appMenu.ItemLinks.Add(this.barEditItem4);
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "X,Y";
            this.barEditItem2.Edit = this.repositoryItemCheckEdit1;
            this.barEditItem2.Id = 240;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // barEditItem4
            // 
            this.barEditItem4.Caption = "   Y";
            this.barEditItem4.Edit = this.repositoryItemCheckEdit2;
            this.barEditItem4.Id = 242;
            this.barEditItem4.Name = "barEditItem4";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // ribbonImageCollection
            // 
            this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
            this.ribbonImageCollection.Images.SetKeyName(0, "Ribbon_New_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(1, "Ribbon_Open_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(2, "Ribbon_Close_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(3, "Ribbon_Find_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(4, "Ribbon_Save_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(5, "Ribbon_SaveAs_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(6, "Ribbon_Exit_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(7, "Ribbon_Content_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(8, "Ribbon_Info_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(9, "Ribbon_Bold_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(10, "Ribbon_Italic_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(11, "Ribbon_Underline_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(12, "Ribbon_AlignLeft_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(13, "Ribbon_AlignCenter_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(14, "Ribbon_AlignRight_16x16.png");
            this.ribbonImageCollection.Images.SetKeyName(15, "Actions-dialog-ok-apply-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(16, "Basic-Code-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(17, "Basic-Design-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(18, "LH2-Next-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(19, "Time-Timer-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(20, "bulb-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(21, "Actions-flag-yellow-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(22, "Actions-flag-red-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(23, "Actions-flag-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(24, "Basic-Search-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(25, "Imagetools-Collapse-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(26, "Imagetools-Expand-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(27, "Basic-Reload-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(28, "Hands-Three-fingers-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(29, "Time-Stopwatch-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(30, "Nil-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(31, "Pencil-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(32, "Marker-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(33, "Marker-icon-16.png");
            this.ribbonImageCollection.Images.SetKeyName(34, "csv.png");
            // 
            // save
            // 
            this.save.Caption = "&Save";
            this.save.Id = 62;
            this.save.LargeImageIndex = 4;
            this.save.Name = "save";
            this.save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.save_ItemClick);
            // 
            // open
            // 
            this.open.Caption = "Open";
            this.open.Id = 66;
            this.open.LargeImageIndex = 2;
            this.open.Name = "open";
            this.open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.open_ItemClick);
            // 
            // clear
            // 
            this.clear.Caption = "Clear";
            this.clear.Id = 67;
            this.clear.LargeImageIndex = 0;
            this.clear.Name = "clear";
            this.clear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clear_ItemClick);
            // 
            // single
            // 
            this.single.Caption = "Single";
            this.single.Id = 68;
            this.single.LargeImageIndex = 12;
            this.single.Name = "single";
            this.single.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.single_ItemClick);
            // 
            // continueDete
            // 
            this.continueDete.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.continueDete.Caption = "Continue";
            this.continueDete.Id = 69;
            this.continueDete.LargeImageIndex = 10;
            this.continueDete.Name = "continueDete";
            toolTipTitleItem1.Text = "Continuous Detection";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Continuous Detection";
            toolTipTitleItem2.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.continueDete.SuperTip = superToolTip1;
            this.continueDete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.continueDete_ItemClick);
            // 
            // pause
            // 
            this.pause.Caption = "Pause";
            this.pause.Id = 70;
            this.pause.LargeImageIndex = 11;
            this.pause.Name = "pause";
            this.pause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pause_ItemClick);
            // 
            // smart
            // 
            this.smart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.smart.Caption = "Smart";
            this.smart.Id = 72;
            this.smart.LargeImageIndex = 13;
            this.smart.Name = "smart";
            this.smart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.smart_ItemClick);
            // 
            // modeGallery
            // 
            this.modeGallery.Caption = "modeGallery";
            galleryItemGroup1.Caption = "Modes";
            galleryItem1.Caption = "origin";
            galleryItem1.ImageIndex = 68;
            galleryItem2.Caption = "mBK";
            galleryItem2.ImageIndex = 65;
            galleryItem3.Caption = "reflection";
            galleryItem3.ImageIndex = 66;
            galleryItem4.Caption = "transmission";
            galleryItem4.ImageIndex = 67;
            galleryItem5.Caption = "absorb";
            galleryItem5.ImageIndex = 62;
            galleryItem6.Caption = "absorbance";
            galleryItem6.ImageIndex = 63;
            galleryItem7.Caption = "irradiance";
            galleryItem7.ImageIndex = 64;
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4,
            galleryItem5,
            galleryItem6,
            galleryItem7});
            this.modeGallery.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.modeGallery.Gallery.Images = this.ribbonImageCollectionLarge;
            this.modeGallery.Gallery.RowCount = 2;
            this.modeGallery.Gallery.ShowGroupCaption = true;
            this.modeGallery.Id = 73;
            this.modeGallery.Name = "modeGallery";
            this.modeGallery.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.modeGallery_GalleryItemClick);
            // 
            // ribbonImageCollectionLarge
            // 
            this.ribbonImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImageCollectionLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollectionLarge.ImageStream")));
            this.ribbonImageCollectionLarge.Images.SetKeyName(0, "Ribbon_New_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(1, "My-Documents-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(2, "Ribbon_Close_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(3, "Ribbon_Find_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(4, "Ribbon_Save_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(5, "Ribbon_SaveAs_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(6, "Ribbon_Exit_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(7, "Ribbon_Content_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(8, "Ribbon_Info_32x32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(9, "LH2-Config-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(10, "LH2-Next-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(11, "LH2-Pause-icon.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(12, "LH2-Play-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(13, "LH2-Restart-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(14, "LH2-Stop-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(15, "LH2-Switch-User-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(16, "reflection-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(17, "transmission-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(18, "Actions-office-chart-area-stacked-icon-32-2.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(19, "Actions-office-chart-line-stacked-icon-32-2.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(20, "bulb-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(21, "light-bulb-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(22, "appicns-TextEdit-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(23, "Printed-Matter-Books-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(24, "Counts.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(25, "Reflection.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(26, "Transmission.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(27, "A.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(28, "Ab.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(29, "MBK.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(30, "Apps-kthesaurus-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(31, "Charts-Line-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(32, "Apps-basket-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(33, "Actions-games-solve-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(34, "Question-Sequence-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(35, "Question-reflection-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(36, "Question-Peaks-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(37, "Question-Ir-Icon-32.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(38, "Morpho-Didius-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(39, "ideaopitcs-32.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(40, "button-bubble-question-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(41, "Actions-network-connect-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(42, "Launchpad-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(43, "Games-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(44, "Basic-Search-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(45, "Sciences-Classes-Dna-helix-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(46, "Hands-Hand-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(47, "Get-data-on-line-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(48, "Get-data-free-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(49, "Scissors-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(50, "Measurement-Surface-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(51, "Delete-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(52, "DIY-Tape-measure-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(53, "Actions-office-chart-line-stacked-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(54, "raman.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(55, "add-raman-32.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(56, "Time-Sequence-Add-32.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(57, "Spectrum-Add-32.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(58, "Games-icon-add-32 - 副本.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(59, "Houseware-Microwave-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(60, "Text-Formatting-Background-color-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(61, "Basic-Flash-light-icon-32.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(62, "A.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(63, "Ab.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(64, "Ir.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(65, "MBK.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(66, "Reflection.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(67, "Transmission.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(68, "Counts - 副本.ico");
            this.ribbonImageCollectionLarge.Images.SetKeyName(69, "Marker-icon-16.png");
            this.ribbonImageCollectionLarge.Images.SetKeyName(70, "transpose.png");
            // 
            // smartThreshold
            // 
            this.smartThreshold.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.smartThreshold.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.smartThreshold.Appearance.Options.UseFont = true;
            this.smartThreshold.Appearance.Options.UseForeColor = true;
            this.smartThreshold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.smartThreshold.Caption = "Threshold";
            this.smartThreshold.Id = 75;
            this.smartThreshold.Name = "smartThreshold";
            this.smartThreshold.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.smartThreshold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.smartThreshold_ItemClick);
            // 
            // xfrom
            // 
            this.xfrom.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.xfrom.Appearance.Font = new System.Drawing.Font("Tahoma", 6F);
            this.xfrom.Appearance.Options.UseFont = true;
            this.xfrom.Edit = this.repositoryItemSpinEdit1;
            this.xfrom.EditValue = "200";
            this.xfrom.Id = 76;
            this.xfrom.Name = "xfrom";
            this.xfrom.Width = 60;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit1.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit1.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit1.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.repositoryItemSpinEdit1.NullText = "nm";
            // 
            // yfrom
            // 
            this.yfrom.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.yfrom.Appearance.Font = new System.Drawing.Font("Tahoma", 6F);
            this.yfrom.Appearance.Options.UseFont = true;
            this.yfrom.Edit = this.repositoryItemSpinEdit2;
            this.yfrom.EditValue = "-1000";
            this.yfrom.Id = 77;
            this.yfrom.Name = "yfrom";
            this.yfrom.Width = 60;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit2.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit2.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit2.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit2.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            this.repositoryItemSpinEdit2.NullText = "counts";
            // 
            // xto
            // 
            this.xto.Edit = this.repositoryItemSpinEdit3;
            this.xto.EditValue = "1300";
            this.xto.Id = 80;
            this.xto.Name = "xto";
            this.xto.Width = 60;
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit3.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit3.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit3.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit3.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit3.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit3.DisplayFormat.FormatString = "n0";
            this.repositoryItemSpinEdit3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemSpinEdit3.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            this.repositoryItemSpinEdit3.NullText = "nm";
            // 
            // yto
            // 
            this.yto.Edit = this.repositoryItemSpinEdit4;
            this.yto.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.yto.EditValue = "65535";
            this.yto.Id = 81;
            this.yto.Name = "yto";
            this.yto.Width = 60;
            this.repositoryItemSpinEdit4.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit4.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit4.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit4.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit4.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit4.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit4.AutoHeight = false;
            this.repositoryItemSpinEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit4.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.repositoryItemSpinEdit4.Name = "repositoryItemSpinEdit4";
            this.repositoryItemSpinEdit4.NullText = "counts";
            // 
            // y to
            // 
            this.barStaticItem3.Caption = "to";
            this.barStaticItem3.Id = 82;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // x to
            // 
            this.barStaticItem4.Caption = "to";
            this.barStaticItem4.Id = 83;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // X
            // 
            this.barStaticItem5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.barStaticItem5.Appearance.Options.UseFont = true;
            this.barStaticItem5.Caption = "X";
            this.barStaticItem5.Id = 84;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // Y
            // 
            this.barStaticItem6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.barStaticItem6.Appearance.Options.UseFont = true;
            this.barStaticItem6.Caption = "Y";
            this.barStaticItem6.Id = 85;
            this.barStaticItem6.Name = "barStaticItem6";
            this.barStaticItem6.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // xgo
            // 
            this.xgo.Id = 86;
            this.xgo.ImageIndex = 15;
            this.xgo.Name = "xgo";
            this.xgo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.xgo_ItemClick);
            // 
            // ygo
            // 
            this.ygo.Id = 87;
            this.ygo.ImageIndex = 15;
            this.ygo.Name = "ygo";
            this.ygo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ygo_ItemClick);
            // 
            // addSpectrum
            // 
            this.addSpectrum.Caption = "Spectrum";
            this.addSpectrum.Id = 88;
            this.addSpectrum.LargeImageIndex = 57;
            this.addSpectrum.Name = "addSpectrum";
            this.addSpectrum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addSpectrum_ItemClick);
            // 
            // addTime
            // 
            this.addTime.Caption = "Sequence";
            this.addTime.Id = 89;
            this.addTime.LargeImageIndex = 56;
            this.addTime.Name = "addTime";
            this.addTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addTime_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.barStaticItem1.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.barStaticItem1.Appearance.Options.UseFont = true;
            this.barStaticItem1.Appearance.Options.UseForeColor = true;
            this.barStaticItem1.Caption = "Morpho V3.2";
            this.barStaticItem1.Id = 90;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // light
            // 
            this.light.Caption = "Light";
            this.light.Id = 95;
            this.light.LargeImageIndex = 21;
            this.light.LargeImageIndexDisabled = 21;
            this.light.Name = "light";
            this.light.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.light_ItemClick);
            // 
            // chartOrange
            // 
            this.chartOrange.Caption = "Orange";
            this.chartOrange.Id = 97;
            this.chartOrange.Name = "chartOrange";
            // 
            // chartBlue
            // 
            this.chartBlue.Caption = "Blue";
            this.chartBlue.Id = 98;
            this.chartBlue.Name = "chartBlue";
            // 
            // chartTransparent
            // 
            this.chartTransparent.Caption = "Transparent";
            this.chartTransparent.Id = 99;
            this.chartTransparent.Name = "chartTransparent";
            // 
            // chartAddData
            // 
            this.chartAddData.Caption = "AddData";
            this.chartAddData.Id = 100;
            this.chartAddData.Name = "chartAddData";
            // 
            // plot
            // 
            this.plot.Caption = "Plot";
            this.plot.Id = 101;
            this.plot.LargeImageIndex = 22;
            this.plot.Name = "plot";
            this.plot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.plot_ItemClick);
            // 
            // smartThreshDisplay
            // 
            this.smartThreshDisplay.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.smartThreshDisplay.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.smartThreshDisplay.Appearance.Options.UseFont = true;
            this.smartThreshDisplay.Appearance.Options.UseForeColor = true;
            this.smartThreshDisplay.Caption = "  Display";
            this.smartThreshDisplay.Edit = this.checkSmartThreshDisplay;
            this.smartThreshDisplay.EditValue = false;
            this.smartThreshDisplay.Id = 107;
            this.smartThreshDisplay.Name = "smartThreshDisplay";
            this.smartThreshDisplay.Width = 10;
            // 
            // checkSmartThreshDisplay
            // 
            this.checkSmartThreshDisplay.AllowFocused = false;
            this.checkSmartThreshDisplay.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkSmartThreshDisplay.Appearance.Options.UseBackColor = true;
            this.checkSmartThreshDisplay.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.checkSmartThreshDisplay.AppearanceFocused.Options.UseBackColor = true;
            this.checkSmartThreshDisplay.AutoHeight = false;
            this.checkSmartThreshDisplay.Name = "checkSmartThreshDisplay";
            this.checkSmartThreshDisplay.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.checkSmartThreshDisplay.CheckedChanged += new System.EventHandler(this.checkSmartThreshDisplay_CheckedChanged);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 116;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Caption = "barButtonGroup2";
            this.barButtonGroup2.Id = 117;
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // barButtonGroup3
            // 
            this.barButtonGroup3.Caption = "barButtonGroup3";
            this.barButtonGroup3.Id = 118;
            this.barButtonGroup3.Name = "barButtonGroup3";
            // 
            // barButtonGroup4
            // 
            this.barButtonGroup4.Caption = "barButtonGroup4";
            this.barButtonGroup4.Id = 119;
            this.barButtonGroup4.Name = "barButtonGroup4";
            // 
            // barButtonGroup5
            // 
            this.barButtonGroup5.Caption = "barButtonGroup5";
            this.barButtonGroup5.Id = 120;
            this.barButtonGroup5.Name = "barButtonGroup5";
            // 
            // barButtonGroup6
            // 
            this.barButtonGroup6.Caption = "barButtonGroup6";
            this.barButtonGroup6.Id = 121;
            this.barButtonGroup6.Name = "barButtonGroup6";
            // 
            // barButtonGroup7
            // 
            this.barButtonGroup7.Caption = "barButtonGroup7";
            this.barButtonGroup7.Id = 122;
            this.barButtonGroup7.Name = "barButtonGroup7";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Multiple";
            this.barSubItem2.Id = 123;
            this.barSubItem2.LargeImageIndex = 10;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.multiple),
            new DevExpress.XtraBars.LinkPersistInfo(this.multiTimes)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // multiple
            // 
            this.multiple.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.multiple.Caption = "Multiple";
            this.multiple.Id = 124;
            this.multiple.ImageIndex = 18;
            this.multiple.Name = "multiple";
            this.multiple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.multiple_ItemClick);
            // 
            // multiTimes
            // 
            this.multiTimes.Caption = "N of Times";
            this.multiTimes.Edit = this.repositoryItemSpinEdit6;
            this.multiTimes.EditValue = "10";
            this.multiTimes.Id = 126;
            this.multiTimes.ImageIndex = 19;
            this.multiTimes.ImageIndexDisabled = 19;
            this.multiTimes.LargeImageIndex = 0;
            this.multiTimes.Name = "multiTimes";
            this.multiTimes.Width = 40;
            this.multiTimes.EditValueChanged += new System.EventHandler(this.multiTimes_EditValueChanged);
            // 
            // repositoryItemSpinEdit6
            // 
            this.repositoryItemSpinEdit6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit6.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit6.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit6.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit6.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit6.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit6.AutoHeight = false;
            this.repositoryItemSpinEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit6.Name = "repositoryItemSpinEdit6";
            // 
            // bk
            // 
            this.bk.Caption = "Dark...";
            this.bk.Id = 128;
            this.bk.LargeImageIndex = 20;
            this.bk.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.allBK),
            new DevExpress.XtraBars.LinkPersistInfo(this.lightBK),
            new DevExpress.XtraBars.LinkPersistInfo(this.sampleBK)});
            this.bk.Name = "bk";
            // 
            // allBK
            // 
            this.allBK.Caption = "All BK";
            this.allBK.Id = 129;
            this.allBK.ImageIndex = 20;
            this.allBK.Name = "allBK";
            this.allBK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.allBK_ItemClick);
            // 
            // lightBK
            // 
            this.lightBK.Caption = "Light Source BK";
            this.lightBK.Id = 130;
            this.lightBK.ImageIndex = 20;
            this.lightBK.Name = "lightBK";
            this.lightBK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lightBK_ItemClick);
            // 
            // sampleBK
            // 
            this.sampleBK.Caption = "Sample BK";
            this.sampleBK.Id = 131;
            this.sampleBK.ImageIndex = 20;
            this.sampleBK.Name = "sampleBK";
            this.sampleBK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sampleBK_ItemClick);
            // 
            // learn
            // 
            this.learn.Caption = "Learn";
            this.learn.Id = 132;
            this.learn.LargeImageIndex = 30;
            this.learn.Name = "learn";
            this.learn.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonGroup8
            // 
            this.barButtonGroup8.Caption = "barButtonGroup8";
            this.barButtonGroup8.Id = 133;
            this.barButtonGroup8.Name = "barButtonGroup8";
            // 
            // barButtonItem28
            // 
            this.barButtonItem28.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem28.Caption = "barButtonItem28";
            this.barButtonItem28.Down = true;
            this.barButtonItem28.Id = 134;
            this.barButtonItem28.ImageIndex = 0;
            this.barButtonItem28.Name = "barButtonItem28";
            // 
            // barButtonItem29
            // 
            this.barButtonItem29.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem29.Caption = "barButtonItem29";
            this.barButtonItem29.Id = 135;
            this.barButtonItem29.ImageIndex = 1;
            this.barButtonItem29.Name = "barButtonItem29";
            // 
            // baseline
            // 
            this.baseline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.baseline.Caption = "Base";
            this.baseline.Id = 137;
            this.baseline.LargeImageIndex = 31;
            this.baseline.Name = "baseline";
            this.baseline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.baseline_ItemClick);
            // 
            // peaksBoxer
            // 
            this.peaksBoxer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.peaksBoxer.Caption = "Boxer";
            this.peaksBoxer.Edit = this.repositoryItemSpinEdit7;
            this.peaksBoxer.EditValue = "2";
            this.peaksBoxer.Id = 138;
            this.peaksBoxer.Name = "peaksBoxer";
            this.peaksBoxer.Width = 40;
            this.repositoryItemSpinEdit7.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemSpinEdit7.Appearance.Font = new System.Drawing.Font("Book Antiqua", 8F);
            this.repositoryItemSpinEdit7.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.repositoryItemSpinEdit7.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit7.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit7.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit7.AutoHeight = false;
            this.repositoryItemSpinEdit7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit7.EditValueChangedDelay = 2;
            this.repositoryItemSpinEdit7.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.repositoryItemSpinEdit7.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit7.Name = "repositoryItemSpinEdit7";
            // 
            // peaksType
            // 
            this.peaksType.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.peaksType.Caption = "Type";
            this.peaksType.Edit = this.comboPeaksType;
            this.peaksType.EditValue = "low";
            this.peaksType.Id = 139;
            this.peaksType.Name = "peaksType";
            this.peaksType.Width = 42;
            this.comboPeaksType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboPeaksType.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.comboPeaksType.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.comboPeaksType.Appearance.Options.UseBackColor = true;
            this.comboPeaksType.Appearance.Options.UseFont = true;
            this.comboPeaksType.Appearance.Options.UseForeColor = true;
            this.comboPeaksType.AutoHeight = false;
            this.comboPeaksType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboPeaksType.Items.AddRange(new object[] {
            "low",
            "middle",
            "high"});
            this.comboPeaksType.Name = "comboPeaksType";
            this.comboPeaksType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // findPeaks
            // 
            this.findPeaks.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.findPeaks.Caption = "Find";
            this.findPeaks.Id = 140;
            this.findPeaks.LargeImageIndex = 33;
            this.findPeaks.Name = "findPeaks";
            this.findPeaks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.findPeaks_ItemClick);
            // 
            // note
            // 
            this.note.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.note.Caption = "Note";
            this.note.Id = 141;
        }
        #endregion
    }
}
#pragma warning restore 1591
