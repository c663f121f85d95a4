/*
 * Exception type for invalid user data in the airport domain, built on AirportException with the
 * usual four constructor forms.
 */
using System;

namespace SelnoTix.Domain.Airport
{
    public class AirportInvalidUserDataException :AirportException
    {
        /// <summary>
        /// Copies only ex.Message; ex is not kept as inner exception.
        /// </summary>
        public AirportInvalidUserDataException(Exception ex) : base(ex.Message) 
        {                   
        }

        public  AirportInvalidUserDataException(string msg) : base(msg)
        {
            
        }

        public AirportInvalidUserDataException(string msg, Exception ex)
            : base(msg, ex)
        {
        }

        public AirportInvalidUserDataException()
            : base()
        {
        }        
    }
}
