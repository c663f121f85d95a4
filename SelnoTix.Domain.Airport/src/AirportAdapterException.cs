/*
 * Exception type for airport adapter failures, built on AirportException, with the usual four
 * constructor forms.
 */
using System;

namespace SelnoTix.Domain.Airport
{
    public class AirportAdapterException :AirportException
    {
        /// <summary>
        /// Passes on only the message of ex, not ex itself as inner exception.
        /// </summary>
        public AirportAdapterException(Exception ex) : base(ex.Message) 
        {                   
        }
         public  AirportAdapterException(string msg) : base(msg)
         {
         }

        public AirportAdapterException(string msg, Exception ex)
            : base(msg, ex)
        {
        }

        public AirportAdapterException()
            : base()
        {
        }
    }
}
