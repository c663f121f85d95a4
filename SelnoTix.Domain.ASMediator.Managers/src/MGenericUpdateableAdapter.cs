/*
 * Gives derived data adapters insert, update, delete and generic execute calls built on
 * transactions they create. Every write method asks StartTransaction for a fresh transaction, adds
 * exactly one operation to it and executes it at once, so each call runs on its own and no
 * transaction state is kept between calls. Reads are left entirely to derived classes through
 * GetAllData and GetData.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASMediator.Managers
{
    public abstract class MGenericUpdateableAdapter<IdentifierType, DataType>
                   : IMGenericUpdateableAdapter<IdentifierType, DataType>
            where IdentifierType : IEquatable<IdentifierType>
            where DataType : Identifiable<IdentifierType>, IEquatable<DataType>
    {
        /// <summary>
        /// Start A transaction. Derived classes implement it
        /// </summary>
        /// <returns></returns>
        public abstract IMTransactionBase<IdentifierType, DataType> StartTransaction();

        /// <summary>
        /// Takes an already built operation, so the caller controls its kind and contents.
        /// </summary>
        public void ExecuteOperation(MGenericTransactionOperation<IdentifierType, DataType> operation)
        {
            // The cast requires StartTransaction to return an MGenericTransaction; any other
            // IMTransactionBase implementation makes this throw InvalidCastException before the
            // operation is added.
            MGenericTransaction<IdentifierType, DataType> tr =
                (MGenericTransaction<IdentifierType, DataType>)StartTransaction();
            tr.Add(operation);
            tr.Execute();
        }
        /// <summary>
        /// Builds the operation from the caller's kind, identifier and data; Insert, Update and
        /// Delete below do the same with the kind fixed.
        /// </summary>
        public void Execute(TransactionOperation operation, IdentifierType identifier, DataType data)
        {
            MGenericTransaction<IdentifierType, DataType> tr =
                (MGenericTransaction<IdentifierType, DataType>)StartTransaction();
            tr.Add(new MGenericTransactionOperation<IdentifierType, DataType>(operation, identifier, data));
            tr.Execute();
        }
        public void Insert(IdentifierType identifier, DataType data)
        {
            MGenericTransaction<IdentifierType, DataType> tr =
                (MGenericTransaction<IdentifierType, DataType>)StartTransaction();
            tr.Add(new MGenericTransactionOperation<IdentifierType, DataType>(TransactionOperation.INSERT, identifier, data));
            tr.Execute();
        }
        public void Update(IdentifierType identifier, DataType data)
        {
            MGenericTransaction<IdentifierType, DataType> tr =
                (MGenericTransaction<IdentifierType, DataType>)StartTransaction();
            tr.Add(new MGenericTransactionOperation<IdentifierType, DataType>(TransactionOperation.UPDATE, identifier, data));
            tr.Execute();
        }
        /// <summary>
        /// Delete still takes a data value, which is passed into the operation alongside the
        /// identifier.
        /// </summary>
        public void Delete(IdentifierType identifier, DataType data)
        {
            MGenericTransaction<IdentifierType, DataType> tr =
                (MGenericTransaction<IdentifierType, DataType>)StartTransaction();
            tr.Add(new MGenericTransactionOperation<IdentifierType, DataType>(TransactionOperation.DELETE, identifier, data));
            tr.Execute();
        }
        /// <summary>
        /// Returns all data.
        /// </summary>
        /// <returns></returns>
        abstract public IEnumerable<DataType> GetAllData();
        abstract public DataType GetData(IdentifierType identifier);
    }

}
