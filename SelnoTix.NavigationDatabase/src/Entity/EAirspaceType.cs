namespace SelnoTix.NavigationDatabase.Entity
{
    /// <summary>The kind of an airspace, by its code ("FIR", "UIR", "DANGER", ...).</summary>
    public class EAirspaceType
    {
        public EAirspaceType(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
