/*
 * Holds one border intersection data set behind IBorderIntersectionDataSets, through a property
 * any caller can read or replace.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EBorderIntersectionDataSets : IBorderIntersectionDataSets
    {
        public IBorderIntersectionDataSet DataSet { get; set; }
    }
}
