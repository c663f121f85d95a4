/*
 * Loads an XML file or string into a read-only XPathDocument and steps through matching nodes.
 * FindFirst selects every descendant matching a path from the document root and moves to the first
 * match. FindNext advances, and Name, Value and Current read the node reached. FindFirst must come
 * before the readers. Load errors are shown in a message box and leave the navigator unset.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Microsoft.VisualBasic;

namespace FastRouting
{
    /// <summary>
    /// Busy navigating XML thingee
    /// </summary>
    public class clsXMLNavigator
    {

        private XPathNavigator XPN;
        private XPathNodeIterator XPNI;
        private string pPath;

        public clsXMLNavigator(string Filename)
        {
            try
            {
                Initialize(Filename);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        public clsXMLNavigator(System.IO.StringReader XMLStringReader)
        {
            try
            {
                Initialize(XMLStringReader);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void Initialize(string filename)
        {
            try
            {
                var sr = System.IO.File.OpenText(filename);
                var Buf = sr.ReadToEnd();
                sr.Close();

                Initialize(new System.IO.StringReader(Buf));
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void Initialize(System.IO.StringReader sr)
        {
            try
            {
                // DTDs are parsed, but with no resolver any external resources they reference are
                // not fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                using (var reader = XmlReader.Create(sr, settings))
                {
                    var xpd = new XPathDocument(reader);
                    XPN = xpd.CreateNavigator();
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        public bool FindFirst(string Path)
        {
            pPath = Path;
            // The path is prefixed with "descendant::", so a name such as "Waypoint" matches at
            // any depth below the root.
            XPNI = XPN.Select("descendant::" + pPath);
            return FindNext();
        }

        public bool FindNext()
        {
            return XPNI.MoveNext();
        }

        public string Name()
        {
            return XPNI.Current.Name;
        }

        public string Value()
        {
            // XPathNavigator.Value returns the concatenated text of the node and all its
            // descendants.
            return XPNI.Current.Value;
        }

        public XPathNavigator Current()
        {
            return XPNI.Current;
        }

    }
}
