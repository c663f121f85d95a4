using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.UIUtilities.NavCycleSelector
{
    /// <summary>
    /// One installed NAV data cycle as the cycle selector lists it.
    /// </summary>
    public class NAVCycleViewItem
    {
        public NAVCycleViewItem(INAVDataSet dataSet)
        {
            DataSet = dataSet;
        }

        public INAVDataSet DataSet { get; }

        public string Name => DataSet.Name;

        public DateTime ValidFrom => DataSet.ValidFrom;

        public DateTime ValidTo => DataSet.ValidTo;
    }
}
