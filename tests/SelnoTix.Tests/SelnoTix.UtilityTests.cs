/*
 * Covers several utilities: a log manager writing to a file through a layout pattern, and subjects
 * notifying observers either per event or of everything. It also covers property transactions that
 * roll a value back when not committed, and the AFTN address check.
 */
using System;
using System.ComponentModel;
using System.IO;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASErrorHandling;
using Xunit;

namespace SelnoTix.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void LogLineLandsInFileInPattern()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            // Info is the threshold, so the Debug line is dropped; %-5level pads the level to five
            // characters, which leaves WARN with two spaces before the logger name.
            ASLogManager.Instance.UseFileLog(file, "Info", "%-5level %logger - %message%newline");
            var log = ASLogManager.Instance.GetLogger(typeof(UtilityTests));
            log.Debug("not written below Info");
            log.Warning("fuel low");
            // CriticalError is written at ERROR level.
            log.CriticalError("engine " + 2);
            // Flushing before reading gets the buffered lines into the file.
            ASLogManager.Instance.FlushBuffers();
            Assert.Equal(new[] { "WARN  SelnoTix.Tests.UtilityTests - fuel low", "ERROR SelnoTix.Tests.UtilityTests - engine 2" },
                File.ReadAllLines(file));
        }

        private class Subject : ASSubject
        {
            public static readonly ASEvent Changed = new ASEvent("Changed"), Other = new ASEvent("Other");
        }

        private class Observer : IObserver
        {
            public int Count;
            /// <summary>
            /// Counts each notification and always returns true.
            /// </summary>
            public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null) => ++Count > 0;
        }

        [Fact]
        public void ObserverIsNotifiedOfItsEventsUntilUnsubscribed()
        {
            var subject = new Subject();
            Observer one = new Observer(), all = new Observer();
            subject.Subscribe(one, Subject.Changed, false);
            // A null event together with true subscribes all to every event.
            subject.Subscribe(all, null, true);
            subject.NotifyObservers(Subject.Changed, null);
            subject.NotifyObservers(Subject.Other, null);
            subject.Unsubscribe(one);
            subject.NotifyObservers(Subject.Changed, null);
            // one saw only the first Changed: Other is not its event, and the last Changed came
            // after Unsubscribe; all saw all three.
            Assert.Equal(1, one.Count);
            Assert.Equal(3, all.Count);
        }

        private class Tank : INotifyPropertyTransactionEnabledObject
        {
            private int m_Capacity;
            public event PropertyChangedEventHandler PropertyChanged;
            public PropertyChangedEventHandler GetPropertyEventHandler() => PropertyChanged;
            public ITransactionController TransactionController { get; set; } = new NoOpTransactionController();

            public int Capacity
            {
                get => m_Capacity;
                set
                {
                    using (var trans = ASPropertyAutoTransaction.BeginTransaction(this, nameof(Capacity)))
                    {
                        // The field is written before the check, so when the setter throws, the
                        // transaction is disposed without Commit and must restore the old value.
                        m_Capacity = value;
                        if (value < 0) throw new ArgumentException();
                        trans.Commit();
                    }
                }
            }
        }

        [Fact]
        public void TransactionCommitsOrRollsBack()
        {
            var tank = new Tank { Capacity = 5 };
            string changed = null;
            tank.PropertyChanged += (s, e) => changed = e.PropertyName;
            Assert.Throws<ArgumentException>(() => tank.Capacity = -1);
            Assert.Equal(5, tank.Capacity);
            // The operation transaction is disposed without commit, so the committed change to 7
            // is undone as well.
            using (var op = new ASAutoOperationTransaction(tank, "op"))
            {
                tank.Capacity = 7;
            }
            Assert.Equal(5, tank.Capacity);
            Assert.Equal("Capacity", changed);
        }

        [Theory]
        [InlineData("EKCHZPZX", true)]
        [InlineData("EKCHZPZ", false)]
        [InlineData("ekchzpzx", false)]
        [InlineData("EKCH1PZX", false)]
        public void AftnAddressIsEightCapitalLetters(string address, bool valid)
        {
            // An address must be exactly eight uppercase letters; one too short, lowercase letters
            // or a digit all fail.
            Assert.Equal(valid, ICAOAFTNAddress.VerifyICAOAFTNAddress(address));
        }
    }
}
