/*
 * Defines two progress item kinds on top of ASProgressItem: one holds a percentage and raises a
 * change notification on every set, and the other holds no progress value and only forwards its
 * name, text and module id to the base.
 */
using System.Diagnostics.CodeAnalysis;

namespace SelnoTix.UIUtilities.ASMultiProgressBar
{
    public class ASDeterminateProgressItem : ASProgressItem
    {
        private int m_progressProcent;

        public int ProgressInPercent
        {
            get { return m_progressProcent; }
            set { m_progressProcent = value; NotifyPropertyChanged("ProgressInPercent"); }
        }
        public ASDeterminateProgressItem(string loadingItemName, string loadingText, System.Guid moduleId) : base(loadingItemName, loadingText, moduleId)
        {

        }
    }

    public class ASIndeterminateProgressItem : ASProgressItem
    {
        public ASIndeterminateProgressItem(string loadingItemName, string loadingText, System.Guid moduleId) : base(loadingItemName, loadingText, moduleId)
        {

        }
    }
}
