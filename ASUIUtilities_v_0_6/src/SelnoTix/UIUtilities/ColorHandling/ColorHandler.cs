namespace SelnoTix.UIUtilities.ColorHandling
{
    /// <summary>
    /// Owner of the colour and severity-icon look-ups; its logger reports icons that cannot be found.
    /// </summary>
    public class ColorHandler
    {
    }
}
