/*
 * Builds mass-and-balance rows by pairing two point lists by index. Each min point's longitude
 * becomes a mass in pounds, and the latitudes of the min and max points become the row's arm
 * limits. A null or empty list on either side yields an empty result.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.MassAndBalance
{
    public class MassAndArmConverter
    {
        public static List<MassAndArm> ConvertToMassAndArmList(List<ASPoint> minArmList, List<ASPoint> maxArmList, IMassUnit aircraftWeightUnit)
        {
            var massAndArmList = new List<MassAndArm>();
            if (minArmList == null ||
                !minArmList.Any() ||
                maxArmList == null ||
                !maxArmList.Any())
            {
                return new List<MassAndArm>();
            }

            // The loop follows minArmList, so maxArmList must hold at least as many points. Ids
            // are 1-based positions, so a skipped pair leaves a gap: if index 1 is null, the ids
            // run 1, 3.
            for (var i = 0; i < minArmList.Count; i++)
            {
                var minPoint = minArmList[i];
                var maxPoint = maxArmList[i];

                var convertedMassAndArm = ConvertToMassAndArm(i + 1, minPoint, maxPoint, aircraftWeightUnit);
                if (convertedMassAndArm != null)
                {
                    massAndArmList.Add(convertedMassAndArm);
                }
            }

            return massAndArmList;
        }

        private static MassAndArm ConvertToMassAndArm(int id, ASPoint minPoint, ASPoint maxPoint, IMassUnit aircraftWeightUnit)
        {
            // A pair where either point or its position is missing returns null, and the caller
            // drops that row.
            if (minPoint?.SpherePos2D == null ||
                maxPoint?.SpherePos2D == null)
            {
                return null;
            }

            return new MassAndArm(
                    id: id,
                    mass: ASMass.Create(minPoint.SpherePos2D.Longitude, new Pound()),
                    minArm: minPoint.SpherePos2D.Latitude,
                    maxArm: maxPoint.SpherePos2D.Latitude,
                    aircraftWeightUnit);
        }
    }
}
