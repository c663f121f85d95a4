/*
 * Represents a named airway as an ordered list of clsAirWaySegment points, with an optional IntId
 * and Fir. AddSegment appends a point only when no stored segment has the same latitude and
 * longitude. ToString labels the airway with the Icao values of its first and last segments.
 */
using System;
using System.Collections.Generic;


namespace SelnoTix.Legacy.NavItems
{
    public class clsAirWay
    {
        private List<clsAirWaySegment> pAwySegments = new List<clsAirWaySegment>();
        private string pId;
        private int pIntId;
        private string pFir = "";
        private string pStartSlut = "";
        private bool pRADProcessed;

        public clsAirWay(string Id)
        {
            this.Id = Id;
        }
        /// <summary>
        /// The given list is stored as the same reference, so later AddSegment calls also change
        /// the caller's list.
        /// </summary>
        public clsAirWay(string Id, List<clsAirWaySegment> AwySegments)
            : this(Id)
        {
            this.AwySegments = AwySegments;
        }
        public clsAirWay(int IntId, string Id, string Fir)
            : this(Id)
        {
            this.IntId = IntId;
            this.Fir = Fir;
        }

        public List<clsAirWaySegment> AwySegments
        {
            get { return pAwySegments; }
            set { pAwySegments = value; }
        }
        public string Id
        {
            get { return pId; }
            set { pId = value; }
        }
        public int IntId
        {
            get { return pIntId; }
            set { pIntId = value; }
        }
        public string Fir
        {
            get { return pFir; }
            set { pFir = value; }
        }
        public string StartSlut
        {
            get { return pStartSlut; }
            set { pStartSlut = value; }
        }
        public bool RADProcessed
        {
            get { return pRADProcessed; }
            set { pRADProcessed = value; }
        }

        public void AddSegment(clsAirWaySegment AwySegment)
        {
            try
            {
                // Exact float equality is tested on both coordinates. The first segment at a
                // location is kept, and a later one at the same location is dropped even if its
                // other fields differ.
                for (int i = 0; i <= AwySegments.Count - 1; i++)
                {
                    if ((AwySegments[i].Lat == AwySegment.Lat) & (AwySegments[i].Lon == AwySegment.Lon))
                    {
                        return;
                    }
                }

                AwySegments.Add(AwySegment);
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWay", ex);
            }

        }

        public override string ToString()
        {
            try
            {
                // Produces for example "A1 (P1-P9)". An empty segment list makes the index fail,
                // and the wrapped exception is thrown.
                return Id + " (" + AwySegments[0].Icao + "-" + AwySegments[AwySegments.Count - 1].Icao + ")";
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWay", ex);
            }

        }

    }
}
