/*
 * Sends error messages to the shared error controller under a scope id, and builds a banner view
 * model tied to that same scope.
 */
using System;
using SelnoTix.FlightPlanningViewBaseClasses;
using CErrorController;

namespace AircraftConfiguration.BannerHandling
{
    internal class BannerMessenger : IBannerMessenger
    {
        private Guid _scopeId;
        public BannerViewModel Banner { get; private set; }

        public BannerMessenger(Guid scopeId)
        {
            this._scopeId = scopeId;
            Banner = new BannerViewModel( _scopeId);
        }
        /// <summary>
        /// Leaves Banner null and the scope id at its default value.
        /// </summary>
        public BannerMessenger()
        {
        }

        public void NotifyErrorFeedback(string message)
        {
            CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ERROR, message, _scopeId);
        }
    }
}
