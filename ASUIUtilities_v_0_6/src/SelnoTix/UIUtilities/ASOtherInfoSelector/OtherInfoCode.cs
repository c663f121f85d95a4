/*
 * Holds one selectable code with its numeric order and description; CodeAndDescription joins code
 * and description with " - " between them.
 */
namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class OtherInfoCode
    {
        public OtherInfoCode(int order, string code, string description)
        {
            Order = order;
            Code = code;
            Description = description;
        }

        public int Order { get; }
        public string Code { get; }
        public string Description { get; }
        public string CodeAndDescription => Code + " - " + Description;
    }
}
