using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASNAV.Entity;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASNAV.Mediator.Parsers
{
    /// <summary>
    /// Parses an eastbound North Atlantic Track message; an ambiguous first point of a track is taken
    /// nearest the west side (50N 090W).
    /// </summary>
    public class MEastboundNATTrackParser : MNATTrackParserBase
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MEastboundNATTrackParser));

        public MEastboundNATTrackParser(DateTime dateTime) : base(dateTime)
        {
        }

        /// <summary>The message parts with their headers and tracks; false when a part does not parse</summary>
        public bool Parse(string messageText, out List<ENATTrackMessagePart> parts)
        {
            return ParseMessageParts(messageText, out parts);
        }

        protected override void WriteDebugInfoToLog(string logText)
        {
            s_Log.Debug(logText);
        }
    }
}
