namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public enum HandleEnviromenteCheckResult
    {
        Cancel,
        OK,
        Repair
    }
}
