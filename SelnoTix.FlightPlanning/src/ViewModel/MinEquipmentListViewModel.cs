/*
 * Presents the MEL limitations stored on the flight specification. It observes specification
 * changes, re-raises Limitations and Limits, and flags the preview whenever any limitation exists.
 * The preview is a read-only DataGrid with generated columns bound to Limitations. Validation
 * fails while some limitation has text and the MEL specification reports pax limits not adjusted.
 * A null controller or specification leaves the list empty and validation Ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.Entity.Mel;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The open MEL/CDL items of the flight's aircraft and the limitations they put on the flight,
    /// shown in the MEL preview.
    /// </summary>
    public class MinEquipmentListViewModel : ASViewModelBase, IObserver, IGuideEnabledViewModel, IPreviewEnabledViewModel
    {
        private CFlightDataController m_FlightDataController;
        private ASPreviewItem m_PreviewItem;

        public MinEquipmentListViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController;
            m_FlightDataController?.Subscribe(this, CFlightDataController.FlightSpecificationChangedEvent);
        }

        /// <summary>
        /// Any null link in the chain gives a new empty list, so callers can count and enumerate
        /// without null checks. Each call re-reads the specification.
        /// </summary>
        public List<EMelLimitation> Limitations => m_FlightDataController?.FlightSpec?.MelSpecification?.MelLimitations ?? new List<EMelLimitation>();

        /// <summary>The limitation texts of the open items.</summary>
        public string[] Limits => Limitations.Where(l => !string.IsNullOrEmpty(l.Limitation)).Select(l => l.MelItemNo + ": " + l.Limitation).ToArray();

        /// <summary>
        /// Created once, on first access. Refreshing the preview only re-raises Limitations, which
        /// makes the grid re-read the list.
        /// </summary>
        public ASPreviewItem PreviewItem => m_PreviewItem ?? (m_PreviewItem = new ASPreviewItem
        {
            Header = "MEL",
            RefreshContent = () => RaisePropertyChanged(() => Limitations),
            GenerateUIElement = CreatePreviewContent
        });

        private UIElement CreatePreviewContent()
        {
            var grid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true, DataContext = this };
            // The binding resolves by name against the DataContext, so the grid follows
            // PropertyChanged for Limitations.
            grid.SetBinding(ItemsControl.ItemsSourceProperty, nameof(Limitations));
            return grid;
        }

        /// <summary>
        /// Only the specification event subscribed in the constructor reaches this. It always
        /// returns true.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            RaisePropertyChanged(() => Limitations);
            RaisePropertyChanged(() => Limits);
            // An empty list sends no signal, so the preview keeps whatever state it had.
            if (Limitations.Count > 0)
            {
                PreviewItem.SignalNewDataAvailable();
            }
            return true;
        }

        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange) => true;

        /// <summary>Open items that limit the flight are an error until the flight is adjusted to them.</summary>
        public ValidationState GetValidationState() => Limits.Length > 0 && m_FlightDataController?.FlightSpec?.MelSpecification?.PaxLimitAdjusted == false ? ValidationState.Error : ValidationState.Ok;

        public override void OnClose()
        {
            m_FlightDataController?.Unsubscribe(this);
            // After this, Limitations is an empty list and validation is Ok.
            m_FlightDataController = null;
            base.OnClose();
        }
    }
}
