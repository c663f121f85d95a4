/*
 * Parses a compact contingency fuel code into a percentage, an airport scope, a time flag and an
 * optional minimum quantity, and rebuilds both the code and a multi-line text from those values.
 * The constructor reads the string once, and Code and the descriptions work only from the
 * properties. So "5TM300" parses to 5, destination only, time not included and minimum 300, and
 * Code returns "5TM300".
 */
using System.Text;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    public class AircraftViewerContingencyFuelSpecification
    {
        public bool TimeIncluded { get; set; } = true;
        
        /// <summary>
        /// A null or empty string gives percentage 0 and Minimum 0 and leaves TimeIncluded at its
        /// initial true. Every other string reassigns TimeIncluded below.
        /// </summary>
        public AircraftViewerContingencyFuelSpecification(string contingencyFuelSpecificationString)
        {
            if (string.IsNullOrEmpty(contingencyFuelSpecificationString))
            {
                ContingencyFuelPercentage = 0;
                return;
            }
			
            var firstChar = contingencyFuelSpecificationString.Substring(0, 1);

            // Two leading digits are tried first, so "10A" gives 10. "5A" fails that parse and
            // falls back to the first char, giving 5, while a non-digit start leaves the
            // percentage at 0.
            if (contingencyFuelSpecificationString.Length > 1 &&  //don't try to parse twice a 1 digit number
                int .TryParse(contingencyFuelSpecificationString.Substring(0, 2), out var percentageValue)) //to parse double digit numbers
            {
                ContingencyFuelPercentage = percentageValue;
            }
            else
            {
                int.TryParse(firstChar, out percentageValue);
                ContingencyFuelPercentage = percentageValue;
            }

    
            //Percentage is required. Other options follow optionally.
            //or A - alternate
            //or T - Time not included
            //M (optional)  - Minimum contingency fuel quantity
            //R - Return  time included
            var minimumIndex = contingencyFuelSpecificationString.IndexOf("M", System.StringComparison.Ordinal);
            // An "M" at index 0 is ignored. The rest after the M is parsed with every M removed,
            // so "10RM500" gives 500, while "M500X" fails the parse and keeps Minimum at 0.
            if (minimumIndex > 0)
            {
                if (int.TryParse(contingencyFuelSpecificationString.Substring(minimumIndex).Replace("M", ""), out var minimumValue))
                {
                    Minimum = minimumValue;
                }
            }
            
            // A letter at index 0 never counts for any option. Without an "R", TimeIncluded
            // becomes false, so "10" alone means time not included.
            TimeIncluded = contingencyFuelSpecificationString.IndexOf("R") > 0;
            ContingencyFuelAirports = contingencyFuelSpecificationString.IndexOf("A") > 0
                ? ContingencyFuelAirports.DestinationAndAlternate
                : ContingencyFuelAirports.DestinationOnly;
        }

        public int ContingencyFuelPercentage { get; set; }
        public ContingencyFuelAirports ContingencyFuelAirports { get; set; }
        public int Minimum { get; set; }

        public string Code
        {
            get
            {
                // The suffix is "A" for destination and alternate, "T" for destination only
                // without time, and "R" otherwise. The minimum is appended only when it is above
                // zero.
                var result = new StringBuilder(ContingencyFuelPercentage.ToString());

                var suffix = "";
                if (ContingencyFuelAirports == ContingencyFuelAirports.DestinationAndAlternate)
                {
                    suffix = "A";
                }
                else
                {
                    suffix = "R";
                }

                //Only append "T" in case of destination only
                if (ContingencyFuelAirports == ContingencyFuelAirports.DestinationOnly
                    && !this.TimeIncluded)
                {
                    suffix = "T";
                }

                result.Append(suffix);

                if (Minimum > 0)
                {
                    result.AppendFormat("M{0}", Minimum);
                }
                return result.ToString();
            }
        }

        public string PercentageDescription
        {
            get
            {
                return ContingencyFuelPercentage + " " + Strings.AircraftViewerContingencyFuelDescriptionPercentageSuffix;
            }
        }
        public string DestinationAlternateTimeDescription
        {
            get
            {
                var result = "";
                switch (ContingencyFuelAirports)
                {
                    case ContingencyFuelAirports.DestinationOnly:
                        result = TimeIncluded ? Strings.AircraftViewerContingencyFuelDestinationOnlyTimeIncluded
                            : Strings.AircraftViewerContingencyFuelDestinationOnlyTimeNotIncluded;
                        break;
                    case ContingencyFuelAirports.DestinationAndAlternate:
                        result = Strings.AircraftViewerContingencyFuelDestinationAndAlternateTimeNotIncluded;
                        break;
                }

                return result;
            }
        }

        public string MinumumDescription
        {
            get
            {
                var result = "";
                if (Minimum > 0)
                {
                    result = string.Format("{0} {1}", Strings.AircraftViewerContingencyFuelMinimum, Minimum);
                }

                return result;
            }
        }
        /// <summary>
        /// Puts the percentage text, the airport/time text and the minimum text on separate lines,
        /// skipping any that is empty, such as when Minimum is 0 or the airport value matches
        /// neither case.
        /// </summary>
        public string Description
        {
            get
            {
                var result = new StringBuilder(this.PercentageDescription);
                var second = this.DestinationAlternateTimeDescription;
                if (!string.IsNullOrEmpty(second))
                {
                    result.AppendLine();
                    result.Append(second);
                }
                
                var third = MinumumDescription;
                if (!string.IsNullOrEmpty(third))
                {
                    result.AppendLine();
                    result.Append(third);
                }

                return result.ToString();
            }
        }
    }
}
