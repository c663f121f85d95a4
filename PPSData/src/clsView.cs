/*
 * Holds the display and load switches of one named view and fills them from an XML node.
 * Initialize reads the node's "Name" child and hands its "Items" child to LoadItemsFromXML, which
 * passes each item to SetValue. Each item carries its own "Name" and "Value" children and sets the
 * one property whose lowercased name matches. Properties that the XML does not mention keep the
 * defaults given on their declarations, so a view node only needs the switches it changes. Any
 * exception during parsing is rethrown as a plain Exception carrying the original's text.
 */
using System;
using System.Xml;

namespace PPSData
{
    public class clsView
    {
        /// <summary>
        /// Leaves every property at its declared default, for views built in code rather than from
        /// XML.
        /// </summary>
        public clsView() {
        }
        /// <summary>
        /// Runs the parameterless constructor first, then Initialize on XN.
        /// </summary>
        public clsView(XmlNode XN) : this()
        {
            Initialize(XN);
        }

        /// <summary>
        /// Set from the root node's Name child, trimmed; stays empty when that child is absent.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// This first group defaults to false and is turned on only by an item whose Value is
        /// anything other than "false".
        /// </summary>
        public bool DrawEropsCircles { get; set; } = false;

        public bool DrawTerminalNDB { get; set; } = false;

        public bool DrawTerminalVOR { get; set; } = false;

        public bool LoadGRIDMora { get; set; } = false;

        public bool DrawFIR { get; set; } = false;

        public bool DrawRestrAreas { get; set; } = false;

        public bool DrawVulcAshAreas { get; set; } = false;
        public bool DrawPAXInfo { get; set; } = false;

        // Defaults are here...worked based on all previous code

        public bool DrawGreatCircle { get; set; } = true;

        /// <summary>
        /// This group, together with DrawGreatCircle above it, defaults to true; DrawWind is the
        /// one false default among them.
        /// </summary>
        public bool DrawChart { get; set; } = true;

        public bool DrawChartLine { get; set; } = true;

        public bool DrawErops60 { get; set; } = true;

        public bool DrawErops120 { get; set; } = true;

        public bool DrawEtops0 { get; set; } = true;

        public bool DrawEtops1 { get; set; } = true;

        public bool DrawEtops2 { get; set; } = true;

        public bool DrawAPT { get; set; } = true;

        public bool DrawAirway { get; set; } = true;

        public bool DrawConnectingAirway { get; set; } = true;

        public bool DrawNDB { get; set; } = true;

        public bool DrawVOR { get; set; } = true;

        public bool DrawTACAN { get; set; } = true;

        public bool DrawMNPS { get; set; } = true;

        public bool DrawRVSM { get; set; } = true;

        public bool DrawUDWP { get; set; } = true;

        public bool DrawAWYFix { get; set; } = true;

        public bool DrawSRS { get; set; } = true;

        public bool DrawConnectingSRS { get; set; } = true;

        public bool DrawCDR { get; set; } = true;

        public bool DrawSIDSTAR { get; set; } = true;
        public bool DrawWind { get; set; } = false;
        public bool DrawRouteLabels { get; set; } = true;

        /// <summary>
        /// SetValue has no case for this property, so it keeps this string unless code assigns it.
        /// </summary>
        public string DrawRestrAreaTypes { get; set; } = "ACDMPRTWU";

        public bool LoadNAT { get; set; } = true;

        public bool DrawDepPoints { get; set; } = true;

        public bool DrawArrPoints { get; set; } = true;

        public bool DrawRouteLine { get; set; } = true;

