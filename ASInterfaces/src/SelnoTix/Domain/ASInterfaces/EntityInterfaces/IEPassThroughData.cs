/*
 * A read-only key and value pair of strings.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEPassThroughData
    {
        string KeyName { get; }
        string Value { get; }
    }
}
