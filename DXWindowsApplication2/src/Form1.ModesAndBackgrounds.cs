/*
 * Ribbon handlers for the main form that change the measurement pattern of the active pattern
 * index, record background and light-source references, and apply axis ranges to the chart on the
 * selected tab. Each handler picks its target view from the first four characters of the selected
 * tab page text ("Spec", "Rama", "Chro", and for axes "Sequ"). It then indexes the matching view
 * list through viewPageIndexList[selectedPageIndex]. While continuous detection runs, pattern and
 * background handlers stop it before their changes and start it again afterwards. Which patterns
 * can be chosen depends on which references morphoControl reports as already set, and choosing a
 * pattern also toggles the action button and the "None" entry of comboState.
 */
using System;

namespace DXWindowsApplication2
{
	public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region mode_click
		/// <summary>
		/// 选择测量图形样板
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void modeGallery_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
		{
			// Acquisition is paused (OnSpectrum plus StopContinueDetect) so the pattern and the
			// view mode change together; the matching restart is near the end of this method.
			if(IsDetect())
            {
				OnSpectrum();
				morphoControl.StopContinueDetect(measurementPatternIndex);
            }

			// Seeded from the current y edit values so that, when a pattern's preconditions fail,
			// the same values are written back and the axis fields stay unchanged.
			double[] yRange = new double[2] { Convert.ToDouble(yfrom.EditValue), Convert.ToDouble(yto.EditValue) };
			// The clicked item's caption picks the pattern. Group 0 is indexed as seven items in
			// the order origin, mBK, reflection, transmission, absorb, absorbance, irradiance, so
			// indices 0 to 6 below must match the gallery layout.
			switch(e.Item.Caption)
			{
				case "origin":
					// All seven items are unchecked before one is checked, which keeps a single
					// selection in the gallery.
					for(int i = 0; i < 7; i++)
					{
						modeGallery.Gallery.Groups[0].Items[i].Checked = false;
					}
					modeGallery.Gallery.Groups[0].Items[0].MakeVisible();
					modeGallery.Gallery.Groups[0].Items[0].Checked = true;
					// The origin pattern has no precondition and is always applied when clicked.
					morphoControl.SetMeasurementPattern(measurementPatternIndex,
						SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern);
					// The selected tab text must be at least four characters long, or Substring
					// throws; a tab whose prefix matches no case leaves yRange at the edit values.
					switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
					{
						case "Spec":
							spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern);
							spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
							yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
							break;
						case "Rama":
							ramanViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern);
							ramanViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
							yRange = ramanViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
							break;
						case "Chro":
							chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.OriginPattern);
							chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
							yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
							break;
					}
					// Origin shows raw data, so the action button is disabled and "None" is
					// offered in comboState; the Contains check keeps it from being added twice.
					action.Enabled = false;
					if(!comboState.Items.Contains("None"))
						comboState.Items.Add("None");
					break;
				case "mBK":
					// Subtracting the light background needs that background recorded first; if it
					// is not, this click changes nothing.
					if(morphoControl.IsSetLightBK(measurementPatternIndex))
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[1].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[1].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
							case "Rama":
								ramanViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
								ramanViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = ramanViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
				case "reflection":
					// Reflection needs all three references: sample background, light background
					// and light source.
					bool reflectionEnable = morphoControl.IsSetSampleBK(measurementPatternIndex)
						&& morphoControl.IsSetLightBK(measurementPatternIndex)
						&& morphoControl.IsSetLS(measurementPatternIndex);
					if(reflectionEnable)
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[2].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[2].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.ReflectionPattern);
						// Only the spectrum and chroma views take this pattern; on a Raman tab the
						// pattern is still set in morphoControl, but no view is updated and yRange
						// keeps the edit values.
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.ReflectionPattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.ReflectionPattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
				case "transmission":
					// Transmission has the same three-reference requirement as reflection.
					bool transmisssionEnable = morphoControl.IsSetSampleBK(measurementPatternIndex)
						&& morphoControl.IsSetLightBK(measurementPatternIndex)
						&& morphoControl.IsSetLS(measurementPatternIndex);
					if(transmisssionEnable)
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[3].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[3].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.TransmissionPattern);
						// As with reflection, there is no Raman case, so a Raman tab keeps its
						// current mode and y range.
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.TransmissionPattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.TransmissionPattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
				case "absorb":
					// Absorb also needs sample background, light background and light source to be
					// set.
					bool absorbEnable = morphoControl.IsSetSampleBK(measurementPatternIndex)
						&& morphoControl.IsSetLightBK(measurementPatternIndex)
						&& morphoControl.IsSetLS(measurementPatternIndex);
					if(absorbEnable)
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[4].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[4].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.AbsorbPattern);
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.AbsorbPattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.AbsorbPattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
				case "absorbance":
					// Absorbance uses the same three-reference check as the other derived
					// patterns.
					bool absorbanceEnable = morphoControl.IsSetSampleBK(measurementPatternIndex)
						&& morphoControl.IsSetLightBK(measurementPatternIndex)
						&& morphoControl.IsSetLS(measurementPatternIndex);
					if(absorbanceEnable)
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[5].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[5].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.AbsorbancePattern);
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.AbsorbancePattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.AbsorbancePattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
				case "irradiance":
					// Irradiance needs only the light background, and unlike the other derived
					// patterns it also updates a Raman view.
					bool irrEnable = morphoControl.IsSetLightBK(measurementPatternIndex);
					if(irrEnable)
					{
						for(int i = 0; i < 7; i++)
						{
							modeGallery.Gallery.Groups[0].Items[i].Checked = false;
						}
						modeGallery.Gallery.Groups[0].Items[6].MakeVisible();
						modeGallery.Gallery.Groups[0].Items[6].Checked = true;
						morphoControl.SetMeasurementPattern(measurementPatternIndex,
							SolbeRa.MorphoControl.MeasurementPatternType.IrradiancePattern);
						switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
						{
							case "Spec":
								spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.IrradiancePattern);
								spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
								break;
							case "Rama":
								ramanViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.IrradiancePattern);
								ramanViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = ramanViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
							case "Chro":
								chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.IrradiancePattern);
								chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
								yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();

								break;
						}
						action.Enabled = true;
						if(comboState.Items.Contains("None"))
							comboState.Items.Remove("None");
					}
					break;
			}
			// For example, if the spectrum view's GetYDefaultRange returns {0, 100}, the y fields
			// become 0 and 100. Otherwise the values read at the start are written back.
			yfrom.EditValue = yRange[0];
			yto.EditValue = yRange[1];
			// Refreshing after the y fields are set lets the view redraw with the reset series
			// info from the chosen case.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4).ToString())
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
					break;
				case "Rama":
					ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
					break;
			}
			// Restarts acquisition under the newly set pattern if detection was running.
			if(IsDetect())
			{
				OffSpectrum();
				morphoControl.StartContinueDetect(measurementPatternIndex);
			}

			#region save config
			int intTime;
			int.TryParse(comSpecIntTime.Text, out intTime);

			// The decimal spinner value is turned into a double by formatting and reparsing; if
			// parsing fails, setTemperature2 stays 0.
			decimal setTemperature = setTemp.Value;
			double setTemperature2;
			double.TryParse(setTemperature.ToString(), out setTemperature2);
			// For every spectrometer in the list, integration time, box window and average are
			// read from morphoControl and written back to it for the current pattern index.
			for(int i = 0; i < spectrometersIndexList.Count; i++)
			{
				morphoControl.SetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i],
						morphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]));
				morphoControl.SetWindowsOfBox(measurementPatternIndex, spectrometersIndexList[i],
					morphoControl.GetWindowsOfBox(measurementPatternIndex, spectrometersIndexList[i]));
				morphoControl.SetAverage(measurementPatternIndex, spectrometersIndexList[i],
					morphoControl.GetAverage(measurementPatternIndex, spectrometersIndexList[i]));

				// Only spectrometers that support TEC get the target temperature. The displayed
				// reading comes from the selected page's pattern index and the focused row of
				// specView, formatted to two decimals.
				if(morphoControl.IsSupportTEC(measurementPatternIndex, spectrometersIndexList[i]))
				{
					morphoControl.SetTECTemperature(measurementPatternIndex, spectrometersIndexList[i], setTemperature2);
					readTemp.EditValue = morphoControl.ReadTECTemperature(measurementPatternIndexList[selectedPageIndex], specView.FocusedRowHandle).ToString("0.00");
				}
			}

			#endregion
		}
		/// <summary>
		/// 设置光源
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void light_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// seriesRowChanged is cleared both before and after the view call, so it is false
			// whatever the call sets.
			seriesRowChanged = false;

			// Light source is recorded only for spectrum and chroma views; Raman and other tabs
			// ignore the click.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetLS();
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetLS();
					break;
			}
			seriesRowChanged = false;
		}
		#endregion
		#region save click
		/// <summary>
		/// 设置全空 背景 光源 本底 都当作本底使用
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void allBK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Calling the integration-time field's Leave handler with null arguments first applies
			// whatever is typed there before the background is captured.
			comSpecIntTime_Leave(null,null);
			seriesRowChanged = false;
			// Detection is paused while the background is captured so the reference is taken
			// outside continuous acquisition.
			if(IsDetect())
			{
				OnSpectrum();
				morphoControl.StopContinueDetect(measurementPatternIndex);
			}
			double[] yRange;
			// The Raman view records its background through SetLBK, while spectrum and chroma use
			// SetBK.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetBK();
					break;
				case "Rama":
					ramanViewList[viewPageIndexList[selectedPageIndex]].SetLBK();
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetBK();
					break;
			}
			// The pattern is compared by its name string. A first background captured in origin
			// mode switches to WithoutBKPattern, as the mBK gallery item does.
			if(morphoControl.GetMeasurementPatternType(measurementPatternIndex) == "OriginPattern")
			{
				morphoControl.SetMeasurementPattern(measurementPatternIndex,
					SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);

				// Only items 0 and 1 are toggled here, since the pattern can only be origin when
				// this branch runs.
				modeGallery.Gallery.Groups[0].Items[0].Checked = false;
				modeGallery.Gallery.Groups[0].Items[1].Checked = true;

				// yRange is read right after the switch, so this branch expects a spectrum, Raman
				// or chroma tab to be selected.
				yRange = null;

				switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
				{
					case "Spec":
						spectrumViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
						spectrumViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
						yRange = spectrumViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
						spectrumViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
						break;
					case "Rama":
						ramanViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
						ramanViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
						yRange = ramanViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
						ramanViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
						break;
					case "Chro":
						chromaViewList[viewPageIndexList[selectedPageIndex]].SetMode(SolbeRa.MorphoControl.MeasurementPatternType.WithoutBKPattern);
						chromaViewList[viewPageIndexList[selectedPageIndex]].ResetSeriesInfo();
						yRange = chromaViewList[viewPageIndexList[selectedPageIndex]].GetYDefaultRange();
						chromaViewList[viewPageIndexList[selectedPageIndex]].RefreshSeriesInfo();
						break;
				}


				// Background subtraction is now active, so the action button is enabled and "None"
				// is removed from comboState, matching the gallery handler.
				action.Enabled = true;
				if(comboState.Items.Contains("None"))
					comboState.Items.Remove("None");

				yfrom.EditValue = yRange[0];
				yto.EditValue = yRange[1];
			}

			// Resumes acquisition after the background capture and any pattern switch.
			if(IsDetect())
			{
				OffSpectrum();
				morphoControl.StartContinueDetect(measurementPatternIndex);
			}

			seriesRowChanged = false;


			#region save config
			int intTime;
			int.TryParse(comSpecIntTime.Text, out intTime);

			// Each spectrometer's stored integration time for the current pattern index is written
			// back after the capture.
			for(int i = 0; i < spectrometersIndexList.Count; i++)
			{
				morphoControl.SetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i],
						MorphoControl.GetIntegrationTime(measurementPatternIndex, spectrometersIndexList[i]));
			}

			#endregion

		}
		/// <summary>
		/// 设置光本底
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void lightBK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			seriesRowChanged = false;

			// Light background can be recorded on all three spectrum-like tabs; the flag is
			// cleared around the call as in the other reference handlers.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetLBK();
					break;
				case "Rama":
					ramanViewList[viewPageIndexList[selectedPageIndex]].SetLBK();
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetLBK();
					break;
			}
			seriesRowChanged = false;
		}
		/// <summary>
		/// 设置样本本底
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void sampleBK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			seriesRowChanged = false;
			// Sample background exists only for spectrum and chroma views; on a Raman tab the
			// click does nothing.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetSBK();
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetSBK();
					break;
			}
			seriesRowChanged = false;
		}
		#endregion
		/// <summary>
		/// 应用横坐标到相应图形
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void xgo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetXRange(Convert.ToDouble(xfrom.EditValue), Convert.ToDouble(xto.EditValue));
					break;
				case "Rama":
					ramanViewList[viewPageIndexList[selectedPageIndex]].SetXRange(Convert.ToDouble(xfrom.EditValue), Convert.ToDouble(xto.EditValue));
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetXRange(Convert.ToDouble(xfrom.EditValue), Convert.ToDouble(xto.EditValue));
					break;
				case "Sequ":
					timeSequenceView.SetXRange(Convert.ToDouble(xfrom.EditValue), Convert.ToDouble(xto.EditValue));
					break;
			}
		}
		/// <summary>
		/// 设置纵坐标到相应图像
		/// </summary>
		/// <param name="sender">事件触发发送者</param>
		/// <param name="e">传输的参数</param>
		private void ygo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Same dispatch as the x range, using yfrom and yto. The gallery and background
			// handlers fill these fields from GetYDefaultRange, and this button applies edited
			// values.
			switch(viewTab.SelectedTabPage.Text.Substring(0, 4))
			{
				case "Spec":
					spectrumViewList[viewPageIndexList[selectedPageIndex]].SetYRange(Convert.ToDouble(yfrom.EditValue), Convert.ToDouble(yto.EditValue));
					break;
				case "Rama":
					ramanViewList[viewPageIndexList[selectedPageIndex]].SetYRange(Convert.ToDouble(yfrom.EditValue), Convert.ToDouble(yto.EditValue));
					break;
				case "Chro":
					chromaViewList[viewPageIndexList[selectedPageIndex]].SetYRange(Convert.ToDouble(yfrom.EditValue), Convert.ToDouble(yto.EditValue));
					break;
				case "Sequ":
					timeSequenceView.SetYRange(Convert.ToDouble(yfrom.EditValue), Convert.ToDouble(yto.EditValue));
					break;
			}
		}
	}
}
