using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses
{
    /// <summary>
    /// One AFTN address (eight letters) of a flight plan, and whether the plan is filed to it.
    /// Two addresses are equal when their codes are.
    /// </summary>
    public class EAFTNAddress : INotifyPropertyChanged
    {
        private bool m_ShouldFileTo = true;

        public EAFTNAddress(string code)
        {
            Code = code;
        }

        public string Code { get; }

        public bool ShouldFileTo
        {
            get { return m_ShouldFileTo; }
            set
            {
                if (m_ShouldFileTo == value) return;
                m_ShouldFileTo = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShouldFileTo)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override bool Equals(object obj) => obj is EAFTNAddress other && other.Code == Code;

        public override int GetHashCode() => Code == null ? 0 : Code.GetHashCode();

        public override string ToString() => Code;
    }

    /// <summary>
    /// The AFTN addresses of a flight. ToString gives the codes filed to, separated by single
    /// spaces, as the FLT file's address lines hold them.
    /// </summary>
    public class AFTNAddressesCollection : ObservableCollection<EAFTNAddress>, IAFTNAddressesCollection
    {
        public List<EAFTNAddress> AllItems => this.ToList();

        public override string ToString() => string.Join(" ", this.Where(a => a.ShouldFileTo).Select(a => a.Code));
    }
}
