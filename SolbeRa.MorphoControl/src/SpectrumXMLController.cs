/*
 * Saves and loads spectrum series as XML. WriteToXML fills the inherited XmlDocument and saves it
 * to path s. The document holds a header (company, current user, time), the chart axis settings
 * from chartList, the series count, and one Series element per ISeriesInfo carrying its attributes
 * and two Columns of Row values. ReadXML loads such a file, rebuilds a SeriesInfo from the
 * attributes and rows of each Series element, and reports the spectrum view.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// 针对普通光谱仪的XML控制类，可以通过此类保存光谱数据
    /// </summary>
    class SpectrumXMLController : XMLController
    {
        /// <summary>
        /// 方法继承了XMLController
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sList"></param>
        /// <param name="chartList"></param>
        public override void WriteToXML(String s, IList<ISeriesInfo> sList, System.Collections.Generic.IList<IList<string>> chartList)
        {
            seriesInfoList = sList;
            int CountSeriesNumber = seriesInfoList.Count;//光谱序列个数
            //XML文件操作
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");
            // xmlDoc is the instance's shared document. A second WriteToXML on the same instance
            // would append a second declaration and root, which XmlDocument does not allow.
            xmlDoc.AppendChild(xmldecl);
            // The root, the header elements and each Series use this namespace; ReadXML and
            // XMLController.ReadXML find the root through it.
            XmlElement root = xmlDoc.CreateElement("SpectrumView", "http://www.spectrum-view.example/morpho");
            xmlDoc.AppendChild(root);
            /*添加公司信息*/
            XmlElement company = xmlDoc.CreateElement("Company", "http://www.spectrum-view.example/morpho");
            company.InnerText = "SolbeRa";
            root.AppendChild(company);
            /*添加用户信息*/
            XmlElement user = xmlDoc.CreateElement("User", "http://www.spectrum-view.example/morpho");
            user.InnerText = Environment.UserName;
            root.AppendChild(user);
            /*添加时间信息*/
            XmlElement time = xmlDoc.CreateElement("DateTime", "http://www.spectrum-view.example/morpho");
            time.InnerText = DateTime.Now.ToString();
            root.AppendChild(time);
            /*添加坐标轴信息*/
            XmlElement chart = xmlDoc.CreateElement("Chart");
            IList<string> AxisName = new List<string>();
            AxisName.Add("BottomAxis");
            AxisName.Add("LeftAxis");
            IList<string> axisPara = new List<string>();
            axisPara.Add("Minimum");
            axisPara.Add("Maximun");
            axisPara.Add("Increment");
            // chartList[0] describes the bottom axis and chartList[1] the left axis. Entry 0 of
            // each is the title, and entries 1 to 3 map in order to Minimum, Maximun and
            // Increment. Each inner list may therefore hold at most four strings, and a list
            // holding only a title produces no child elements.
            for (int coordinateIndex = 0; coordinateIndex < AxisName.Count; ++coordinateIndex)
            {
                XmlElement coordinate = xmlDoc.CreateElement(AxisName[coordinateIndex]);
                coordinate.SetAttribute("Title", chartList[coordinateIndex][0]);
                for (int axisParaIndex = 1; axisParaIndex < chartList[coordinateIndex].Count; ++axisParaIndex)
                {
                    XmlElement item = xmlDoc.CreateElement(axisPara[axisParaIndex - 1]);
                    item.InnerText = chartList[coordinateIndex][axisParaIndex];
                    coordinate.AppendChild(item);
                }
                chart.AppendChild(coordinate);
            }
            /*添加坐标中光谱个数*/
            XmlElement seriesNumber = xmlDoc.CreateElement("SeriesNumber");
            seriesNumber.InnerText = CountSeriesNumber.ToString();
            chart.AppendChild(seriesNumber);
            root.AppendChild(chart);
            // The Series ID is the series' position in sList; ReadXML does not read it back and
            // relies on document order instead.
            for (int index = 0; index < CountSeriesNumber; ++index)
            {
                XmlElement series = xmlDoc.CreateElement("Series", "http://www.spectrum-view.example/morpho");
                series.SetAttribute("ID", index.ToString());
                series.SetAttribute("SeriesName", seriesInfoList[index].GetSeriesName());
                // Color, Width, IntegrationTime and Average are written with ToString and parsed
                // back with Convert in ReadXML, both under the current culture.
                series.SetAttribute("Color", seriesInfoList[index].GetSeriesColor().ToString());
                series.SetAttribute("Width", seriesInfoList[index].GetSeriesWidth().ToString());
                series.SetAttribute("Mode", seriesInfoList[index].GetSeriesMode());
                series.SetAttribute("IsNonlinear", seriesInfoList[index].IsNonlinear().ToString());
                series.SetAttribute("SeriesState", seriesInfoList[index].GetSeriesState());
                series.SetAttribute("SpectrometerName", seriesInfoList[index].GetSpectrometerName());
                series.SetAttribute("SerialNumber", seriesInfoList[index].GetSpectrometerSeiralNumber());
                series.SetAttribute("WavelengthStart", seriesInfoList[index].GetWavelengthRangeStart());
                series.SetAttribute("WavelengthEnd", seriesInfoList[index].GetWavelengthRangeEnd());
                // The unit is always written as nm, and ReadXML does not read it back.
                series.SetAttribute("WavelengthUnit", "nm");
                series.SetAttribute("IntegrationTime", seriesInfoList[index].GetIntegrationTime().ToString());
                series.SetAttribute("IntegrationTimeUnit", seriesInfoList[index].GetIntegrationTimeUnit());
                series.SetAttribute("Average", seriesInfoList[index].GetAverage().ToString());
                series.SetAttribute("Bxr", seriesInfoList[index].GetWindowsOfBox().ToString());
                IList<string> title = new List<string>();
                title.Add("Wavelength");
                title.Add("Value");
                IList<double[]> data = new List<double[]>();
                data.Add(seriesInfoList[index].GetWavelength());
                data.Add(seriesInfoList[index].GetCounts());
                // The row count comes from the wavelength array, so the counts array must be at
                // least as long; extra counts are not written.
                int length = data[0].Length;
                for (int colunmIndex = 0; colunmIndex < title.Count; ++colunmIndex)
                {
                    XmlElement column = xmlDoc.CreateElement("Column");
                    column.SetAttribute("ID", colunmIndex.ToString());
                    column.SetAttribute("Title", title[colunmIndex].ToString());
                    for (int rowIndex = 0; rowIndex < length; ++rowIndex)
                    {
                        XmlElement row = xmlDoc.CreateElement("Row");
                        row.SetAttribute("ID", rowIndex.ToString());
                        // Values are rounded to two decimals, so a save-and-load round trip keeps
                        // only that precision; for example, 532.4567 is written as 532.46.
                        row.InnerText = data[colunmIndex][rowIndex].ToString("0.00");
                        column.AppendChild(row);
                    }
                    series.AppendChild(column);
                }
                root.AppendChild(series);
            }
            xmlDoc.Save(s);
        }

        /// <summary>
        /// 方法继承了XMLController
        /// </summary>
        /// <param name="s"></param>
        /// <param name="seriesInformationList"></param>
        public override ViewState ReadXML(string s, ref IList<ISeriesInfo> seriesInformationList)
        {
            // The caller's list is replaced, not appended to, even when the file holds no Series.
            seriesInformationList = new List<ISeriesInfo>();
            xmlDoc.Load(s);
            XmlNamespaceManager xn = new XmlNamespaceManager(xmlDoc.NameTable);
            xn.AddNamespace("ns", "http://www.spectrum-view.example/morpho");
            // If the file has no SpectrumView root in this namespace, root is null and the next
            // line throws NullReferenceException.
            XmlNode root = xmlDoc.SelectSingleNode("/ns:SpectrumView", xn);
            XmlNodeList childNodes = root.ChildNodes;
            foreach (XmlNode xmlNode in childNodes)
            {
                // Every child of the root is cast to XmlElement, so a comment or processing
                // instruction at that level throws InvalidCastException.
                XmlElement xmlElement1 = (XmlElement)xmlNode;
                // Company, User, DateTime and Chart are skipped; only unprefixed Series elements
                // become series.
                if (xmlElement1.Name == "Series")
                {
                    ISeriesInfo seriesInfo = new SeriesInfo();
                    // A missing attribute comes back as an empty string, on which Convert.ToInt32
                    // throws FormatException.
                    seriesInfo.SetSpectrometerParas(Convert.ToInt32(xmlElement1.GetAttribute("Average")),
                        Convert.ToInt32(xmlElement1.GetAttribute("Bxr")), Convert.ToInt32(xmlElement1.GetAttribute("IntegrationTime")), xmlElement1.GetAttribute("IntegrationTimeUnit"));
                    seriesInfo.SetSpectrometerInfos(xmlElement1.GetAttribute("SpectrometerName"),
                        xmlElement1.GetAttribute("SerialNumber"), xmlElement1.GetAttribute("WavelengthStart"), xmlElement1.GetAttribute("WavelengthEnd"));
                    seriesInfo.SetSeriesName(xmlElement1.GetAttribute("SeriesName"));
                    seriesInfo.SetSeriesState(xmlElement1.GetAttribute("SeriesState"));
                    seriesInfo.SetSeriesColor(Convert.ToUInt32(xmlElement1.GetAttribute("Color")));
                    seriesInfo.SetSeriesWidth(Convert.ToInt32(xmlElement1.GetAttribute("Width")));
                    seriesInfo.SetSeriesMode(xmlElement1.GetAttribute("Mode"));
                    seriesInfo.SetIsNonlinear(Convert.ToBoolean(xmlElement1.GetAttribute("IsNonlinear")));
                    XmlNodeList xmlNodeList = xmlElement1.ChildNodes;
                    IList<Double> lists = new List<double>();
                    // Collects the Row values of both Columns into one list in document order, so
                    // the Wavelength rows come first and the Value rows follow.
                    foreach (XmlNode xmlNode2 in xmlNodeList)
                    {
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        XmlNodeList xmlNodeList2 = xmlElement2.ChildNodes;
                        foreach (XmlNode xmlNode3 in xmlNodeList2)
                        {
                            XmlElement xmlElement3 = (XmlElement)xmlNode3;
                            lists.Add(Convert.ToDouble(xmlElement3.InnerText));
                        }
                    }
                    // Splits the flat list in half. With 3 rows per column there are 6 values:
                    // wavelength takes entries 0 to 2 and counts takes entries 3 to 5. An odd
                    // total drops the last value.
                    int length = lists.Count / 2;
                    double[] wavelength = new double[length];
                    double[] counts = new double[length];
                    for (int i = 0; i < length; ++i)
                    {
                        wavelength[i] = lists[i];
                        counts[i] = lists[length + i];
                    }
                    seriesInfo.SetXYValues(wavelength, counts);
                    seriesInformationList.Add(seriesInfo);
                }

            }
            // Always reports the spectrum view, whatever was read.
            return ViewState.spectrum;
        }
    }
}
