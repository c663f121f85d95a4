using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;

namespace SelnoTix.Domain.ASMediator.Managers
{
    /// <summary>
    /// One insert, update or delete of an updateable adapter.
    /// </summary>
    public class MGenericTransactionOperation<IdentifierType, DataType>
    {
        public TransactionOperation Operation { get; private set; }
        public IdentifierType Identifier { get; private set; }
        public DataType Data { get; private set; }

        public MGenericTransactionOperation(TransactionOperation operation, IdentifierType identifier, DataType data)
        {
            Operation = operation;
            Identifier = identifier;
            Data = data;
        }
    }

    /// <summary>
    /// Operations collected by Add and carried out together by Execute; each adapter's
    /// StartTransaction returns its own transaction, which writes to its data source.
    /// </summary>
    public abstract class MGenericTransaction<IdentifierType, DataType> : IMTransactionBase<IdentifierType, DataType>
    {
        protected readonly List<MGenericTransactionOperation<IdentifierType, DataType>> Operations =
            new List<MGenericTransactionOperation<IdentifierType, DataType>>();

        public void Add(MGenericTransactionOperation<IdentifierType, DataType> operation)
        {
            Operations.Add(operation);
        }

        public abstract void Execute();
    }
}
