/*
 * Models a person whose category sets a standard weight. Assigning Type overwrites Weight from a
 * fixed table and then raises TypeChanged with the old and new category. Weight can also be set
 * directly, and that value holds until Type is next assigned.
 */
using System;

namespace AircraftFoundation
{
    public enum PersonType
    {
        Adult,
        Male,
        Female,
        Child,
        Infant
    }
    public class clsPerson
    {
        public delegate void TypeChangedEventHandler(PersonType OldType, PersonType NewType);
        public event TypeChangedEventHandler TypeChanged;
        private PersonType _Type;
        public PersonType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // The old value is captured first so the event can report the change; for example,
                // going from Child to Female changes Weight from 77 to 172 and raises (Child,
                // Female). The event fires even when the value has not changed.
                PersonType OldType = _Type;
                _Type = value;
                switch (_Type)
                {
                    case PersonType.Adult:
                        _Weight = 212;
                        break;
                    case PersonType.Child:
                        _Weight = 77;
                        break;
                    case PersonType.Female:
                        _Weight = 172;
                        break;
                    case PersonType.Male:
                        _Weight = 212;
                        break;
                    case PersonType.Infant:
                        _Weight = 0;
                        break;
                }
                // Copying the delegate to a local means a subscriber that detaches between the
                // null check and the call cannot cause a null call.
                TypeChangedEventHandler handler = TypeChanged;
                if(handler != null)
                {
                    handler(OldType, _Type);
                }

            }
        }
        private double _Weight;

        public double Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Type is not assigned here, so a new person reports Adult while Weight stays 0 until Type
        /// is set.
        /// </summary>
        public clsPerson()
        {
            Name = "";
        }

    }
}
