/*
 * Holds a named colour scheme: a set of drawing colours with fixed defaults, plus a list of named
 * items read from XML. The XmlNode constructor calls Initialize, which walks the node's children.
 * Initialize takes the "Name" text and passes an "Items" child to LoadItemsFromXML. That method
 * builds one clsColorSchemeItem per child node and appends it to Items, and each item reads its
 * own Name, Color and HTMLColor children. The XML loading never sets the Color properties, so they
 * keep their initializer values until a caller assigns them.
 */
using System;

namespace PPSClasses;

public class clsColorScheme
{
    public string Name { get; set; }
    /// <summary>
    /// Untyped ArrayList; LoadItemsFromXML adds clsColorSchemeItem objects to it. The setter
    /// replaces the whole list, and later loads append to whichever list is current.
    /// </summary>
    public System.Collections.ArrayList Items
    {
        get { return _Items; }
        set { _Items = value; }
    }
    private System.Collections.ArrayList _Items = new System.Collections.ArrayList();

    /// <summary>
    /// Each colour property starts from the default in its initializer.
    /// </summary>
    public System.Drawing.Color ChartLineColor { get; set; } = System.Drawing.Color.Black;

    public System.Drawing.Color WaterColor { get; set; } = System.Drawing.ColorTranslator.FromHtml("#FAFAFF");

    public System.Drawing.Color ChartColor { get; set; } = System.Drawing.ColorTranslator.FromHtml("#FFFDFA");

    public System.Drawing.Color FIRColor { get; set; } = System.Drawing.Color.Violet;

    public System.Drawing.Color AWYColor { get; set; } = System.Drawing.Color.Blue;

    public System.Drawing.Color AWYFixColor { get; set; } = System.Drawing.Color.Blue;

    public System.Drawing.Color UDWPColor { get; set; } = System.Drawing.Color.Red;

    public System.Drawing.Color APTColor { get; set; } = System.Drawing.Color.Black;

    public System.Drawing.Color RVSMColor { get; set; } = System.Drawing.Color.White;

    public System.Drawing.Color NDBColor { get; set; } = System.Drawing.Color.LimeGreen;

    public System.Drawing.Color VORColor { get; set; } = System.Drawing.Color.DarkOrange;

    public System.Drawing.Color TACANColor { get; set; } = System.Drawing.Color.DarkOrange;

    public System.Drawing.Color ZoomCrossColor { get; set; } = System.Drawing.Color.Red;

    public System.Drawing.Color BullsEyeColor { get; set; } = System.Drawing.Color.Red;

    public System.Drawing.Color RouteLineAWYColor { get; set; } = System.Drawing.Color.DarkTurquoise;

    public System.Drawing.Color RouteLineDCTColor { get; set; } = System.Drawing.Color.YellowGreen;

    public System.Drawing.Color STARColor { get; set; } = System.Drawing.Color.Pink;

    public System.Drawing.Color SIDColor { get; set; } = System.Drawing.Color.Pink;

    public System.Drawing.Color SRSColor { get; set; } = System.Drawing.Color.DarkRed;

    public System.Drawing.Color GridLineColor { get; set; } = System.Drawing.Color.Black;

    public System.Drawing.Color GreatCircleColor { get; set; } = System.Drawing.Color.Red;

    public System.Drawing.Color EropsCirclesColor { get; set; } = System.Drawing.Color.Cyan;

    public System.Drawing.Color STARLabelColor { get; set; } = System.Drawing.Color.White;

    public System.Drawing.Color SIDLabelColor { get; set; } = System.Drawing.Color.White;

    public System.Drawing.Color ConnectingAwyColor { get; set; } = System.Drawing.Color.Green;

    public System.Drawing.Color ConnectingSRSColor { get; set; } = System.Drawing.Color.Green;

    public System.Drawing.Color ArrPointsColor { get; set; } = System.Drawing.Color.White;

    public System.Drawing.Color DepPointsColor { get; set; } = System.Drawing.Color.White;

    public clsColorScheme()
    { }

    public clsColorScheme(System.Xml.XmlNode XN) : this()
    {
        Initialize(XN);
    }

    /// <summary>
    /// Public so a scheme can be reloaded. Name is overwritten, but items are appended to Items
    /// rather than replacing it, so a second load adds to those already there.
    /// </summary>
    public void Initialize(System.Xml.XmlNode XN)
    {
        try
        {
            // Children with other names fall through the switch and are ignored; if several "Name"
            // children exist, the last one wins.
            for (int a = 0, loopTo = XN.ChildNodes.Count - 1; a <= loopTo; a++)
            {
                System.Xml.XmlNode I = XN.ChildNodes[a];
                if (I is not null)
                {
                    // A null node name becomes the empty string, which matches no case.
                    switch (I.Name ?? "")
                    {
                        case "Name":
                            {
                                Name = I.InnerText.Trim();
                                break;
                            }

                        case "Items":
                            {
                                LoadItemsFromXML(I);
                                break;
                            }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a NullReferenceException from a null XN, is rethrown as a
            // plain Exception whose message is the original's full ToString text. Callers
            // therefore see only the base Exception type.
            throw new Exception(ex.ToString());
        }
    }

    private void LoadItemsFromXML(System.Xml.XmlNode XN)
    {
        try
        {
            // Every non-null child becomes an item whatever its element name; for example, an
            // Items node with three children adds three items in document order.
            for (int a = 0, loopTo = XN.ChildNodes.Count - 1; a <= loopTo; a++)
            {
                System.Xml.XmlNode I = XN.ChildNodes[a];
                if (I is not null)
                {
                    // Unlike this method, item parsing hands its errors to ErrorHandler.CatchError
                    // instead of rethrowing them here.
                    var CSI = new clsColorSchemeItem(I);
                    Items.Add(CSI);
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.ToString());
        }
    }

    /// <summary>
    /// One named entry of a scheme with two colour strings. Both strings start empty, while Name
    /// starts null until a "Name" child is read.
    /// </summary>
    public class clsColorSchemeItem
    {
        public string Name { get; set; }

        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }

        private string _Color = "";

        public string HTMLColor
        {
            get { return _HTMLColor; }
            set { _HTMLColor = value; }
        }

        private string _HTMLColor = "";

        public clsColorSchemeItem()
        { }

        public clsColorSchemeItem(System.Xml.XmlNode XN) : this()
        {
            Initialize(XN);
        }

        /// <summary>
        /// Text is trimmed before storing, so a Color child holding " Red " stores "Red";
        /// unrecognised children are ignored.
        /// </summary>
        private void Initialize(System.Xml.XmlNode XN)
        {
            try
            {
                for (int a = 0, loopTo = XN.ChildNodes.Count - 1; a <= loopTo; a++)
                {
                    System.Xml.XmlNode I = XN.ChildNodes[a];
                    if (I is not null)
                    {
                        switch (I.Name ?? "")
                        {
                            case "Name":
                                {
                                    Name = I.InnerText.Trim();
                                    break;
                                }

                            case "Color":
                                {
                                    Color = I.InnerText.Trim();
                                    break;
                                }

                            case "HTMLColor":
                                {
                                    HTMLColor = I.InnerText.Trim();
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
    }

    /// <summary>
    /// Returns null, not the scheme's Name.
    /// </summary>
    public override string ToString()
    {
        return null;
    }
}
