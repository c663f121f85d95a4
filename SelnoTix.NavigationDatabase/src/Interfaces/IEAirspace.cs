/*
 * Describes an airspace by identifier, name, upper and lower limit and SqlGeography outlines,
 * together with its adjacent airspaces; the simplified and buffered outlines each have their own
 * Initialize method.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.Types;

namespace SelnoTix.NavigationDatabase.Interfaces
{
    public interface IEAirspace
    {
        int Id { get; set; }
        string AirspaceIdentifier { get; set; }
        string Name { get; set; }
        int UpperLimit { get; set; }
        int LowerLimit { get; set; }
        string Address { get; set; }
        SqlGeography Shape { get; }
        SqlGeography SmallerShape { get; }
        SqlGeography BufferedShape { get; }
        List<IEAirspace> AdjacentAirspaces { get; set; }
        void InitializeSimplifiedAirspace();
        void InitializeBufferedAirspace();
    }
}
