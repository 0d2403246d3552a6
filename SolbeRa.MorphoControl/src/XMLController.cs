/*
 * Base XML controller. It holds one XmlDocument per instance, with no resolver so that external
 * references are not fetched, plus the series list that subclasses fill. WriteToXML does nothing
 * here. ReadXML loads the file only to recognise its kind from the root element, then hands the
 * file to a new controller of that kind, which loads it again into its own document.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// XML控制类，有利于方法的扩充，也有助于避免不必要的错误
    /// </summary>
    class XMLController
    {
        /// <summary>
        /// XML文件操作
        /// </summary>
        protected XmlDocument xmlDoc;
        /// <summary>
        /// 序列信息列表
        /// </summary>
        protected IList<ISeriesInfo> seriesInfoList;
        /// <summary>
        /// XML控制类默认构造方法
        /// </summary>
        public XMLController()
        {
            xmlDoc = new XmlDocument();
            // A null XmlResolver stops the document from fetching external DTDs or entities while
            // loading.
            xmlDoc.XmlResolver = null;
        }
        /// <summary>
        /// 将文件另存为
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sList"></param>
        /// <param name="chartList"></param>
        public virtual void WriteToXML(String s, IList<ISeriesInfo> sList, System.Collections.Generic.IList<IList<string>> chartList)
        {
        }

        /// <summary>
        /// Returns the view that matches the file's kind. If no known root matches, it returns
        /// spectrum and leaves seriesInformationList unchanged.
        /// </summary>
        public virtual ViewState ReadXML(String s, ref IList<ISeriesInfo> seriesInformationList)
        {
            ViewState v = ViewState.spectrum;
            XMLController c = new XMLController();
            xmlDoc.Load(s);
            XmlNamespaceManager xn = new XmlNamespaceManager(xmlDoc.NameTable);
            // Each root is matched in the namespace its controller writes; a root with the same
            // name but no namespace is not matched.
            xn.AddNamespace("ns","http://www.spectrum-view.example/morpho");
            // RamanView and ChromaView share the sp namespace; SequenceView uses its own sq
            // namespace.
            xn.AddNamespace("sp", "http://schemas.spectra.example/morpho");
            xn.AddNamespace("sq", "http://www.solbera.example/morpho");
            // Roots are tested in the order spectrum, raman, chroma, sequence, and the first match
            // wins.
            if (xmlDoc.SelectSingleNode("/ns:SpectrumView",xn) != null)
            {
                v = ViewState.spectrum;
                // v comes from the detected root, not from the delegate's return value.
                c = new SpectrumXMLController();
                c.ReadXML(s, ref seriesInformationList);
            }
            else
                if (xmlDoc.SelectSingleNode("/sp:RamanView",xn) != null)
                {
                    v = ViewState.raman;
                    c = new RamanXMLController();
                    c.ReadXML(s, ref seriesInformationList);

                }
                else
                    if (xmlDoc.SelectSingleNode("/sp:ChromaView", xn) != null)
                    {
                        v = ViewState.chroma;
                        c = new ChromaXMLController();
                        c.ReadXML(s, ref seriesInformationList);
                    }
                    else
                        if (xmlDoc.SelectSingleNode("/sq:SequenceView", xn) != null)
                        {
                            v = ViewState.sequence;
                            c = new SequenceXMLController();
                            c.ReadXML(s, ref seriesInformationList);
                        }
            return v;
        }
    }
}
