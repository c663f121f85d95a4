using System;
using System.IO;
using System.Xml.Linq;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>
    /// Saves a flight as a draft flight file (.fplx): an XML document holding the draft's status,
    /// note and save time and the flight itself in the FLT layout, which MLoadFlightplanCommand
    /// reads back through the FLT loader.
    /// </summary>
    public class MSaveFlightplanCommand
    {
        protected readonly EFlightSpecification m_Flight;
        protected readonly DraftFlightStatus m_Status;
        protected readonly string m_Note;

        public MSaveFlightplanCommand(EFlightSpecification flight, string fullFilePath, DraftFlightStatus status, string note)
        {
            m_Flight = flight;
            FullFilePath = fullFilePath;
            m_Status = status;
            m_Note = note;
        }

        /// <summary>A draft of the flight under its default file name in the temp folder (to be shared).</summary>
        public MSaveFlightplanCommand(EFlightSpecification flight)
            : this(flight, Path.Combine(Path.GetTempPath(), flight.CreateDefaultFilename() + ".fplx"), DraftFlightStatus.NotReady, null)
        {
        }

        public string FullFilePath { get; }

        /// <summary>Writes the file and puts it on the recent draft flights; a failure throws.</summary>
        public virtual ESaveCommandReturnType Execute()
        {
            var flt = new PPSEXECalculationDataHelper().GetFLTFileData(m_Flight, m_Flight.FlightRoute, EFlightCalculationType.Main, Guid.NewGuid());
            new XDocument(new XElement("DraftFlight",
                new XAttribute("Status", m_Status),
                m_Note == null ? null : new XAttribute("Note", m_Note),
                new XAttribute("Saved", DateTime.UtcNow),
                new XElement("FLT", new FLTFileSaver().GetFLTText(flt)))).Save(FullFilePath);
            MRecentDraftFlightManager.Instance.AddRecentDraftFlight(FullFilePath);
            return ESaveCommandReturnType.SUCCESS;
        }
    }
}
