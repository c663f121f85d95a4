/*
 * Holds a pair of clsPosition corners, BLPosition and TRPosition, both freely settable with no
 * check on their order; the parameterless constructor leaves both null.
 */
using SelnoTix.Legacy.Navigation;


namespace FastRouting
{
    public class clsMapRange
    {
        #region Constructors

        public clsMapRange()
        {
        }

        /// <summary>
        /// Chains to the empty constructor, then stores both corners as given, null included.
        /// </summary>
        public clsMapRange(clsPosition BLPos, clsPosition TRPos)
            : this()
        {
            BLPosition = BLPos;
            TRPosition = TRPos;
        }

        #endregion

        #region Members

        clsPosition _TRPosition;
        clsPosition _BLPosition;

        #endregion

        #region Properties

        public clsPosition TRPosition
        {
            get { return _TRPosition; }
            set { _TRPosition= value; }
        }
        public clsPosition BLPosition
        {
            get { return _BLPosition; }
            set { _BLPosition=value; }
        }

        #endregion
    }
}
