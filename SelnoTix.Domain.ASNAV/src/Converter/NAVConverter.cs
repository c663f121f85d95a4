/*
 * Turns navigation database points into navigation items that carry their position and their
 * identifier as an ICAO code.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.Entity_Interfaces;
using SelnoTix.Domain.ASNAV.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Domain.ASNAV.Converter
{
    public static class NAVConverter
    {
        /// <summary>The NAV database points as navigation items, coded by their identifiers</summary>
        public static IEnumerable<INAVBase> ConvertToINAVBase(List<IPoint> points)
        {
            // ToList runs the conversion at once, so the result is a fixed snapshot of the list as
            // it was. A null list throws from Select.
            return points.Select(p => (INAVBase)new ENAVBase(new ASPoint(p.Position), new ICAOCode(p.Identifier))).ToList();
        }
    }
}
