using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.FlightPlanning.View;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The centre-of-gravity envelope of the aircraft type shown in the envelope preview, and the
    /// last calculated flight log the load sheet is made from.
    /// </summary>
    public class FlightEnvelopeViewModel : ASViewModelBase, IObserver, IPreviewEnabledViewModel
    {
        private ASPreviewItem m_PreviewItem;
        private EFlightLog m_LastValidFlightLog;

        public FlightEnvelopeViewModel(CFlightDataController flightDataController)
        {
            FlightDataController = flightDataController;
            m_LastValidFlightLog = flightDataController?.FlightLog;
            FlightDataController?.Subscribe(this, CFlightDataController.FlightLogChangedEvent);
        }

        public CFlightDataController FlightDataController { get; private set; }

        /// <summary>The latest flight log that was not null; a failed calculation keeps the previous one.</summary>
        public EFlightLog LastValidFlightLog
        {
            get { return m_LastValidFlightLog; }
            private set { Set(() => LastValidFlightLog, ref m_LastValidFlightLog, value); }
        }

        public FlightEnvelopeView FlightEnvelopeView { get; private set; }

        /// <summary>
        /// The envelope outline as (arm, mass in pounds) points: the forward limits upwards, the
        /// aft limits downwards, closed on the first point. Empty when the type has no envelope.
        /// </summary>
        public List<Point> EnvelopePoints
        {
            get
            {
                var envelope = FlightDataController?.AircraftType?.Envelope;
                if (envelope == null || envelope.GetMinArmList.Count == 0)
                {
                    return new List<Point>();
                }
                var points = envelope.GetMinArmList.Select(p => new Point(p.Coordinate.Latitude, p.Coordinate.Longitude))
                    .Concat(envelope.GetMaxArmList.Select(p => new Point(p.Coordinate.Latitude, p.Coordinate.Longitude)).Reverse())
                    .ToList();
                points.Add(points[0]);
                return points;
            }
        }

        public ASPreviewItem PreviewItem => m_PreviewItem ?? (m_PreviewItem = new ASPreviewItem
        {
            Header = "Envelope",
            RefreshContent = () => RaisePropertyChanged(() => EnvelopePoints),
            GenerateUIElement = CreateEnvelopePreviewContent
        });

        public UIElement CreateEnvelopePreviewContent()
        {
            FlightEnvelopeView = new FlightEnvelopeView { DataContext = this };
            return FlightEnvelopeView;
        }

        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            if (raisedEvent == CFlightDataController.FlightLogChangedEvent && FlightDataController?.FlightLog != null)
            {
                LastValidFlightLog = FlightDataController.FlightLog;
                RaisePropertyChanged(() => EnvelopePoints);
                PreviewItem.SignalNewDataAvailable();
            }
            return true;
        }

        public override void OnClose()
        {
            FlightDataController?.Unsubscribe(this);
            FlightDataController = null;
            FlightEnvelopeView = null;
            base.OnClose();
        }
    }
}
