/*
 * Saves a set of plotted series and two axis settings to an XML file, and rebuilds series from
 * such a file. WriteToXML puts header fields, a Chart element and one Series element per series
 * under a namespaced SequenceView root. Each Series carries its settings as attributes and its
 * data as two Column elements made of Row values. ReadXML loads the file, visits the root's
 * children and turns each Series element back into a SeriesInfo by reversing that attribute and
 * column layout; the header and Chart elements are not read back.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SolbeRa.MorphoControl
{
    class SequenceXMLController : XMLController
    {
               
        /// <summary>
        /// s is the output path. chartList needs at least two entries, bottom axis then left axis,
        /// each holding a title followed by at most three values.
        /// </summary>
        public override void WriteToXML(string s,IList<ISeriesInfo> sList, IList<IList<string>> chartList)
        {
            seriesInfoList = sList;
            int n = seriesInfoList.Count;

            // The declaration names gb2312, and XmlDocument.Save writes the file in the encoding
            // given by the declaration.
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");
            xmlDoc.AppendChild(xmldecl);

            // The root and header elements use the namespace URI that ReadXML binds to its ns
            // prefix; the root lookup there depends on this match.
            XmlElement PView = xmlDoc.CreateElement("SequenceView", "http://www.solbera.example/morpho");
            xmlDoc.AppendChild(PView);

            XmlElement cpElem = xmlDoc.CreateElement("Company", "http://www.solbera.example/morpho");
            cpElem.InnerText = "SolbeRa";
            PView.AppendChild(cpElem);

            XmlElement userElem = xmlDoc.CreateElement("User", "http://www.solbera.example/morpho");
            userElem.InnerText = Environment.UserName;
            PView.AppendChild(userElem);

            XmlElement dateTimeElem = xmlDoc.CreateElement("DateTime", "http://www.solbera.example/morpho");
            dateTimeElem.InnerText = DateTime.Now.ToString();
            PView.AppendChild(dateTimeElem);

            // Chart and its children are created without a namespace, unlike the root, so the
            // saved file gives them an empty default namespace.
            XmlElement chartElem = xmlDoc.CreateElement("Chart");
            IList<string> title = new List<string>();
            title.Add("BottomAxis");
            title.Add("LeftAxis");

            IList<string> child = new List<string>();
            child.Add("Minimum");
            child.Add("Maximun");
            child.Add("Increment");

            for (int i = 0; i < title.Count; i++)
            {
                XmlElement elem = xmlDoc.CreateElement(title[i]);
                elem.SetAttribute("Title", chartList[i][0]);
               
                // Entry 0 of each axis list became the Title attribute. Entries from 1 on map to
                // child names by position: 1 to Minimum, 2 to Maximun, 3 to Increment.
                for (int j = 1; j < chartList[i].Count; j++)
                {
                    XmlElement childElem = xmlDoc.CreateElement(child[j-1]);
                    childElem.InnerText = chartList[i][j];
                    elem.AppendChild(childElem);
                }
                chartElem.AppendChild(elem);
            }

            // SeriesNumber records how many Series elements follow.
            XmlElement snElem = xmlDoc.CreateElement("SeriesNumber");
            snElem.InnerText = n.ToString();
            chartElem.AppendChild(snElem);

            PView.AppendChild(chartElem);

            // Series 
            for (int j = 0; j < n; j++)
            {
                XmlElement sElem = xmlDoc.CreateElement("Series", "http://www.solbera.example/morpho");
                
                IList<String> tag = new List<String>();
                tag.Add("Time");
                tag.Add("Value");

                IList<double[]> xy = new List<double[]>();
                // Column 0, titled Time, is filled from the wavelength array and column 1, titled
                // Value, from the counts. Both columns take as many rows as the wavelength array
                // has.
                xy.Add(seriesInfoList[j].GetWavelength());
                xy.Add(seriesInfoList[j].GetCounts());

                int num = xy[0].Length;

                sElem.SetAttribute("ID", j.ToString());
                sElem.SetAttribute("SeriesName",seriesInfoList[j].GetSeriesName());
                sElem.SetAttribute("Color",seriesInfoList[j].GetSeriesColor().ToString());
                sElem.SetAttribute("Width",seriesInfoList[j].GetSeriesWidth().ToString());
                sElem.SetAttribute("Mode",seriesInfoList[j].GetSeriesMode());
                sElem.SetAttribute("Channel", seriesInfoList[j].GetSeriesChannel());
                sElem.SetAttribute("IsNonlinear", seriesInfoList[j].IsNonlinear().ToString());
                sElem.SetAttribute("SeriesState", seriesInfoList[j].GetSeriesState());
                sElem.SetAttribute("SpectrometerName",seriesInfoList[j].GetSpectrometerName());
                sElem.SetAttribute("SerialNumber", seriesInfoList[j].GetSpectrometerSeiralNumber());
                // TimeStart and TimeEnd are the first and last entries of the wavelength array, so
                // an empty array throws here.
                sElem.SetAttribute("TimeStart", xy[0][0].ToString());
                sElem.SetAttribute("TimeEnd", xy[0][num - 1].ToString());
                sElem.SetAttribute("TimeUnit", "ms");
                sElem.SetAttribute("IntegrationTime", seriesInfoList[j].GetIntegrationTime().ToString());
                sElem.SetAttribute("IntegrationTimeUnit", seriesInfoList[j].GetIntegrationTimeUnit());
                sElem.SetAttribute("Average", seriesInfoList[j].GetAverage().ToString());
                sElem.SetAttribute("Bxr", seriesInfoList[j].GetWindowsOfBox().ToString());
                
                for (int i = 0; i < tag.Count; i++)
                {
                    XmlElement xyElem = xmlDoc.CreateElement("Column");
                    xyElem.SetAttribute("ID", i.ToString());
                    xyElem.SetAttribute("Title", tag[i].ToString());

                    for (int k = 0; k < num; k++)
                    {
                        XmlElement rowElem = xmlDoc.CreateElement("Row");
                        rowElem.SetAttribute("ID", k.ToString());
                        // Format the number
                        rowElem.InnerText = xy[i][k].ToString("0.00");
                        xyElem.AppendChild(rowElem);
                    }
                    sElem.AppendChild(xyElem);
                }
                PView.AppendChild(sElem);
            }
            // Save writes to path s, replacing any file already there.
            xmlDoc.Save(s);
        }
        public override ViewState ReadXML(string s,ref IList<ISeriesInfo> seriesInformationList)
        {
            // The caller's list is replaced by a new one, not cleared or appended to.
            seriesInformationList = new List<ISeriesInfo>();

            xmlDoc.Load(s);

            // An XPath name without a prefix matches only elements in no namespace, so the prefix
            // ns is bound to the URI WriteToXML gives the root. If no such root exists, rootNode
            // is null and reading its children throws.
            XmlNamespaceManager manager = new XmlNamespaceManager(xmlDoc.NameTable);
            manager.AddNamespace("ns", "http://www.solbera.example/morpho");

            // Get SequenceView root node
            XmlNode rootNode = xmlDoc.SelectSingleNode("/ns:SequenceView", manager);
            XmlNodeList xlist = rootNode.ChildNodes;
            
            foreach (XmlNode node in xlist)
            {
                
                // Each child of the root is cast to XmlElement and only those named Series are
                // rebuilt, so Company, User, DateTime and Chart are skipped.
                XmlElement xe = (XmlElement)node;
                if (xe.Name == "Series")
                {
                    ISeriesInfo s2 = new SeriesInfo();
                    // GetAttribute returns an empty string for a missing attribute, and
                    // Convert.ToInt32 rejects that with a FormatException, so a Series lacking any
                    // of these numeric attributes ends the read.
                    s2.SetSpectrometerParas(Convert.ToInt32(xe.GetAttribute("Average")), Convert.ToInt32(xe.GetAttribute("Bxr")), Convert.ToInt32(xe.GetAttribute("IntegrationTime")), xe.GetAttribute("IntegrationTimeUnit"));
                    s2.SetSpectrometerInfos(xe.GetAttribute("SpectrometerName"),xe.GetAttribute("SerialNumber"),xe.GetAttribute("TimeStart"),xe.GetAttribute("TimeEnd"));
                    s2.SetSeriesName(xe.GetAttribute("SeriesName"));
                    s2.SetSeriesState(xe.GetAttribute("SeriesState"));
                    // Color must hold unsigned integer text, as written by WriteToXML.
                    s2.SetSeriesColor(Convert.ToUInt32(xe.GetAttribute("Color")));
                    s2.SetSeriesWidth(Convert.ToInt32(xe.GetAttribute("Width")));
                    s2.SetSeriesMode(xe.GetAttribute("Mode"));
                    s2.SetIsNonlinear(Convert.ToBoolean(xe.GetAttribute("IsNonlinear")));
                    s2.SetSeriesChannel(xe.GetAttribute("Channel"));
                    XmlNodeList row = xe.ChildNodes;
                    IList<double> value = new List<double>();
                    // The Row texts of both columns go into one flat list in document order: all
                    // Time rows first, then all Value rows.
                    foreach(XmlNode no in row)
                    {
                        XmlElement ce = (XmlElement)no;
                        XmlNodeList valueList = ce.ChildNodes;
                        foreach(XmlNode noo in valueList)
                        {
                            XmlElement ceo = (XmlElement)noo;
                            value.Add(Convert.ToDouble(ceo.InnerText));
                        }
                    }

                    // The flat list is split in half, which assumes both columns have the same row
                    // count. Example: three rows per column give six values and num = 3, so
                    // wavelength gets value[0..2] and counts gets value[3..5]. An odd total leaves
                    // the last value unused.
                    int num = value.Count / 2;
                    double[] wavelength = new double[num];
                    double[] counts = new double[num];

                    for (int i = 0; i < num; i++)
                    {
                        wavelength[i] = value[i];
                        counts[i] = value[num + i];
                    }

                    s2.SetXYValues(wavelength, counts);

                    seriesInformationList.Add(s2);
                }
            }           
            // The return value tells the caller the file held a sequence view.
            return ViewState.sequence;
        }
    }
}
