using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.AdapterInterfaces
{
    /// <summary>
    /// Reads entities of one kind from a data source, by identifier or all at once.
    /// </summary>
    public interface IMGenericAdapter<IdentifierType, DataType>
    {
        IEnumerable<DataType> GetAllData();
        DataType GetData(IdentifierType identifier);
    }

    /// <summary>
    /// Gives the adapter that reads the data found at an address.
    /// </summary>
    public interface IMAdapterFactory<IdentifierType, DataType>
    {
        IMGenericAdapter<IdentifierType, DataType> GetAdapter(IAddress adress);
    }

    /// <summary>
    /// An adapter whose data can also be inserted, updated and deleted, one operation or a transaction at a time.
    /// </summary>
    public interface IMGenericUpdateableAdapter<IdentifierType, DataType> : IMGenericAdapter<IdentifierType, DataType>
    {
        IMTransactionBase<IdentifierType, DataType> StartTransaction();
        void Execute(TransactionOperation operation, IdentifierType identifier, DataType data);
        void Insert(IdentifierType identifier, DataType data);
        void Update(IdentifierType identifier, DataType data);
        void Delete(IdentifierType identifier, DataType data);
    }

    /// <summary>
    /// A transaction on an updateable adapter.
    /// </summary>
    public interface IMTransactionBase<IdentifierType, DataType>
    {
    }
}
