namespace ASInterfaces.ManagerInterfaces
{
    public interface IMATCRemarksManager
    {
    }
}
