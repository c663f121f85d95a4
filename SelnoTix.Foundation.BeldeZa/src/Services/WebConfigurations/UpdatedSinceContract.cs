/*
 * Holds a contract name and a since timestamp as a settable pair.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations
{
    public class UpdatedSinceContract
    {
        public DateTime Since { get; set; }
        public string ContractName { get; set; }
    }
}
