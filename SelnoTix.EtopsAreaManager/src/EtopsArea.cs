/*
 * Keeps an ETOPS area's name and airport list alongside the last stored state, so a view can show
 * whether the name is valid and what is unsaved. Any name change or airport collection change
 * raises PropertyChanged for the four derived flags. SetAirports fills the airports from storage
 * and makes them the baseline, and SetSaved makes the current state the baseline after a store.
 * Clone gives an independent copy for editing with the same baseline.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using GalaSoft.MvvmLight;
using SelnoTix.Domain.EtopsAreas.Entity;

namespace SelnoTix.EtopsAreaManager
{
    /// <summary>
    /// An ETOPS area as the user edits it: its name and airports, with what was last saved
    /// (OriginalName and the saved airport list) to tell what changed.
    /// </summary>
    public class EtopsArea : ObservableObject, IComparable<EtopsArea>
    {
        private string m_name;
        /// <summary>
        /// The baseline ICAO codes in their stored order. The comparison is by sequence, so
        /// reordering the airports counts as a change.
        /// </summary>
        private List<string> m_savedIcaoCodes = new List<string>();

        public EtopsArea(string name, bool isNew)
        {
            m_name = name;
            OriginalName = name;
            ExistsInDb = !isNew;
            // A new area has no stored airports to load.
            AirportsLoaded = isNew;
            Airports = new ObservableCollection<EEtopsAirport>();
            // Without this subscription, adding or removing airports would not refresh
            // AirportsChanged and IsChanged in the view.
            Airports.CollectionChanged += AirportsCollectionChanged;
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                // Set returns true only when the value really differs, so assigning the same name
                // raises nothing extra.
                if (Set(() => Name, ref m_name, value))
                {
                    RaiseChangeStates();
                }
            }
        }

        /// <summary>The name the area is stored under.</summary>
        public string OriginalName { get; private set; }

        public bool ExistsInDb { get; private set; }

        public bool AirportsLoaded { get; private set; }

        public ObservableCollection<EEtopsAirport> Airports { get; }

        public IList<string> AirportIcaoCodes
        {
            get { return Airports.Select(a => a.ICAO).ToList(); }
        }

        public bool NameIsValid
        {
            get { return !string.IsNullOrWhiteSpace(m_name); }
        }

        public bool NameChanged
        {
            // Ordinal and case-sensitive: renaming "Atlantic" to "atlantic" counts as a change.
            get { return !string.Equals(m_name, OriginalName); }
        }

        public bool AirportsChanged
        {
            // With saved codes [A, B] and airports now [B, A], this is true even though the same
            // airports are present.
            get { return !AirportIcaoCodes.SequenceEqual(m_savedIcaoCodes); }
        }

        public bool IsChanged
        {
            // A new area is always changed, even when it is still empty and unnamed.
            get { return !ExistsInDb || NameChanged || AirportsChanged; }
        }

        public bool Contains(string icao)
        {
            // Matches ICAO codes ignoring case, unlike AirportsChanged, which compares them
            // exactly.
            return Airports.Any(a => string.Equals(a.ICAO, icao, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The stored airports of the area, loaded from the service.</summary>
        public void SetAirports(IEnumerable<EEtopsAirport> airports)
        {
            var loaded = airports.ToList();
            // Detached while refilling so that Clear and each Add do not raise the flags item by
            // item; they are raised once at the end, after the baseline is set.
            Airports.CollectionChanged -= AirportsCollectionChanged;
            Airports.Clear();
            foreach (var airport in loaded)
            {
                Airports.Add(airport);
            }
            Airports.CollectionChanged += AirportsCollectionChanged;
            // Taken after filling, so directly after loading AirportsChanged is false.
            m_savedIcaoCodes = AirportIcaoCodes.ToList();
            AirportsLoaded = true;
            RaiseChangeStates();
        }

        /// <summary>What the area holds now is what is stored.</summary>
        public void SetSaved()
        {
            OriginalName = m_name;
            ExistsInDb = true;
            AirportsLoaded = true;
            m_savedIcaoCodes = AirportIcaoCodes.ToList();
            RaiseChangeStates();
        }

        public EtopsArea Clone()
        {
            // Passing !ExistsInDb keeps ExistsInDb. The initializer then overwrites what the
            // constructor derived from the name and flag: OriginalName, AirportsLoaded and a copy
            // of the baseline list.
            var clone = new EtopsArea(m_name, !ExistsInDb)
            {
                OriginalName = OriginalName,
                AirportsLoaded = AirportsLoaded,
                m_savedIcaoCodes = m_savedIcaoCodes.ToList()
            };
            // The clone gets its own collection but holds the same EEtopsAirport objects. These
            // adds run through the clone's handler and only raise its flags.
            foreach (var airport in Airports)
            {
                clone.Airports.Add(airport);
            }
            return clone;
        }

        public int CompareTo(EtopsArea other)
        {
            // Culture-aware and ignoring case. A null other (or null name) sorts before any name.
            return string.Compare(m_name, other?.m_name, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return m_name;
        }

        private void AirportsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaiseChangeStates();
        }

        private void RaiseChangeStates()
        {
            RaisePropertyChanged(() => NameIsValid);
            RaisePropertyChanged(() => NameChanged);
            RaisePropertyChanged(() => AirportsChanged);
            RaisePropertyChanged(() => IsChanged);
        }
    }
}
