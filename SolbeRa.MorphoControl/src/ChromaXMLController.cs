/*
 * Saves and loads a colour-measurement view as namespaced XML. WriteToXML fills the inherited
 * xmlDoc with a declaration and a root that holds header fields and a Chart block with the axis
 * settings and series count. Each series then gets one element with its settings as attributes, a
 * Chroma block of 29 colour values in four groups, and two columns of rows for wavelength and
 * value. ReadXML loads such a file and rebuilds SeriesInfo objects from the Series elements. It
 * relies on that same element order and grouping and reports ViewState.chroma.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SolbeRa.MorphoControl
{
    class ChromaXMLController : XMLController
    {

        /// <summary>
        /// s is the output path. chartList[0] describes the bottom axis and chartList[1] the left
        /// axis. In each list, entry 0 is the title, and up to three further entries become the
        /// Minimum, Maximun and Increment children, in that order.
        /// </summary>
        public override void WriteToXML(string s, IList<ISeriesInfo> sList, IList<IList<string>> chartList)
        {
            seriesInfoList = sList;
            int number = seriesInfoList.Count;
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");
            xmlDoc.AppendChild(xmldecl);
            // The root, the header fields and the Series elements use the view namespace, which
            // ReadXML needs to find the root. Chart, Chroma, Column and their children are created
            // without a namespace.
            XmlElement root = xmlDoc.CreateElement("ChromaView", "http://schemas.spectra.example/morpho");
            xmlDoc.AppendChild(root);

            XmlElement company = xmlDoc.CreateElement("Company", "http://schemas.spectra.example/morpho");
            company.InnerText = "SolbeRa";
            root.AppendChild(company);

            XmlElement user = xmlDoc.CreateElement("User", "http://schemas.spectra.example/morpho");
            user.InnerText = Environment.UserName;
            root.AppendChild(user);

            XmlElement date = xmlDoc.CreateElement("DateTime", "http://schemas.spectra.example/morpho");
            // The timestamp uses the current culture's default format and is not read back by
            // ReadXML.
            date.InnerText = DateTime.Now.ToString();
            root.AppendChild(date);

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
            
            // SeriesNumber is only a record for readers; ReadXML ignores it and counts Series
            // elements instead.
            XmlElement serieiesNumber = xmlDoc.CreateElement("SeriesNumber");
            serieiesNumber.InnerText = number.ToString();
            charts.AppendChild(serieiesNumber);
            root.AppendChild(charts);

            for (int i = 0; i < number; i++)
            {
                XmlElement series = xmlDoc.CreateElement("Series", "http://schemas.spectra.example/morpho");
                series.SetAttribute("ID", i.ToString());
                series.SetAttribute("SeriesName", seriesInfoList[i].GetSeriesName());
                // The colour is written as a decimal string, which ReadXML parses back with
                // Convert.ToUInt32.
                series.SetAttribute("Color", seriesInfoList[i].GetSeriesColor().ToString());
                series.SetAttribute("Width", seriesInfoList[i].GetSeriesWidth().ToString());
                series.SetAttribute("Mode", seriesInfoList[i].GetSeriesMode());
                series.SetAttribute("IsNonlinear", seriesInfoList[i].IsNonlinear().ToString());
                series.SetAttribute("SeriesState", seriesInfoList[i].GetSeriesState());

                series.SetAttribute("SpectrometerName", seriesInfoList[i].GetSpectrometerName());
                series.SetAttribute("SerialNumber", seriesInfoList[i].GetSpectrometerSeiralNumber());
                series.SetAttribute("WavelengthStart", seriesInfoList[i].GetWavelengthRangeStart());
                series.SetAttribute("WavelengthEnd", seriesInfoList[i].GetWavelengthRangeEnd());
                // The unit is fixed to nm and is not read back.
                series.SetAttribute("WavelengthUnit", "nm");
                series.SetAttribute("IntegrationTime", seriesInfoList[i].GetIntegrationTime().ToString());
                series.SetAttribute("IntegrationTimeUnit", seriesInfoList[i].GetIntegrationTimeUnit());
                series.SetAttribute("Average", seriesInfoList[i].GetAverage().ToString());
                series.SetAttribute("Bxr", seriesInfoList[i].GetWindowsOfBox().ToString());

                //chroma
                IList<double> chroma = seriesInfoList[i].GetChromaInfo();
                // GetChromaInfo must return at least 29 values in chromaTag order: 6 tristimulus
                // and chromaticity values, 17 colour-rendering values, 3 CIE 1976 values, then 3
                // others.
                XmlElement chromaEntity = xmlDoc.CreateElement("Chroma");
                IList<string> gpTag = new List<string>();
                gpTag.Add("CIETristimulumsValues");
                gpTag.Add("CRI");
                gpTag.Add("CIE1976");
                gpTag.Add("Others");
                IList<int> gpItems = new List<int>();
                gpItems.Add(6);
                gpItems.Add(17);
                gpItems.Add(3);
                gpItems.Add(3);
                IList<string> chromaTag = new List<string>();
                chromaTag.Add("X");
                chromaTag.Add("Y");
                chromaTag.Add("Z");
                chromaTag.Add("x");
                chromaTag.Add("y");
                chromaTag.Add("z");
                chromaTag.Add("RA");
                chromaTag.Add("DC");
                chromaTag.Add("R1");
                chromaTag.Add("R2");
                chromaTag.Add("R3");
                chromaTag.Add("R4");
                chromaTag.Add("R5");
                chromaTag.Add("R6");
                chromaTag.Add("R7");
                chromaTag.Add("R8");
                chromaTag.Add("R9");
                chromaTag.Add("R10");
                chromaTag.Add("R11");
                chromaTag.Add("R12");
                chromaTag.Add("R13");
                chromaTag.Add("R14");
                chromaTag.Add("R15");
                chromaTag.Add("L");
                chromaTag.Add("a");
                chromaTag.Add("b");
                chromaTag.Add("CCT");
                chromaTag.Add("DW");
                chromaTag.Add("Whiteness");
                int chromaIndex = 0;
                // chromaIndex keeps running across groups. With group sizes 6, 17, 3 and 3, the
                // first group gets values 0-5, the second 6-22, the third 23-25 and the last
                // 26-28.
                for (int j = 0; j < gpTag.Count; j++)
                {
                    XmlElement cTag = xmlDoc.CreateElement(gpTag[j]);
                    for (int k = 0; k < gpItems[j]; k++)
                    {
                        XmlElement cEntiy = xmlDoc.CreateElement(chromaTag[chromaIndex]);
                        cEntiy.InnerText = chroma[chromaIndex].ToString();
                        cTag.AppendChild(cEntiy);
                        chromaIndex++;
                    }
                    chromaEntity.AppendChild(cTag);
                }
                series.AppendChild(chromaEntity);


                //spectrum
                IList<string> seriesTag = new List<string>();
                seriesTag.Add("Wavelength");
                seriesTag.Add("Value");
                IList<double[]> xyList = new List<double[]>();
                xyList.Add(seriesInfoList[i].GetWavelength());
                xyList.Add(seriesInfoList[i].GetCounts());
                // The row count comes from the wavelength array, so the counts array must be at
                // least as long.
                int spectorLength = xyList[0].Length;
                for (int j = 0; j < seriesTag.Count; j++)
                {
                    XmlElement columnTag = xmlDoc.CreateElement("Column");
                    columnTag.SetAttribute("ID", j.ToString());
                    columnTag.SetAttribute("Title", seriesTag[j].ToString());
                    for (int k = 0; k < spectorLength; k++)
                    {
                        XmlElement rowTag = xmlDoc.CreateElement("Row");
                        rowTag.SetAttribute("ID", k.ToString());
                        // Every number is written with two decimals in the current culture, so
                        // values read back are rounded; for example, 532.4567 becomes 532.46.
                        rowTag.InnerText = xyList[j][k].ToString("0.00");
                        columnTag.AppendChild(rowTag);
                    }
                    series.AppendChild(columnTag);
                }
                root.AppendChild(series);
            }
            // Nothing is written to disk until the whole document has been built.
            xmlDoc.Save(s);
        }

        /// <summary>
        /// Replaces the caller's list with a new one, which stays empty if the file has no Series
        /// element.
        /// </summary>
        public override ViewState ReadXML(string s,ref IList<ISeriesInfo> seriesInformationList)
        {
            seriesInformationList = new List<ISeriesInfo>();
            // A null resolver stops XmlDocument from fetching external DTDs or entities while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(s);
            XmlNamespaceManager xns = new XmlNamespaceManager(xmlDoc.NameTable);
            xns.AddNamespace("ns", "http://schemas.spectra.example/morpho");
            // The root must be ChromaView in the view namespace; the namespace manager maps the
            // prefix ns to that namespace for the XPath query.
            XmlNode measurementView = xmlDoc.SelectSingleNode("/ns:ChromaView", xns);

            XmlNodeList seriesViews = measurementView.ChildNodes;
            foreach (XmlNode node1 in seriesViews)
            {
                XmlElement seriesViewElement = (XmlElement)node1;
                // Company, User, DateTime and Chart siblings are skipped; only Series elements
                // become SeriesInfo objects.
                if (seriesViewElement.Name == "Series")
                {
                    ISeriesInfo sInfo = new SeriesInfo();
                    // Attributes are parsed with Convert, so a missing or malformed numeric
                    // attribute throws a FormatException instead of falling back to a default.
                    sInfo.SetSpectrometerParas(Convert.ToInt32(seriesViewElement.GetAttribute("Average")), Convert.ToInt32(seriesViewElement.GetAttribute("Bxr")), Convert.ToInt32(seriesViewElement.GetAttribute("IntegrationTime")), seriesViewElement.GetAttribute("IntegrationTimeUnit"));
                    sInfo.SetSpectrometerInfos(seriesViewElement.GetAttribute("SpectrometerName"), seriesViewElement.GetAttribute("SerialNumber"), seriesViewElement.GetAttribute("WavelengthStart"), seriesViewElement.GetAttribute("WavelengthEnd"));
                    sInfo.SetSeriesName(seriesViewElement.GetAttribute("SeriesName"));
                    sInfo.SetSeriesState(seriesViewElement.GetAttribute("SeriesState"));
                    sInfo.SetSeriesColor(Convert.ToUInt32(seriesViewElement.GetAttribute("Color")));
                    sInfo.SetSeriesWidth(Convert.ToInt32(seriesViewElement.GetAttribute("Width")));
                    sInfo.SetSeriesMode(seriesViewElement.GetAttribute("Mode"));
                    sInfo.SetIsNonlinear(Convert.ToBoolean(seriesViewElement.GetAttribute("IsNonlinear")));

                    XmlNodeList children = seriesViewElement.ChildNodes;
                    IList<double> xys = new List<double>();
                    IList<double> chromaInfos = new List<double>();
                    foreach (XmlNode node2 in children)
                    {
                        XmlElement childElement = (XmlElement)node2;
                        // Every non-Chroma child is treated as a Column. Its Row texts are
                        // appended in document order, so xys holds all wavelengths followed by all
                        // values.
                        if (childElement.Name!="Chroma")
                        {
                            XmlNodeList columns = childElement.ChildNodes;
                            foreach (XmlNode node3 in columns)
                            {
                                XmlElement columnElement = (XmlElement)node3;
                                xys.Add(Convert.ToDouble(columnElement.InnerText));
                            }
                        }
                        else
                        {
                            // The Chroma block is flattened group by group, which returns the
                            // values in the order WriteToXML wrote them.
                            XmlNodeList nods = childElement.ChildNodes;
                            foreach (XmlNode node3 in nods)
                            {
                                XmlElement element = (XmlElement)node3;
                                XmlNodeList nodes = element.ChildNodes;
                                foreach (XmlNode node4 in nodes)
                                {
                                    XmlElement ele=(XmlElement)node4;
                                    chromaInfos.Add(Convert.ToDouble(ele.InnerText));
                                }
                            }
                            sInfo.SetChromaInfo(chromaInfos);
                        }
                    }
                    // Splits the flat list in half. With three rows per column, xys holds six
                    // numbers: xd gets items 0-2 and yd gets items 3-5.
                    int no = xys.Count/2;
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
            return ViewState.chroma;
        }
    }
}
