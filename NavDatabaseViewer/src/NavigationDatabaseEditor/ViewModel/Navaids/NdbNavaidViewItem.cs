/*
 * Presents an NDB navaid entity as a display row. Each member forwards to the wrapped entity, or
 * returns an empty string, zero or null when the row was built without one. The raw class code is
 * also turned into readable text by a static decoder, which NavaidClassText calls.
 */
using System;
using System.Globalization;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabaseEditor.ViewModel.Navaids
{
    public class NdbNavaidViewItem : NavaidViewItemBaseClass
    {
        /// <summary>
        /// Null is accepted, and the properties below then return their fallback values.
        /// </summary>
        public NdbNavaidViewItem(ENDBNavaid ndbNavaid)
        {
            NdbNavaid = ndbNavaid;
        }

        #region Properties

        /// <summary>
        /// Read-only after construction, so an existing row cannot be pointed at another entity.
        /// </summary>
        public ENDBNavaid NdbNavaid { get; }

        public override string Identifier
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.Identifier;
                }

                return string.Empty;
            }
        }

        public override string UIR
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.UIR;
                }

                return string.Empty;
            }
        }

        public override string FIR
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.FIR;
                }

                return string.Empty;
            }
        }

        public override ISphericalCoordinate Position
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.Position;
                }

                return null;
            }
        }

        public override string ICAO
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.ICAO;
                }

                return string.Empty;
            }
        }

        public override int Id
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.Id;
                }

                return 0;
            }
        }

        public override int PointId
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.PointId;
                }

                return 0;
            }
        }

        public override double MagneticVariation
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.MagneticVariation;
                }

                return 0;
            }
        }

        public override string Frequency
        {
            get
            {
                if (NdbNavaid != null)
                {
                    // Invariant culture keeps a '.' decimal separator whatever the user's regional
                    // settings are.
                    return NdbNavaid.FrequencyValue.ToString(CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }
        }

        public override string Name
        {
            get
            {
                if (NdbNavaid != null)
                {
                    return NdbNavaid.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// A plain flag with no link to the entity. It starts false and is set by whoever builds
        /// the row.
        /// </summary>
        public override bool IsTerminalPoint
        {
            get; set;
        }

        /// <summary>
        /// Exposes the entity itself as the point, so it is null when the row wraps no entity.
        /// </summary>
        public override IPoint Point => NdbNavaid;

        public string NavaidClass
        {
            get
            {
                if (NdbNavaid != null)
                {
                    // The raw code string. When there is no entity it is empty, and
                    // NavaidClassText is then empty too.
                    return NdbNavaid.NavAidClass;
                }

                return string.Empty;
            }
        }

        public string NavaidClassText
        {
            get
            {
                // Recomputed from the raw class code on every read.
                return GetNavaidClassText(NavaidClass);
            }
        }

        #endregion

        /// <summary>
        /// Reads at most the first five characters of the class code and puts each recognised
        /// meaning on its own line. Position two is trimmed and gives a marker type, position three
        /// (also trimmed) a power class, position four weather or voice, and position five a BFO
        /// flag. For example "H  A" gives NDB, skips the two blanks, then adds a line break and
        /// Automatic Transcribed Weather Broadcast.
        /// </summary>
        public static string GetNavaidClassText(string navaidClass)
        {
            string tmp = string.Empty;

            if (string.IsNullOrEmpty(navaidClass))
            {
                return tmp;
            }

            // An unrecognised first letter adds nothing, so the text can then begin with a line
            // break from a later position.
            switch (navaidClass.Substring(0, 1))
            {
                case "H":
                tmp += "NDB";
                break;

                case "M":
                tmp += "Marine Beacon";
                break;

                case "S":
                tmp += "SABH";
                break;

            }

            // Each length check guards the one-character Substring that follows it.
            if (navaidClass.Length > 1)
            {
                string second = navaidClass.Substring(1, 1).Trim();

                // A non-blank letter adds a line break even when the switch below does not
                // recognise it, which leaves an empty line.
                if (!string.IsNullOrEmpty(second))
                {
                    tmp += Environment.NewLine;
                }

                switch (second)
                {
                    case "C":
                    tmp += "Back Marker";
                    break;

                    case "I":
                    tmp += "Inner Marker";
                    break;

                    case "M":
                    tmp += "Middle Marker";
                    break;

                    case "O":
                    tmp += "Outer Marker";
                    break;
                }
            }

            if (navaidClass.Length > 2)
            {
                string second = navaidClass.Substring(2, 1).Trim();

                if (!string.IsNullOrEmpty(second))
                {
                    tmp += Environment.NewLine;
                }

                switch (second)
                {

                    case "H":
                    tmp += "High-powered NDB";
                    break;

                    case "L":
                    tmp += "Locator";
                    break;

                    case "M":
                    tmp += "Low-powered NDB";
                    break;
                }
            }

            if (navaidClass.Length > 3)
            {
                // Not trimmed, unlike the other positions. A space here counts as a value and gets
                // its own line reading Voice on Frequency.
                string fourth = navaidClass.Substring(3, 1);

                if (!string.IsNullOrEmpty(fourth))
                {
                    tmp += Environment.NewLine;
                }

                switch (fourth)
                {
                    case "A":
                        tmp += "Automatic Transcribed Weather Broadcast";
                        break;

                    case "B":
                    tmp += "Scheduled Weather Broadcast";
                    break;

                    case "W":
                    tmp += "No Voice on Frequency";
                    break;

                    case " ":
                        tmp += "Voice on Frequency";
                        break;
                }
            }

            if (navaidClass.Length > 4)
            {
                string fifth = navaidClass.Substring(4, 1).Trim();

                if (!string.IsNullOrEmpty(fifth))
                {
                    tmp += Environment.NewLine;
                }

                // Only B is decoded in this position. Any other non-blank letter yields just the
                // line break added above.
                switch (fifth)
                {
                    case "B":
                    tmp += "BFO (Beat Frequency Oscillator) Operation";
                    break;
                }
            }

            return tmp;
        }

    }
}
