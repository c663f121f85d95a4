/*
 * Names three data changes; by declaration order, DELETE is 0, INSERT 1 and UPDATE 2.
 */
namespace SelnoTix.Domain.ASInterfaces.AdapterInterfaces
{
    public enum TransactionOperation
    {
        DELETE,
        INSERT,
        UPDATE
    }
}
