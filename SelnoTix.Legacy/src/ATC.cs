using System;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// One ATC field of a recalc file: the field name and its data.
    /// </summary>
    [Serializable]
    public struct ATC
    {
        public string ATCField;
        public string ATCData;
    }
}
