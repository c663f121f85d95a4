/*
 * Carries the dialog outcome. The parameterless constructor marks it cancelled with no container,
 * and the other marks success and keeps the updated container.
 */
using Selnotix.Domain.Item18;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class OtherInformationSelectorResult
    {
        public OtherInformationSelectorResult()
        {
            Cancelled = true;
        }
        public OtherInformationSelectorResult(Item18Container item18Container)
        {
            Cancelled = false;
            Item18Container = item18Container;
        }
        public bool Cancelled { get; set; }
        public Item18Container Item18Container { get; private set; }
    }
}
