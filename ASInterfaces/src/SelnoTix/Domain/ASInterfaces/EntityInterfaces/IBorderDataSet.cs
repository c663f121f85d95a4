/*
 * Describes a named border data set with a validity window, a creation date, a connection string
 * and a legacy path.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IBorderDataSet
    {
        string Name { get; }
        DateTime ValidFrom { get; }
        DateTime ValidTo { get; }
        DateTime CreateDate { get; }
        string ConnectionString { get; }
        string LegacyPath { get; }
    }
}
