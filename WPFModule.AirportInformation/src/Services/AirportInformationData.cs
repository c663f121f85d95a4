/*
 * Holds one airport's data, as an observable object that can tell whether it has been changed and
 * can make a deep copy of itself. Most fields can only be set inside the assembly. Remarks and
 * Contacts are set through Set, so bindings get change notifications. Adding or removing contacts
 * or runways marks the object dirty. IsDirty also asks each contact whether it has changed. Clone
 * copies runways and contacts one by one and then calls SetReadyForDirt on the copy.
 */
using MvvmFoundation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WPFModule.AirportInformation.Services
{
    public class AirportInformationData : AbstractObservableObject, IAirportInformationData, ICloneable
    {
        #region IAirportInformationData Properties

        /// <summary>
        /// Internal setters let only code in this assembly, such as the object initializer in
        /// Clone, write these values.
        /// </summary>
        public string ICAO { get; internal set; }
        public string IATA { get; internal set; }
        public string Name { get; internal set; }
        public double? Latitude { get; internal set; }
        public double? Longitude { get; internal set; }
        public string FormatedLatitude { get; internal set; }
        public string FormatedLongitude { get; internal set; }
        public string Elevation { get; internal set; }
        public string RunwayLength { get; internal set; }
        public string Var { get; internal set; }
        public string PCN { get; internal set; }
        public string FireCat { get; internal set; }
        public ObservableCollection<Runway> Runways { get; internal set; }

        #endregion IAirportInformationData Properties

        private string _remarks;
        private ObservableCollection<Contact> _contacts;

        /// <summary>
        /// Combines the base dirty flag with the state of each contact. Runways are not asked here,
        /// so a change inside a runway counts only if the base flag is set.
        /// </summary>
        public override bool IsDirty()
        {
            if (_isDirty)            
                return true;            
            if (Contacts != null)            
                if (Contacts.Any(x => x.IsDirty()))                
                    return true;                

            return false;
        }

        public AirportInformationData() : this(new List<Contact>(),new List<Runway>())
        {

        }

        /// <summary>
        /// A null argument throws ArgumentException. The sequences are copied into new collections,
        /// so the caller's lists are not shared. The handlers are attached before any later Add or
        /// Remove can happen.
        /// </summary>
        public AirportInformationData(IEnumerable<Contact> contacts, IEnumerable<Runway> runways)
        {
            if (contacts == null)
                throw new ArgumentException($"{nameof(contacts)} cannot be null");
            if (runways == null)
                throw new ArgumentException($"{nameof(runways)} cannot be null");

            Contacts = new ObservableCollection<Contact>(contacts);
            Contacts.CollectionChanged += CollectionChanged;
            Runways = new ObservableCollection<Runway>(runways);
            Runways.CollectionChanged += CollectionChanged;
        }

        /// <summary>
        /// Only Add and Remove mark the object dirty. Replace, Move and Reset do not.
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                MakeDirty();
        }        

	/// <summary>
	/// The collections are kept as given, so they stay shared with the caller. No CollectionChanged
	/// handler is attached in this constructor, so adding or removing items in them does not call
	/// MakeDirty.
	/// </summary>
	public AirportInformationData(string iCAO, string iATA, string name, double? latitude, double? longitude, string formatedLatitude, string formatedLongitude, string elevation, string runwayLength, string var, string pCN, string fireCat, ObservableCollection<Runway> runways, string remarks, ObservableCollection<Contact> contacts)
        {
            ICAO = iCAO;
            IATA = iATA;
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            FormatedLatitude = formatedLatitude;
            FormatedLongitude = formatedLongitude;
            Elevation = elevation;
            RunwayLength = runwayLength;
            Var = var;
            PCN = pCN;
            FireCat = fireCat;
            Runways = runways;
            Remarks = remarks;
            Contacts = contacts;
        }

        public string Remarks
        {
            get { return _remarks; }
            set { Set(()=> Remarks, ref _remarks, value); }
        }

        public ObservableCollection<Contact> Contacts
        {
            get { return _contacts; }
            set { Set(() => Contacts, ref _contacts, value); }
        }

        /// <summary>
        /// Nothing happens when the contact is not in the list. On success the object is marked
        /// dirty and a Contacts change is raised, so bindings on the whole collection refresh.
        /// </summary>
        internal void RemoveContact(Contact contact)
        {
            if (Contacts.Remove(contact))
            {
                MakeDirty();
                RaisePropertyChanged(nameof(Contacts));
            }
        }

        internal void AddContact(Contact contact)
        {
            Contacts.Add(contact);
            MakeDirty();
            RaisePropertyChanged(nameof(Contacts));
        }

        /// <summary>
        /// Makes a deep copy. Each runway and contact is cloned, and a null collection becomes an
        /// empty one. The copy therefore never shares item instances with this object.
        /// </summary>
        public AirportInformationData Clone()
        {
            var cloneRunways = new List<Runway>();
            var cloneContacts = new List<Contact>();
            if (Runways != null) {
                foreach (var runway in Runways)
                {
                    cloneRunways.Add(runway.Clone());
                }
            }

            if (Contacts != null)
            {
                foreach (var contact in Contacts)
                {
                    cloneContacts.Add(contact.Clone());
                }
            }

            var rtn = new AirportInformationData(cloneContacts, cloneRunways)
            {
                ICAO = ICAO,
                IATA = IATA,
                Name = Name,
                Latitude = Latitude,
                Longitude = Longitude,
                Elevation = Elevation,
                Var = Var,
                FormatedLatitude = FormatedLatitude,
                FormatedLongitude = FormatedLongitude,
                PCN = PCN,
                FireCat = FireCat,
                RunwayLength = RunwayLength,
                Remarks = Remarks,
            };

            // This runs after the object initializer, so every assignment above comes before
            // SetReadyForDirt.
            rtn.SetReadyForDirt();
            return rtn;
            
        }

        /// <summary>
        /// The explicit ICloneable version passes to the typed Clone, so both return the same deep
        /// copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
