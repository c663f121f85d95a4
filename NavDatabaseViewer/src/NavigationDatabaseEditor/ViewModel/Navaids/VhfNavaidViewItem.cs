/*
 * Adapts a VHF navaid entity to the shared navaid row shape, with empty, zero or null fallbacks
 * when no entity is wrapped. It adds VHF-only columns: the type as an enum and as text, a VOR
 * flag, power range, collocation and additional information. The frequency is formatted for
 * display, and a static helper turns the additional-information code into readable text.
 */
using System;
using System.Globalization;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabaseEditor.ViewModel.Navaids
{
    public class VhfNavaidViewItem : NavaidViewItemBaseClass
    {
        /// <summary>
        /// Null is accepted, and the properties then return their fallbacks.
        /// </summary>
        public VhfNavaidViewItem(EVHFNavaid vhfNavaid)
        {
            VhfNavaid = vhfNavaid;
        }

        #region Properties

        /// <summary>
        /// Read-only wrapped entity, also exposed as Point.
        /// </summary>
        public EVHFNavaid VhfNavaid { get; }

        public override string Identifier
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Identifier;
                }

                return string.Empty;
            }
        }

        public override string UIR
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.UIR;
                }

                return string.Empty;
            }
        }

        public override string FIR
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.FIR;
                }

                return string.Empty;
            }
        }

        public override ISphericalCoordinate Position
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Position;
                }

                return null;
            }
        }

        public override string ICAO
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.ICAO;
                }

                return string.Empty;
            }
        }

        public override int Id
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Id;
                }

                return 0;
            }
        }

        public override int PointId
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.PointId;
                }

                return 0;
            }
        }

        public override double MagneticVariation
        {
            get
            {
                if (VhfNavaid != null)
                {
                    // Zero is returned for a missing entity, and that cannot be told apart from a
                    // real zero variation.
                    return VhfNavaid.MagneticVariation;
                }

                return 0;
            }
        }

        public override string Frequency
        {
            get
            {
                if (VhfNavaid != null)
                {
                    // The 0.0# pattern with invariant culture shows one or two decimals with a '.'
                    // separator. For example, 108 becomes "108.0" and 114.25 stays "114.25".
                    return string.Format(CultureInfo.InvariantCulture, "{0:0.0#}", VhfNavaid.FrequencyValue);
                }

                return string.Empty;
            }
        }

        public override string Name
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Name;
                }

                return string.Empty;
            }
        }

        public EVHFNavaid.VHFType Type
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Type;
                }

                // Falls back to VORDME when there is no entity, so Type alone cannot tell an empty
                // row from a real VORDME. VHFType returns an empty string in the same case.
                return EVHFNavaid.VHFType.VORDME;
            }
        }

        public override bool IsTerminalPoint
        {
            // A plain flag that is not derived from the entity. It starts false.
            get; set;
        }

        public override IPoint Point => VhfNavaid;

        public bool IsVor
        {
            get
            {
                // False when there is no entity, otherwise the entity's own VOR flag.
                return VhfNavaid != null && VhfNavaid.isVOR;
            }
        }

        public string VHFType
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Type.ToString();
                }

                return string.Empty;
            }
        }

        public string PowerRange
        {
            get
            {
                if (VhfNavaid != null)
                {
                    // Converted with ToString, and empty when there is no entity.
                    return VhfNavaid.PowerRange.ToString();
                }

                return string.Empty;
            }
        }

        public string AdditionalInfo
        {
            get
            {
                if (VhfNavaid != null)
                {
                    // The raw code. When there is no entity it is empty, and AdditionalInfoText is
                    // then empty too.
                    return VhfNavaid.AdditionalInfo;
                }

                return string.Empty;
            }
        }

        public string AdditionalInfoText
        {
            get
            {
                // Decoded from AdditionalInfo on every read.
                return GetAdditionalInfoText(AdditionalInfo);
            }
        }

        #endregion

        /// <summary>
        /// Matches the whole string, not its first character. Only the single-character codes D, A,
        /// B, W and a lone space give text. Any other value, including longer strings, returns an
        /// empty string.
        /// </summary>
        public static string GetAdditionalInfoText(string additionalInfo)
        {
            string tmp = string.Empty;

            if (string.IsNullOrEmpty(additionalInfo))
            {
                return tmp;
            }

            switch (additionalInfo)
            {
                case "D":
                    tmp = "Biased ILSDME or ILSTACAN";
                    break;
                case "A":
                    tmp = "Automatic Transcribed Weather Broadcast";
                    break;
                case "B":
                    tmp = "Scheduled Weather Broadcast";
                    break;
                case "W":
                    tmp = "No Voice on Frequency";
                    break;
                case " ":
                    // Appending to the empty starting value gives the same result as the
                    // assignments in the other cases.
                    tmp += "Voice on Frequency";
                    break;
            }

            return tmp;
        }

        public string Collocation
        {
            get
            {
                if (VhfNavaid != null)
                {
                    return VhfNavaid.Collocation;
                }

                return string.Empty;
            }
        }
    }
}
