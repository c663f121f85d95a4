/*
 * Models an aircraft crew member as a person whose type is always set to Adult. The role comes
 * either from an enum value or from a case-insensitive category code. Every constructor goes
 * through Initialize.
 */
using AircraftFoundation;

namespace SelnoTix.Legacy
{
    public class clsAcftCrew : clsPerson
    {
        #region "Private Field/Property"

        private AcftCrewRole _Role;

        #endregion

        #region "Public Properties"

        public AcftCrewRole Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Starts at minus one until a caller assigns an Id.
        /// </summary>
        private int _Id = -1;

        private string _Abbreviation;


        public string Abbreviation
        {
            get { return _Abbreviation; }
            set { _Abbreviation = value; }
        }

        public clsAcftCrew() : this(AcftCrewRole.Other)
        {

        }

        public clsAcftCrew(AcftCrewRole Role)
        {
            Initialize(Role);
        }
   
        public clsAcftCrew(string Categori)
        {
            // Matching is case-insensitive, so "cpt" and "Cpt" both give Captain.
            switch (Categori.ToUpper())
            {
                case "CPT": 
                    Initialize(AcftCrewRole.Captain);
                    break;
                case "CA": 
                    Initialize(AcftCrewRole.CabinAttendant);
                    break;
                case "FO":
                case "CO": 
                    Initialize(AcftCrewRole.Copilot);
                    break;
                // Any unrecognised code, including an empty string, falls back to Other.
                default: 
                    Initialize(AcftCrewRole.Other);
                    break;
            }
        }
        private void Initialize(AcftCrewRole Role)
        {
            
            // Crew members are always treated as Adult, whatever their role.
            base.Type = PersonType.Adult;
            this.Role = Role;
        }

        #endregion
    }
}
