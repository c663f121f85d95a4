/*
 * Shows errors to the user and defines the application's exception types. CatchError turns an
 * exception into its full ToString text and shows it in a modal message box with only an OK
 * button. The Total… exceptions carry default messages for passenger, luggage and fuel limits,
 * while ValidationException keeps its detail in a separate property.
 */
using System;

namespace AircraftFoundation
{
    public class Errorhandler
    {
        public static void CatchError(Exception ex)
        {
            CatchError(ex.ToString());
        }
        /// <summary>
        /// Calls the Visual Basic MsgBox with a null title, so the box shows the default title, and
        /// the call blocks until the user presses OK.
        /// </summary>
        public static void CatchError(string ExceptionString)
        {
            Microsoft.VisualBasic.Interaction.MsgBox(ExceptionString, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
        }
    }
    public class PPSException : Exception
    {
        /// <summary>
        /// The constructor starts this at false, and no other member here changes it.
        /// </summary>
        public bool Critical;
        public PPSException()
        {
            Critical = false;
        }
    }
    public class TotalPaxExceededException : Exception
    {
        /// <summary>
        /// With the parameterless constructor, code can throw this without supplying text; the
        /// other two constructors pass a custom message and an optional inner exception to
        /// Exception.
        /// </summary>
        public TotalPaxExceededException() : base("Total number of passengers is exceeding the Max Pax limit for this aircraft configuration")
        {
        }

        public TotalPaxExceededException(string message) : base(message)
        {
        }

        public TotalPaxExceededException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    public class TotalLuggageExceededException : Exception
    {
        public TotalLuggageExceededException() : base("Total weight of luggage is exceeding the Max Luggage limit for this aircraft configuration")
        {
        }

        public TotalLuggageExceededException(string message) : base(message)
        {
        }

        public TotalLuggageExceededException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    public class TotalFuelWeightExceededException : Exception
    {
        public TotalFuelWeightExceededException() : base("Total weight of Fuel is exceeding the Max Fuel limit for this aircraft configuration")
        {
        }

        public TotalFuelWeightExceededException(string message) : base(message)
        {
        }

        public TotalFuelWeightExceededException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    public class TotalFuelWeightLessThanMinReqException : Exception
    {
        public TotalFuelWeightLessThanMinReqException() : base("Total weight of Fuel is less than the Min Req Fuel for this aircraft on this flight")
        {
        }

        public TotalFuelWeightLessThanMinReqException(string message) : base(message)
        {
        }

        public TotalFuelWeightLessThanMinReqException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    public class ValidationException : Exception
    {
        private string _ValidationError;

        public string ValidationError
        {
            get { return _ValidationError; }
            set { _ValidationError = value; }
        }
        public ValidationException() : base()
        {

        }
        /// <summary>
        /// The text goes only into ValidationError and not to the base constructor, so Message
        /// stays the default Exception message and handlers must read ValidationError to get the
        /// detail.
        /// </summary>
        public ValidationException(string ValidationError) : this()
        {
            this.ValidationError = ValidationError;
        }
    }
    public class SyncFailedException : Exception
    {
        /// <summary>
        /// Has only a parameterless constructor, so it carries no message or inner exception of its
        /// own.
        /// </summary>
        public SyncFailedException() : base()
        {

        }
    }
}
