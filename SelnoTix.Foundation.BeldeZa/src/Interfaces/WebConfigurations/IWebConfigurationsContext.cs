/*
 * Extends IWebServiceContext with the sub-paths for changes, plain and enveloped configuration and
 * updates, a contract name and a settable last-updated date.
 */
using System;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfigurationsContext : IWebServiceContext {
        string ChangesSubPath { get; }
        string SubPath { get; }
        string SubPathWithEnvelope { get; }
        string UpdatePath { get; }

        DateTime LastUpdatedDate { get; set; }
        string ContractName { get; }
    }
}
