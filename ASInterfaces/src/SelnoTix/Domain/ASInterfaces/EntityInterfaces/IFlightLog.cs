/*
 * Splits a flight log into read-only results, such as PaxAuto, the calculated payload and the
 * waypoint strings for two alternates and a departure alternate, and read-write slots: the main
 * log directory and content, the warning list, the PDF specification and six IEFlightSequence
 * slots. Three of those sequences pair with the three waypoint strings.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.IO;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The calculated flight log of a flight specification.
    /// </summary>
    public interface IFlightLog
    {
        /// <summary>
        /// Parrent refers back to the flight specification that owns this log.
        /// </summary>
        IEFlightSpecification Parrent { get; }
        int PaxAuto { get; }
        ASMass CalculatedPayload { get; }
        string Alternate1Waypoints { get; }
        string Alternate2Waypoints { get; }
        string DepartureAlternateWaypoints { get; }
        DirectoryInfo MainLogPath { get; set; }
        List<IEWarning> WarningMessages { get; set; }
        IEFlightLogFileContent MainLogContent { get; set; }
        IEPDFFlightLogSpecification PDFSpecficiation { get; set; }
        IEFlightSequence Alternate1Sequence { get; set; }
        IEFlightSequence Alternate2Sequence { get; set; }
        IEFlightSequence DepartureAlternateSequence { get; set; }
        IEFlightSequence DPPSequence { get; set; }
        IEFlightSequence DPPAlternateSequence { get; set; }
        IEFlightSequence PDPSequence { get; set; }
    }
}
