/*
 * Saves and loads a Raman view as namespaced XML. The layout matches the colour view, but with a
 * RamanView root, Raman-shift range attributes, an IsAnti-Stocks flag, a fixed laser wavelength
 * and no colour block. WriteToXML builds the inherited xmlDoc from the series list and chart
 * settings and saves it to the given path. ReadXML parses such a file back into SeriesInfo objects
 * and reports ViewState.raman.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SolbeRa.MorphoControl
{
    class RamanXMLController : XMLController
    {

        /// <summary>
        /// s is the output path. chartList index 0 is the bottom axis and index 1 the left axis;
        /// each holds a title, then up to three values for Minimum, Maximun and Increment.
        /// </summary>
        public override void WriteToXML(string s, IList<ISeriesInfo> sList, IList<IList<string>> chartList)
        {
            seriesInfoList = sList;
            int number = seriesInfoList.Count;
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");
            xmlDoc.AppendChild(xmldecl);
            XmlElement root = xmlDoc.CreateElement("RamanView", "http://schemas.spectra.example/morpho");
            xmlDoc.AppendChild(root);

            XmlElement company = xmlDoc.CreateElement("Company", "http://schemas.spectra.example/morpho");
            company.InnerText = "SolbeRa";
            root.AppendChild(company);

            XmlElement user = xmlDoc.CreateElement("User", "http://schemas.spectra.example/morpho");
            user.InnerText = Environment.UserName;
            root.AppendChild(user);

            XmlElement date = xmlDoc.CreateElement("DateTime", "http://schemas.spectra.example/morpho");
            date.InnerText = DateTime.Now.ToString();
            root.AppendChild(date);

            // Chart and its children are created without the view namespace.
            XmlElement charts = xmlDoc.CreateElement("Chart");

            IList<string> xyTag = new List<string>();
            xyTag.Add("BottomAxis");
            xyTag.Add("LeftAxis");
            IList<string> values = new List<string>();
            values.Add("Minimum");
            values.Add("Maximun");
            values.Add("Increment");
            for (int i = 0; i < xyTag.Count; i++)
            {
                XmlElement xyaxis = xmlDoc.CreateElement(xyTag[i]);
                xyaxis.SetAttribute("Title", chartList[i][0]);
                for (int j = 1; j < chartList[i].Count; j++)
                {
                    XmlElement xy = xmlDoc.CreateElement(values[j - 1]);
                    xy.InnerText = chartList[i][j];
                    xyaxis.AppendChild(xy);
                }
                charts.AppendChild(xyaxis);
            }

            // The count is informational only; ReadXML counts Series elements itself.
            XmlElement serieiesNumber = xmlDoc.CreateElement("SeriesNumber");
            serieiesNumber.InnerText = number.ToString();
            charts.AppendChild(serieiesNumber);
            root.AppendChild(charts);

            for (int i = 0; i < number; i++)
            {
                XmlElement series = xmlDoc.CreateElement("Series", "http://schemas.spectra.example/morpho");
                series.SetAttribute("ID", i.ToString());
                series.SetAttribute("SeriesName", seriesInfoList[i].GetSeriesName());
                series.SetAttribute("Color", seriesInfoList[i].GetSeriesColor().ToString());
                series.SetAttribute("Width", seriesInfoList[i].GetSeriesWidth().ToString());
                series.SetAttribute("Mode", seriesInfoList[i].GetSeriesMode());
                series.SetAttribute("IsNonlinear", seriesInfoList[i].IsNonlinear().ToString());
                series.SetAttribute("SeriesState", seriesInfoList[i].GetSeriesState());

                series.SetAttribute("SpectrometerName", seriesInfoList[i].GetSpectrometerName());
                series.SetAttribute("SerialNumber", seriesInfoList[i].GetSpectrometerSeiralNumber());
                // The shift range is taken from the wavelength range getters and read back into
                // the same slots of SetSpectrometerInfos.
                series.SetAttribute("RamanShiftStart", seriesInfoList[i].GetWavelengthRangeStart());
                series.SetAttribute("RamanShiftEnd", seriesInfoList[i].GetWavelengthRangeEnd());
                // The unit is a fixed string and is not read back.
                series.SetAttribute("RamanShiftUnit", "cm^-1");
                series.SetAttribute("IsAnti-Stocks", seriesInfoList[i].IsAntiStocks().ToString());
                // The laser wavelength is written as the constant 785 for every series and is not
                // read back.
                series.SetAttribute("LaserWavelength", "785");
                series.SetAttribute("IntegrationTime", seriesInfoList[i].GetIntegrationTime().ToString());
                series.SetAttribute("IntegrationTimeUnit", seriesInfoList[i].GetIntegrationTimeUnit());
                series.SetAttribute("Average", seriesInfoList[i].GetAverage().ToString());
                series.SetAttribute("Bxr", seriesInfoList[i].GetWindowsOfBox().ToString());


                //spectrum
                IList<string> seriesTag = new List<string>();
                seriesTag.Add("Raman Shift");
                seriesTag.Add("Value");
                IList<double[]> xyList = new List<double[]>();
                xyList.Add(seriesInfoList[i].GetWavelength());
                xyList.Add(seriesInfoList[i].GetCounts());
                // The row count comes from the shift array, so the counts array must be at least
                // as long.
                int length = xyList[0].Length;
                for (int j = 0; j < seriesTag.Count; j++)
                {
                    XmlElement columnTag = xmlDoc.CreateElement("Column");
                    columnTag.SetAttribute("ID", j.ToString());
                    columnTag.SetAttribute("Title", seriesTag[j].ToString());
                    for (int k = 0; k < length; k++)
                    {
                        XmlElement rowTag = xmlDoc.CreateElement("Row");
                        rowTag.SetAttribute("ID", k.ToString());
                        // Two-decimal formatting in the current culture means values are rounded
                        // when read back.
                        rowTag.InnerText = xyList[j][k].ToString("0.00");
                        columnTag.AppendChild(rowTag);
                    }
                    series.AppendChild(columnTag);
                }
                root.AppendChild(series);
            }
            xmlDoc.Save(s);
        }

        /// <summary>
        /// Replaces the caller's list with a new one before loading the file at s.
        /// </summary>
        public override ViewState ReadXML(string s, ref IList<ISeriesInfo> seriesInformationList)
        {
            seriesInformationList = new List<ISeriesInfo>();
            // A null resolver stops XmlDocument from fetching external DTDs or entities while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(s);
            XmlNamespaceManager xns = new XmlNamespaceManager(xmlDoc.NameTable);
            xns.AddNamespace("ns", "http://schemas.spectra.example/morpho");
            // Only a RamanView root in the view namespace is matched, through the ns prefix
            // registered just above.
            XmlNode measurementView = xmlDoc.SelectSingleNode("/ns:RamanView", xns);

            XmlNodeList seriesViews = measurementView.ChildNodes;
            foreach (XmlNode node1 in seriesViews)
            {
                XmlElement seriesViewElement = (XmlElement)node1;
                // Company, User, DateTime and Chart siblings are skipped; only Series elements
                // become SeriesInfo objects.
                if (seriesViewElement.Name == "Series")
                {
                    ISeriesInfo sInfo = new SeriesInfo();
                    sInfo.SetSpectrometerParas(Convert.ToInt32(seriesViewElement.GetAttribute("Average")), Convert.ToInt32(seriesViewElement.GetAttribute("Bxr")), Convert.ToInt32(seriesViewElement.GetAttribute("IntegrationTime")), seriesViewElement.GetAttribute("IntegrationTimeUnit"));
                    sInfo.SetSpectrometerInfos(seriesViewElement.GetAttribute("SpectrometerName"), seriesViewElement.GetAttribute("SerialNumber"), seriesViewElement.GetAttribute("RamanShiftStart"), seriesViewElement.GetAttribute("RamanShiftEnd"));
                    sInfo.SetSeriesName(seriesViewElement.GetAttribute("SeriesName"));
                    sInfo.SetSeriesState(seriesViewElement.GetAttribute("SeriesState"));
                    sInfo.SetSeriesColor(Convert.ToUInt32(seriesViewElement.GetAttribute("Color")));
                    sInfo.SetSeriesWidth(Convert.ToInt32(seriesViewElement.GetAttribute("Width")));
                    sInfo.SetSeriesMode(seriesViewElement.GetAttribute("Mode"));
                    sInfo.SetIsNonlinear(Convert.ToBoolean(seriesViewElement.GetAttribute("IsNonlinear")));
                    // Convert.ToBoolean accepts the True/False text written by bool.ToString; any
                    // other text, including an empty attribute, throws a FormatException.
                    sInfo.SetIsAntiStocks(Convert.ToBoolean(seriesViewElement.GetAttribute("IsAnti-Stocks")));
                    XmlNodeList children = seriesViewElement.ChildNodes;
                    IList<double> xys = new List<double>();
                    // Every child of a Series is treated as a Column, since no colour block is
                    // written here. Rows accumulate as all shifts followed by all values.
                    foreach (XmlNode node2 in children)
                    {
                        XmlElement childElement = (XmlElement)node2;
                        XmlNodeList columns = childElement.ChildNodes;
                        foreach (XmlNode node3 in columns)
                        {
                            XmlElement columnElement = (XmlElement)node3;
                            xys.Add(Convert.ToDouble(columnElement.InnerText));
                        }
                    }
                    // Halves the list: with four rows per column, xd takes items 0-3 and yd takes
                    // items 4-7. An odd total leaves the last value unused.
                    int no = xys.Count / 2;
                    double[] xd = new double[no];
                    double[] yd = new double[no];
                    for (int i = 0; i < no; i++)
                    {
                        xd[i] = xys[i];
                        yd[i] = xys[no + i];
                    }
                    sInfo.SetXYValues(xd, yd);
                    seriesInformationList.Add(sInfo);
                }
            }
            return ViewState.raman;
        }
    }
}
