/*
 * Holds one contact's text fields as an observable object. Every setter goes through Set, so
 * bindings get change notifications. Clone builds a copy field by field and calls SetReadyForDirt
 * on it before returning.
 */
using MvvmFoundation;
using System;

namespace WPFModule.AirportInformation.Services
{
    public class Contact : AbstractObservableObject, IContact, ICloneable
    {
        private string _header;
        private string _name;
        private string _phone;
        private string _mobile;
        private string _fax;
        private string _email;
        private string _remarks;

        public string Header
        {
            get { return _header; }
            set { Set(()=> Header, ref _header, value); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(() => Name, ref _name, value); }
        }

        public string Phone
        {
            get { return _phone; }
            set { Set(() => Phone, ref _phone, value); }
        }

        public string Mobile
        {
            get { return _mobile; }
            set { Set(() => Mobile, ref _mobile, value); }
        }

        public string Fax
        {
            get { return _fax; }
            set { Set(() => Fax, ref _fax, value); }
        }

        public string Email
        {
            get { return _email; }
            set { Set(() => Email, ref _email, value); }
        }

        public string Remarks
        {
            get { return _remarks; }
            set { Set(() => Remarks, ref _remarks, value); }
        }

        /// <summary>
        /// The strings are copied by reference, which is enough because strings are immutable.
        /// SetReadyForDirt runs after the initializer, once all seven fields are set.
        /// </summary>
        public Contact Clone()
        {
            var rtn = new Contact()
            {
                Header = Header,
                Name = Name,
                Phone = Phone,
                Mobile = Mobile,
                Fax = Fax,
                Email = Email,
                Remarks = Remarks
            };

            rtn.SetReadyForDirt();
            return rtn;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
