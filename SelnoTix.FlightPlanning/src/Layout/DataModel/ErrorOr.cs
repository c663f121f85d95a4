namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// Not a monad. While trying to cover all cases and avoid exceptions a tuple is really wild. But doing a whole monad class just to
    /// support layout errors sounds like overkill either.
    /// </summary>
    public class ErrorOr<T>
    {
        /// <summary>
        /// Exactly one of Result or LayoutError is meaningful, chosen by IsSuccess.
        /// </summary>
        public bool IsSuccess { get; private set; }

        public T Result { get; private set; }

        public LayoutErrors? LayoutError { get; private set; }

        private ErrorOr(T result)
        {
            Result = result;
            LayoutError = null;
            IsSuccess = true;
        }

        /// <summary>
        /// On failure Result is default(T); callers must check IsSuccess before reading it.
        /// </summary>
        private ErrorOr(LayoutErrors layoutError)
        {
            IsSuccess = false;
            LayoutError = layoutError;
            Result = default(T);
        }

        /// <summary>
        /// A null value becomes a LayoutNotFound failure, so providers can return a lookup result
        /// directly and a missing item reads as not found.
        /// </summary>
        public static implicit operator ErrorOr<T>(T value)
        {
            if (value == null)
            {
                return new ErrorOr<T>(LayoutErrors.LayoutNotFound);
            }
            return new ErrorOr<T>(value);
        }

        public static implicit operator ErrorOr<T>(LayoutErrors layoutErrors)
        {
            return new ErrorOr<T>(layoutErrors);
        }
    }
}
