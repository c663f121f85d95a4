/*
 * Empty base shared by the success, partial-success and failure outcome types.
 */
namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    public abstract class ResolveResult
    {  
    }
}
