/*
 * Turns SID data into map shapes. Instance gives out one SIDData per navigation data set, creating
 * it under a lock on first request. The GetMapShape overloads reduce a SID to a single black point
 * at its last point. The selected SID sits in the static SID field, which SIDId reads and nothing
 * here assigns.
 */
using System;
using System.Collections.Generic;

using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;
using SelnoTix.NavigationDatabase.Entity;

namespace PPSData
{
    namespace FastroutingData
    {
        /// <summary>
        /// Per-dataset instance cache; the selected SID itself is held in a static field shared by
        /// all instances.
        /// </summary>
        public class SIDData
        {
            private static Dictionary<INAVDataSet, SIDData> m_Instances = new Dictionary<INAVDataSet, SIDData>();

            private INAVDataSet m_NAVDataSet;

            protected SIDData(INAVDataSet NAVDataSet)
            {
                this.m_NAVDataSet = NAVDataSet;
            }

            // This is our singleton:
            public static SIDData Instance(INAVDataSet NAVDataSet)
            {
                if (NAVDataSet is null)
                {
                    throw new ArgumentNullException(nameof(NAVDataSet));
                }

                // The lock covers both the lookup and the add, so concurrent first requests for
                // one data set share a single instance.
                lock (NAVCycleLock)
                {
                    if (m_Instances.ContainsKey(NAVDataSet))
                    {
                        return m_Instances[NAVDataSet];
                    }

                    m_Instances.Add(NAVDataSet, new SIDData(NAVDataSet));

                    return m_Instances[NAVDataSet];
                }
            }

            /// <summary>
            /// Static initialisers run before Instance can be called, so this lock object exists
            /// even though it is declared below Instance.
            /// </summary>
            private static object NAVCycleLock = new object();

            public static clsSidData SID;

            public string SIDId
            {
                get
                {
                    // Returns an empty string rather than null when no SID is selected.
                    string returnValue = "";
                    if (SID is object)
                    {
                        returnValue = SID.ID;
                    }
                    return returnValue;
                }
            }
            /// <summary>
            /// Draws only the SID's last point; a null SID throws NullReferenceException.
            /// </summary>
            public clsMapShape GetMapShape(clsSidData SID)
            {
                // The parameter hides the static SID field, so the argument is drawn, not the
                // selected SID.
                return GetMapShape(SID.LastPoint());
            }


            public clsMapShape GetMapShape(clsSidPoint SIDPoint)
            {
                clsMapShape MS = new clsMapShape();

                try
                {
                    MS.Type = MapItemType.SID;
                    // No label is set. A null SIDPoint throws here and is rethrown as a plain
                    // Exception holding only the original text.
                    MS.Positions.Add(SIDPoint.Position);
                    MS.LineColor = System.Drawing.Color.Black;

                    return MS;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }
            }
        }
    }
}
