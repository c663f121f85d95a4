namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// Values of a calculation's main log: UT names the limiting mass, UNDER is the underload
    /// against it in pounds (negative when overloaded).
    /// </summary>
    public interface IEMainLog
    {
        string UT { get; }
        string UNDER { get; }
    }
}
