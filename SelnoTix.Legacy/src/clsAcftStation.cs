using System.Collections.Generic;
using System.Linq;
using AircraftFoundation;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// One loading station of an aircraft configuration (fuel tank, crew seat, passenger cabin row
    /// or luggage hold): its arm, its limits and what is loaded on it. Fuel and luggage are held as a
    /// weight, crew and passengers as persons; infants are counted apart from the passenger list.
    /// </summary>
    public class clsAcftStation
    {
        public delegate void FuelChangedEventHandler();
        public delegate void PaxNbChangedEventHandler();
        public delegate void WeightChangedEventHandler();
        public event FuelChangedEventHandler FuelChanged;
        public event PaxNbChangedEventHandler PaxNbChanged;
        public event WeightChangedEventHandler WeightChanged;

        public int Number;
        public string Name;
        public double Arm;
        public AcftstationType Type;
        public int MaxPax;
        public int MaxCrew;
        public double MaxWeightKg;
        public string PaxPriority = "";
        public int InfantsPax;
        public bool RaisePaxNbChangedEvent = true;
        public bool RaiseWeightChangedEvent = true;
        public List<clsAcftPax> PaxList = new List<clsAcftPax>();
        private List<clsAcftCrew> CrewList = new List<clsAcftCrew>();
        private double _Weight;

        public clsAcftStation(int Number, string Name, double Arm, AcftstationType Type)
        {
            this.Number = Number;
            this.Name = Name;
            this.Arm = Arm;
            this.Type = Type;
        }

        /// <summary>
        /// A weight station (fuel, luggage, or the empty aircraft with its dry mass as Weight).
        /// </summary>
        public clsAcftStation(int Number, string Name, double Arm, AcftstationType Type, double Weight, double MaxWeightKg) : this(Number, Name, Arm, Type)
        {
            _Weight = Weight;
            this.MaxWeightKg = MaxWeightKg;
        }

        public clsAcftStation(int Number, string Name, double Arm, AcftstationType Type, int MaxPax, string PaxPriority) : this(Number, Name, Arm, Type)
        {
            this.MaxPax = MaxPax;
            this.PaxPriority = PaxPriority;
        }

        public int ActualPaxNb => PaxList.Count;
        public int AdultPax => CountPax(PersonType.Adult);
        public int MalePax => CountPax(PersonType.Male);
        public int FemalePax => CountPax(PersonType.Female);
        public int ChildrenPax => CountPax(PersonType.Child);

        private int CountPax(PersonType Type) => PaxList.Count(p => p.Type == Type);

        /// <summary>
        /// Setting a smaller number removes crew from the end; a larger one adds crew in the role of
        /// the station's first crew member.
        /// </summary>
        public int ActualCrewNb
        {
            get => CrewList.Count;
            set
            {
                AcftCrewRole role = CrewList.Count > 0 ? CrewList[0].Role : AcftCrewRole.Other;
                while (CrewList.Count > value) CrewList.RemoveAt(CrewList.Count - 1);
                if (CrewList.Count < value) AddCrew(value - CrewList.Count, role);
            }
        }

        /// <summary>
        /// Fuel and luggage stations weigh what was added; crew and passenger stations weigh the
        /// persons on them.
        /// </summary>
        public double WeightKg
        {
            get
            {
                switch (Type)
                {
                    case AcftstationType.Crew: return CrewList.Sum(c => c.Weight);
                    case AcftstationType.Passenger: return PaxList.Sum(p => p.Weight);
                    default: return _Weight;
                }
            }
        }

        public void AddCrew(int Nb, AcftCrewRole Role)
        {
            for (int i = 0; i < Nb; i++) CrewList.Add(new clsAcftCrew(Role));
        }

        /// <summary>
        /// Adds Nb adult passengers.
        /// </summary>
        public void UpdatePax(int Nb)
        {
            for (int i = 0; i < Nb; i++) PaxList.Add(new clsAcftPax(PersonType.Adult));
            OnPaxNbChanged();
        }

        public void ClearPax()
        {
            PaxList.Clear();
            InfantsPax = 0;
            OnPaxNbChanged();
        }

        /// <summary>
        /// Infants: sets the station's infant count. Adults: adds Nb adult passengers. Other types:
        /// makes Nb of the seated adults that type, adding passengers of that type for any not found.
        /// </summary>
        public void SetPaxCategory(PersonType Type, int Nb)
        {
            if (Type == PersonType.Infant)
            {
                InfantsPax = Nb;
            }
            else if (Type == PersonType.Adult)
            {
                for (int i = 0; i < Nb; i++) PaxList.Add(new clsAcftPax(PersonType.Adult));
            }
            else
            {
                foreach (clsAcftPax Pax in PaxList.Where(p => p.Type == PersonType.Adult).Take(Nb).ToList())
                {
                    Pax.Type = Type;
                    Nb--;
                }
                for (int i = 0; i < Nb; i++) PaxList.Add(new clsAcftPax(Type));
            }
            OnPaxNbChanged();
        }

        public void AddWeight(double Weight)
        {
            _Weight += Weight;
            OnWeightChanged();
        }

        public void ClearWeight()
        {
            _Weight = 0;
            OnWeightChanged();
        }

        private void OnPaxNbChanged()
        {
            if (RaisePaxNbChangedEvent) PaxNbChanged?.Invoke();
        }

        private void OnWeightChanged()
        {
            if (!RaiseWeightChangedEvent) return;
            if (Type == AcftstationType.Fuel) FuelChanged?.Invoke();
            else WeightChanged?.Invoke();
        }
    }
}
