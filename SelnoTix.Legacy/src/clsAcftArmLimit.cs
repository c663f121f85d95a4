/*
 * Holds one weight with its minimum and maximum arm. Raw values are kept for calculation, with
 * rounded read-only copies for display.
 */
namespace SelnoTix.Legacy
{
    using System;

    public class clsAcftArmLimit
    {
        // Fields
        private double pMaxArm;
        private double pMinArm;
        private double pWeight;

        // Methods
        public clsAcftArmLimit()
        {
        }

        /// <summary>
        /// Stores the three values as given, through the public setters.
        /// </summary>
        public clsAcftArmLimit(double Weight, double MinArm, double MaxArm)
        {
            this.Weight = Weight;
            this.MinArm = MinArm;
            this.MaxArm = MaxArm;
        }

        // Properties
        public double MaxArm
        {
            get
            {
                return this.pMaxArm;
            }
            set
            {
                this.pMaxArm = value;
            }
        }

        public double MinArm
        {
            get
            {
                return this.pMinArm;
            }
            set
            {
                this.pMinArm = value;
            }
        }

        public double UI_MaxArm
        {
            get
            {
                // Display copy rounded to two decimals; the stored value keeps full precision.
                return Math.Round(this.pMaxArm, 2);
            }
        }

        public double UI_MinArm
        {
            get
            {
                return Math.Round(this.pMinArm, 2);
            }
        }

        public int UI_Weight
        {
            get
            {
                // Rounds to a whole number with Math.Round's default to-even rule, so 1234.5 shows
                // as 1234 and 1235.5 as 1236. The outer Round leaves the already whole value
                // unchanged.
                return (int) Math.Round(Math.Round(this.pWeight, 0));
            }
        }

        public double Weight
        {
            get
            {
                return this.pWeight;
            }
            set
            {
                this.pWeight = value;
            }
        }
    }
}
