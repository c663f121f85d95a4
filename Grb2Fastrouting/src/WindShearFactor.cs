/*
 * Scores a point from 0 to 8 using its own wind speed and how far it differs from the speeds at
 * the points above and below. The constructor computes both absolute differences and the score
 * together, and F caps the score at 8 when read. Faster winds raise the score: above 110 the score
 * starts at 1 and each difference band adds more, while at 60 or less the score is 0 whatever the
 * differences.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Grb2Fastrouting
{
    public class WindShearFactor
    {
        /// <summary>
        /// These speed thresholds are compared strictly, so a speed of exactly 60, 90 or 110 falls
        /// into the band below.
        /// </summary>
        const int WSCriteria1 = 60;
        const int WSCriteria2 = 90;
        const int WSCriteria3 = 110;
        const int FCriteria1 = 2;
        const int FCriteria2 = 3;
        const int FCriteria3 = 4;

        int pF;
        int pDifUp;
        int pDifDown;
        int pCurrentPointWS;

        public WindShearFactor(int currentPointWS, int upperPointWS, int lowerPointWS)
        {
            pDifUp = Math.Abs(currentPointWS - upperPointWS);
            pDifDown = Math.Abs(currentPointWS - lowerPointWS);

            pCurrentPointWS = currentPointWS;

            GetWSFactor();
        }

        public int F
        {
            get
            {
                // The cap is written back into pF, so later reads also return at most 8.
                if (pF > 8) pF = 8;
                return pF;
            }
        }

        private void GetTurbFactor2()
        {
            int turbFactorUp = default, turbFactorDown = default;
            if (pCurrentPointWS > WSCriteria3)
            {
                turbFactorUp = GetTurbFactorToNeighbourPoint(pDifUp, 1);
                turbFactorDown = GetTurbFactorToNeighbourPoint(pDifDown, 1);
            }
            else
            {
                switch (pCurrentPointWS)
                {
                    case var @case when @case > WSCriteria2:
                        {
                            turbFactorUp = GetTurbFactorToNeighbourPoint(pDifUp, 0);
                            turbFactorDown = GetTurbFactorToNeighbourPoint(pDifDown, 0);
                            break;
                        }

                    case var case1 when case1 > WSCriteria1:
                        {
                            turbFactorUp = GetTurbFactorToNeighbourPoint(pDifUp, -1);
                            turbFactorDown = GetTurbFactorToNeighbourPoint(pDifDown, -1);
                            break;
                        }
                }
            }

            pF = (int)Math.Round((turbFactorUp + turbFactorDown) / 2d);
        }

        /// <summary>
        /// The 90 and 60 bands add to pF from its initial 0, since the constructor calls this only
        /// once. Example: speed 120 with upper 112 and lower 125 gives differences 8 and 5, so 1 +
        /// (4 + 1) + 3 = 9, which F returns as 8.
        /// </summary>
        private void GetWSFactor()
        {
            if (pCurrentPointWS > WSCriteria3)
            {
                pF = 1;
                GetWSFactorToUpperPoint(1);
                GetWSFactorToLowerPoint(3);
            }
            else if (pCurrentPointWS > WSCriteria2)
            {
                GetWSFactorToUpperPoint(0);
                GetWSFactorToLowerPoint(2);
            }
            else if (pCurrentPointWS > WSCriteria1)
            {
                GetWSFactorToUpperPoint(-1);
                GetWSFactorToLowerPoint(1);
            }
            else
            {
                pF = 0;
            }
        }

        /// <summary>
        /// Only an upper difference above 2 counts. Differences above 4, above 3 and above 2 add 4,
        /// 3 or 2, plus the speed band's increment. Speed 100 with an upper difference of 3 adds 2
        /// + 0 = 2; in the band above 60 the same difference adds 1.
        /// </summary>
        private void GetWSFactorToUpperPoint(int incrementValue)
        {
            if (pDifUp > 4)
                pF += (4 + incrementValue);
            else if (pDifUp > 3)
                pF += (3 + incrementValue);
            else if (pDifUp > 2)
                pF += (2 + incrementValue);
        }

        private void GetWSFactorToLowerPoint(int incrementValue)
        {
            // A lower difference above 2 adds the band's fixed value (3, 2 or 1); smaller
            // differences add nothing.
            if (pDifDown > 2) pF += incrementValue;
        }

        private int GetTurbFactorToNeighbourPoint(int dif, int incrementValue)
        {
            int turbFactor;
            if (dif > 4) turbFactor = 4 + incrementValue;
            else if (dif > 3) turbFactor = 3 + incrementValue;
            else if (dif > 2) turbFactor = 2 + incrementValue;
            else
            {
                turbFactor = 0;
            }

            return turbFactor;
        }
    }
}
