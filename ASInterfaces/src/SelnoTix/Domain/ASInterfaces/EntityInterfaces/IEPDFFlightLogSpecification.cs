namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// What the PDF flight log is printed from.
    /// </summary>
    public interface IEPDFFlightLogSpecification
    {
        IEFlightLogFileContent Content { get; }
    }
}
