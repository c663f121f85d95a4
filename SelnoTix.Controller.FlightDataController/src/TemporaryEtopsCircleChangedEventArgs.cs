/*
 * Carries the state of temporary ETOPS circles for a change notification: the airports involved,
 * whether circles 0, 1, 2 and a custom circle are shown on the map, and the custom circle's
 * distance. All values are set once in the constructor and only read afterwards. The airport list
 * is kept by reference, so later changes to the caller's list show through EtopsAirportList.
 */
using System;
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Controller.FlightDataController
{
    public class TemporaryEtopsCircleChangedEventArgs : EventArgs
    {
        private bool m_ShowOnMapETOPSCircle0;
        private bool m_ShowOnMapETOPSCircle1;
        private bool m_ShowOnMapETOPSCircle2;
        private bool m_ShowOnMapETOPSCircleCustom;
        private ASLength m_EtopsDistanceCustom;
        private List<IAirport> m_EtopsAirportList;

        public TemporaryEtopsCircleChangedEventArgs(List<IAirport> etopsAirportList, bool showOnMapETOPSCircle0, bool showOnMapETOPSCircle1, bool showOnMapETOPSCircle2, bool showOnMapETOPSCustom, ASLength etopsDistanceCustom)
        {
            m_EtopsAirportList = etopsAirportList;
            m_ShowOnMapETOPSCircle0 = showOnMapETOPSCircle0;
            m_ShowOnMapETOPSCircle1 = showOnMapETOPSCircle1;
            m_ShowOnMapETOPSCircle2 = showOnMapETOPSCircle2;
            m_ShowOnMapETOPSCircleCustom = showOnMapETOPSCustom;
            m_EtopsDistanceCustom = etopsDistanceCustom;
        }
        public List<IAirport> EtopsAirportList => m_EtopsAirportList;

        public bool ShowOnMapETOPSCircle0 => m_ShowOnMapETOPSCircle0;

        public bool ShowOnMapETOPSCircle1 => m_ShowOnMapETOPSCircle1;

        public bool ShowOnMapETOPSCircle2 => m_ShowOnMapETOPSCircle2;

        public bool ShowOnMapETOPSCircleCustom => m_ShowOnMapETOPSCircleCustom;

        public ASLength EtopsDistanceCustom => m_EtopsDistanceCustom;
    }
}
