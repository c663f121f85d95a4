/*
 * Wraps the outcome of each asynchronous call to the area and airport service in an
 * event-arguments object that a completion handler reads. Each class keeps the raw result array
 * handed to its constructor, and passes the error, cancellation flag and user state to the base
 * AsyncCompletedEventArgs. Reading Result first checks that base state, so a failed or cancelled
 * call surfaces as an exception at the read instead of as a value. Only after that check is
 * element 0 of the array cast to the operation's return type. The classes differ only in that
 * type: DataSet, int, string or object.
 */
namespace SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference
{
    public partial class AptCodeValidationAndLookupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Only index 0 of this array is ever read, so after a successful call a null or empty
        /// array makes Result throw.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The array is stored without any check, and the exception and cancelled values go to the
        /// base class, which decides whether Result's first step throws.
        /// </summary>
        public AptCodeValidationAndLookupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                // Throws when the base class holds an error or a cancellation, so a handler must
                // check Error or Cancelled before reading Result if it does not want an exception
                // here.
                this.RaiseExceptionIfNecessary();
                // A null slot yields a null DataSet; a slot holding any other type throws
                // InvalidCastException.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public partial class DeleteAreaNameInDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same pattern as above, but the slot is unboxed to int.
        /// </summary>
        public DeleteAreaNameInDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing needs a boxed int exactly: a null slot throws NullReferenceException
                // rather than giving 0, and a boxed long throws InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class GetEROPSAreaAptICAOsFromDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetEROPSAreaAptICAOsFromDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot passes through as a null string, so callers cannot tell a null
                // result from a missing one here.
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class GetEROPSAreaNamesFromDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores the array as given; the DataSet cast below behaves like the first class's.
        /// </summary>
        public GetEROPSAreaNamesFromDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public partial class InsertAreaNameInDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public InsertAreaNameInDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// As with the other int results, the value is only valid after RaiseExceptionIfNecessary
        /// returns and the slot holds a boxed int.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class LoadAreaAptsCodesAndNamesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadAreaAptsCodesAndNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public partial class LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public partial class LoadNOTAMsForAptICAOCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadNOTAMsForAptICAOCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the string in slot 0 unchanged; null is possible and is not replaced with an
        /// empty string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class LoadWXForAllAptICAOsInAnAreaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadWXForAllAptICAOsInAnAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Reads the same slot-0 layout as every class here; a mismatched array type shows up only
        /// when this getter runs.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    public partial class LoadWXForAptICAOCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadWXForAptICAOCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class TestConnectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public TestConnectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class UpdateAreaNameAptsInDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UpdateAreaNameAptsInDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Like the other int results, a null slot throws instead of yielding a default value.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class UpdateAreaNameInDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UpdateAreaNameInDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Unlike the others, Result is typed object, so the caller must cast it and handle null
        /// itself.
        /// </summary>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast to object cannot fail, so after a successful call this getter can only
                // throw if the array is null or empty.
                return ((object)(this.results[0]));
            }
        }
    }
}
