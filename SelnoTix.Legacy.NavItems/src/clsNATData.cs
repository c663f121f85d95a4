using System;
using System.Collections.Generic;

namespace SelnoTix.Legacy.NavItems
{
    /// <summary>
    /// One North Atlantic track line of the NAT message: "A ALLRY 51/50 52/40 53/30 BURAK", the
    /// track letter then its points in order. A NAR line that follows is kept in NATNAR.
    /// </summary>
    public class clsNATData
    {
        public string TrackId { get; set; }
        public string ID { get; set; }
        public List<string> NATPoints { get; set; } = new List<string>();
        public clsNATNARData NATNAR { get; set; }

        public clsNATData(string Line)
        {
            string[] parts = (Line ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;
            TrackId = parts[0];
            ID = "NAT TRACK " + TrackId;
            for (int i = 1; i < parts.Length; i++)
                NATPoints.Add(parts[i].Trim());
        }

        public override string ToString()
        {
            return ID;
        }
    }

    /// <summary>A NAR line ("NAR N123A N125B-"): each North American route named becomes a row of NATList.</summary>
    public class clsNATNARData
    {
        public List<clsNATData> NATList { get; set; } = new List<clsNATData>();

        public clsNATNARData(string Line)
        {
            string text = (Line ?? "").Trim();
            text = text.Substring(Math.Min(text.Length, 4));
            foreach (string nar in text.Split(new[] { ' ', '\t', '-' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (nar.ToUpperInvariant() != "NIL")
                    NATList.Add(new clsNATData(nar) { ID = "NAR " + nar });
            }
        }
    }

    /// <summary>A Pacific organised track (PACOTS): the same TDM message form as the Australian tracks.</summary>
    public class clsPACOTSData : clsAUSOTSData
    {
        public clsPACOTSData(string s)
            : base(s)
        {
            if (TrackId != null)
                ID = "PACOTS TRACK " + TrackId;
        }
    }
}