        /// <summary>
        /// Walks the direct children of XN by index and acts only on "Name" and "Items", matched
        /// case-sensitively; other children are skipped. Calling it again with another node
        /// overwrites only the values that node supplies.
        /// </summary>
        public void Initialize(XmlNode XN)
        {
            try
            {
                var lastIndex = XN.ChildNodes.Count - 1;
                for (int x = 0; x <= lastIndex; x++)
                {
                    var XNode = XN.ChildNodes[x];
                    if (XNode is object)
                    {
                        switch (XNode.Name ?? "")
                        {
                            case "Name":
                                {
                                    Name = XNode.InnerText.Trim();
                                    break;
                                }

                            case "Items":
                                {
                                    LoadItemsFromXML(XNode);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Treats every child of the Items node as one item and passes it to SetValue in document
        /// order, so a later item for the same switch overrides an earlier one.
        /// </summary>
        private void LoadItemsFromXML(XmlNode XN)
        {
            try
            {
                var lastIndex = XN.ChildNodes.Count - 1;
                for (int x = 0; x <= lastIndex; x++)
                {
                    var XNode = XN.ChildNodes[x];
                    if (XNode is object)
                        SetValue(XNode);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reads one item's Name and Value children, in either order, then assigns the matching
        /// property. If a child appears twice, the later one wins.
        /// </summary>
        private void SetValue(XmlNode XN)
        {
            XmlNode XNode;
            string Name = null;
            // An item without a Value child therefore sets its property to false.
            bool Value = false;
            try
            {
                var lastIndex = XN.ChildNodes.Count - 1;
                for (int x = 0; x <= lastIndex; x++)
                {
                    XNode = XN.ChildNodes[x];
                    if (XNode is object)
                    {
                        switch (XNode.Name ?? "")
                        {
                            case "Name":
                                {
                                    Name = XNode.InnerText.Trim();
                                    break;
                                }

                            case "Value":
                                {
                                    // Only the text "false", after trimming and ignoring case,
                                    // gives false; "0", "no" or an empty Value all give true.
                                    if ((XNode.InnerText.Trim().ToLower() ?? "") == "false")
                                        Value = false;
                                    else
                                        Value = true;
                                    break;
                                }
                        }
                    }
                }
                // Property names match ignoring case, and an unknown name changes nothing. An item
                // with no Name child leaves Name null, so ToLower throws and the load stops
                // through the wrappers, with items already applied left set.
                switch (Name.ToLower() ?? "")
                {
                    case "drawgreatcircle":
                        {
                            DrawGreatCircle = Value;
                            break;
                        }

                    case "drawchart":
                        {
                            DrawChart = Value;
                            break;
                        }

                    case "drawchartline":
                        {
                            DrawChartLine = Value;
                            break;
                        }

                    // draweropscircles has its own switch, separate from drawerops60 and
                    // drawerops120.
                    case "draweropscircles":
                        {
                            DrawEropsCircles = Value;
                            break;
                        }

                    case "drawerops60":
                        {
                            DrawErops60 = Value;
                            break;
                        }

                    case "drawerops120":
                        {
                            DrawErops120 = Value;
                            break;
                        }

                    case "drawapt":
                        {
                            DrawAPT = Value;
                            break;
                        }

                    case "drawairway":
                        {
                            DrawAirway = Value;
                            break;
                        }

                    case "drawconnectingairway":
                        {
                            DrawConnectingAirway = Value;
                            break;
                        }

                    case "drawndb":
                        {
                            DrawNDB = Value;
                            break;
                        }

                    // The terminal NDB and VOR switches have their own keys, separate from drawndb
                    // and drawvor.
                    case "drawterminalndb":
                        {
                            DrawTerminalNDB = Value;
                            break;
                        }

                    case "drawvor":
                        {
                            DrawVOR = Value;
                            break;
                        }

                    case "drawterminalvor":
                        {
                            DrawTerminalVOR = Value;
                            break;
                        }

                    case "drawtacan":
                        {
                            DrawTACAN = Value;
                            break;
                        }

                    case "drawmnps":
                        {
                            DrawMNPS = Value;
                            break;
                        }

                    case "drawrvsm":
                        {
                            DrawRVSM = Value;
                            break;
                        }

                    case "drawudwp":
                        {
                            DrawUDWP = Value;
                            break;
                        }

                    case "drawawyfix":
                        {
                            DrawAWYFix = Value;
                            break;
                        }

                    case "drawsrs":
                        {
                            DrawSRS = Value;
                            break;
                        }

                    case "drawconnectingsrs":
                        {
                            DrawConnectingSRS = Value;
                            break;
                        }

                    case "drawcdr":
                        {
                            DrawCDR = Value;
                            break;
                        }

                    // The load switches, loadgridmora and loadnat, are read the same way as the
                    // draw switches.
                    case "loadgridmora":
                        {
                            LoadGRIDMora = Value;
                            break;
                        }

                    case "drawfir":
                        {
                            DrawFIR = Value;
                            break;
                        }

                    case "loadnat":
                        {
                            LoadNAT = Value;
                            break;
                        }

                    case "drawdeppoints":
                        {
                            DrawDepPoints = Value;
                            break;
                        }

                    case "drawarrpoints":
                        {
                            DrawArrPoints = Value;
                            break;
                        }

                    case "drawrouteline":
                        {
                            DrawRouteLine = Value;
                            break;
                        }
                    case "drawpaxinfo":
                        {
                            DrawPAXInfo = Value;
                            break;
                        }
                    case "drawwind":
                        {
                            DrawWind = Value;
                            break;
                        }
                    case "drawroutelabels":
                        {
                            DrawRouteLabels = Value;
                            break;
                        }
                    // drawetops0, drawetops1 and drawetops2 set separate switches; no single key
                    // sets all three.
                    case "drawetops0":
                        {
                            DrawEtops0 = Value;
                            break;
                        }
                    case "drawetops1":
                        {
                            DrawEtops1 = Value;
                            break;
                        }
                    case "drawetops2":
                        {
                            DrawEtops2 = Value;
                            break;
                        }
                    case "drawsidstar":
                        {
                            DrawSIDSTAR = Value;
                            break;
                        }
                    case "drawrestrareas":
                        {
                            DrawRestrAreas = Value;
                            break;
                        }
                    case "drawvulcashareas":
                        {
                            DrawVulcAshAreas = Value;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The original's ToString text becomes the new message, keeping its stack trace
                // readable even though no inner exception is attached.
                throw new Exception(ex.ToString());
            }
        }
    }
}
