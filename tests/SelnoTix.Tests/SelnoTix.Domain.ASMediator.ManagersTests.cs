/*
 * Checks that the generic updateable adapter wraps each insert, update and delete in its own
 * transaction. The test adapter supplies a transaction whose Execute counts itself and applies its
 * queued operations to an in-memory dictionary, and it reads data back from that dictionary. The
 * counter therefore shows how many transactions ran, and the dictionary shows their combined
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASMediator.Managers;
using SelnoTix.NavigationDatabase.Interfaces;
using Xunit;

namespace SelnoTix.Tests
{
    public class UpdateableAdapterTests
    {
        /// <summary>
        /// Two items are equal when their ids match, whatever their text.
        /// </summary>
        private class Item : Identifiable<int>, IEquatable<Item>
        {
            public int Id;
            public string Text;
            public int GetIdentifier() => Id;
            public bool Equals(Item other) => other != null && other.Id == Id;
        }

        private class Adapter : MGenericUpdateableAdapter<int, Item>
        {
            public readonly Dictionary<int, Item> Store = new Dictionary<int, Item>();
            public int Transactions;

            private class Transaction : MGenericTransaction<int, Item>
            {
                private readonly Adapter m_Adapter;
                public Transaction(Adapter adapter) { m_Adapter = adapter; }

                /// <summary>
                /// Every Execute adds one to the adapter's counter however many operations it
                /// holds. A delete removes the identifier, and any other operation writes its data
                /// under the identifier, so an insert and an update act the same here.
                /// </summary>
                public override void Execute()
                {
                    m_Adapter.Transactions++;
                    foreach (var op in Operations)
                    {
                        if (op.Operation == TransactionOperation.DELETE) m_Adapter.Store.Remove(op.Identifier);
                        else m_Adapter.Store[op.Identifier] = op.Data;
                    }
                }
            }

            public override IMTransactionBase<int, Item> StartTransaction() => new Transaction(this);
            public override IEnumerable<Item> GetAllData() => Store.Values;
            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for an id that is not stored.
            /// </summary>
            public override Item GetData(int identifier) => Store[identifier];
        }

        [Fact]
        public void EachOperationRunsInItsOwnTransaction()
        {
            var adapter = new Adapter();
            adapter.Insert(1, new Item { Id = 1, Text = "a" });
            adapter.Insert(2, new Item { Id = 2, Text = "b" });
            adapter.Update(1, new Item { Id = 1, Text = "c" });
            // The delete passes no data, because the transaction removes by identifier alone.
            adapter.Delete(2, null);
            // Two inserts, one update and one delete give 4, one transaction for each call.
            Assert.Equal(4, adapter.Transactions);
            // Item 1 remains with the text from its update, and item 2 is gone.
            Assert.Equal(new[] { "c" }, adapter.GetAllData().Select(i => i.Text));
        }
    }
}
