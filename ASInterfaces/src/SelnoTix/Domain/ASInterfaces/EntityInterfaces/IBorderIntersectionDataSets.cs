/*
 * Holds a single border intersection data set, which can be replaced.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IBorderIntersectionDataSets
    {
        IBorderIntersectionDataSet DataSet { get; set; }
    }
}
