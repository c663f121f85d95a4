/*
 * Loads a draft flight file: an XML root whose FLT element holds the flight as FLT text and whose
 * Status, Note and Saved attributes hold the draft's metadata. Execute parses the FLT text, turns
 * it into a flight specification for the user, builds the metadata and records the file in the
 * recent draft flights list.
 */
using System;
using System.IO;
using System.Xml.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.DraftFlight.Entity;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>Opens a draft flight file (.fplx) written by MSaveFlightplanCommand for the user.</summary>
    public class MLoadFlightplanCommand
    {
        private readonly IUser m_User;
        private readonly string m_FilePath;

        public MLoadFlightplanCommand(IUser user, string filePath)
        {
            m_User = user;
            m_FilePath = filePath;
        }

        /// <summary>The flight of the file, with the draft's metadata; a file the FLT loader refuses throws.</summary>
        public IEFlightSpecification Execute(out EDraftFlightMetaData metaData)
        {
            // XDocument.Load throws on a missing or malformed file, and a missing FLT element
            // reads as null.
            var root = XDocument.Load(m_FilePath).Root;
            var flt = new FLTFileReader().GetFLTFileFromString((string)root.Element("FLT"));
            var errorResult = new FlightSpecificationErrorResult();
            // The converter reports its problems through errorResult rather than by throwing.
            var flight = new MFlightFLTLoader(m_User).ToFlightSpec(flt, "BraraFen", ref errorResult);
            // Any reported error stops the load before the metadata is read or the file is added
            // to the recent list.
            if (errorResult.ErrorOccurred)
                throw new InvalidDataException(errorResult.ErrorString);

            // Enum.Parse throws on a missing or unknown Status, and the DateTime cast throws when
            // Saved is missing; a missing Note simply becomes null.
            metaData = new EDraftFlightMetaData
            {
                Status = (DraftFlightStatus)Enum.Parse(typeof(DraftFlightStatus), (string)root.Attribute("Status")),
                DraftFlightNote = (string)root.Attribute("Note"),
                SavedTime = (DateTime)root.Attribute("Saved"),
                DraftFlightSourcePath = m_FilePath,
                Source = DraftFlightSource.OPEN
            };
            // Only a successful load reaches this point and is recorded.
            MRecentDraftFlightManager.Instance.AddRecentDraftFlight(m_FilePath);
            return flight;
        }
    }
}
