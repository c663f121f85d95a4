using System;
using System.Collections.ObjectModel;
using CErrorController;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanningViewBaseClasses
{
    /// <summary>
    /// The banner of a view: the info and error messages that CInfoErrorController holds for the
    /// view's scope, kept up to date until the view closes.
    /// </summary>
    public class BannerViewModel : ASViewModelBase, IObserver
    {
        public BannerViewModel(Guid? scopeId = null)
        {
            ScopeId = scopeId;
            CInfoErrorController.Instance.Subscribe(this, CInfoErrorController.MessagesChanged);
            Refresh();
        }

        public Guid? ScopeId { get; }

        public ObservableCollection<CInfoErrorController.InfoMessage> Messages { get; } = new ObservableCollection<CInfoErrorController.InfoMessage>();

        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            Refresh();
            return true;
        }

        public override void OnClose()
        {
            CInfoErrorController.Instance.Unsubscribe(this, CInfoErrorController.MessagesChanged);
        }

        private void Refresh()
        {
            Messages.Clear();
            foreach (var message in CInfoErrorController.Instance.GetMessages(ScopeId))
            {
                Messages.Add(message);
            }
        }
    }
}
