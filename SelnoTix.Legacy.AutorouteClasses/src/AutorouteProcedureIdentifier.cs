/*
 * A plain holder for IProcedureIdentifier: airport, procedure and enroute point identifiers, all
 * freely settable and unchecked.
 */
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class AutorouteProcedureIdentifier : IProcedureIdentifier
    {
        public string AirportIdentifier
        {
            get;
            set;
        }

        public string ProcedureIdentifier
        {
            get;
            set;
        }

        public string EnroutePointIdentifier
        {
            get;
            set;
        }
    }
}
