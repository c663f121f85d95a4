/*
 * Implements the flight data controller's states, each deciding how a flight specification change
 * or a flight log change is handled. The controller holds the current state, and each state
 * replaces it through the shared factory. A relevant spec change in the idle state moves to
 * applying default values and applies them. Further spec changes there only restart the factory's
 * countdown. When the countdown elapses, DelayedAction moves to awaiting result and starts the
 * calculation. A spec change while awaiting result restarts that sequence, and a log change
 * returns to idle.
 */
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.Linq;

namespace SelnoTix.Controller.FlightDataController
{
    public abstract class FlightDataControllerState
    {
        protected IFlightControllerStateFacotry m_stateFactory;
        protected IFlightDataController m_controller;

        public abstract void HandleFlightSpecificationChanged(EventArgs args);
        public abstract void HandleFlightLogChanged();

        public FlightDataControllerState(IFlightDataController controller, IFlightControllerStateFacotry factory)
        {
            m_controller = controller;
            m_stateFactory = factory;
        }
        /// <summary>
        /// Called when the factory's countdown elapses; it does nothing unless overridden, and
        /// among these states only ApplyingDefaultValuesState overrides it.
        /// </summary>
        internal virtual void DelayedAction()
        {

        }
    }

    public class FlightDataControllerIdleState : FlightDataControllerState, IRouteChangeIsAllowedState
    {
        public FlightDataControllerIdleState(IFlightDataController controller,IFlightControllerStateFacotry factory) : base(controller,factory)
        {
        }

        public override void HandleFlightSpecificationChanged(EventArgs args)
        {
            if(m_controller.FlightSpec.IsValid)
            {
                // The change counts as metadata-only when every changed group is MetaData,
                // including an empty list; listeners are then told, but no default values are
                // applied and the state does not move.
                if ((args is ASTransactionEndedEventArgs) && !((ASTransactionEndedEventArgs)args).EventArgs.Any(e => e.DataChangedGroup != EFlightDataChangedGroups.MetaData))
                {
                    m_controller.RaiseFlightSpecChangedEvent();
                }
                else
                {
                    m_controller.RaiseFlightSpecChangedEvent();
                    // The state moves before default values are applied, so any spec change that
                    // arrives during ApplyDefaultValues is handled by ApplyingDefaultValuesState,
                    // which restarts the countdown.
                    m_controller.State = m_stateFactory.GetNextState();
                    m_controller.ApplyDefaultValues();
                }
                // This runs after both branches above, so even a metadata-only change to an
                // initialized flight marks it modified.
                if(m_controller.FlightSpec.State.IsInitialized)
                {
                    m_controller.FlightSpec.State.IsModifiedFlight = true;
                }
            }   
            else
            {
                m_controller.RaiseFlightSpecChangedEvent();
            }
        }

        public override void HandleFlightLogChanged()
        {
            m_controller.RaiseFlightLogChangedEvent();
        }
    }

    public class ApplyingDefaultValuesState : FlightDataControllerState, IRouteChangeIsAllowedState
    {
        public ApplyingDefaultValuesState(IFlightDataController controller, IFlightControllerStateFacotry factory) : base(controller,factory)
        {
        }

        internal override void DelayedAction()
        {
            ASLogManager.Instance.GetLogger(typeof(ApplyingDefaultValuesState)).Debug("FP-XXXX - Start Calculation from timer......");
            // The move to awaiting result comes before the calculation, so spec changes arriving
            // meanwhile reach AwaitingResultState, which starts the default-values sequence again.
            m_controller.State = m_stateFactory.GetNextState();
            m_controller.RaiseFlightSpecChangedEvent();
            SelnoTix.Utility.ASPerformanceReport.PerformanceReportLogger.Start(m_controller.FlightSpec.Gufi, Utility.ASPerformanceReport.PerformanceActionType.FlightDataControllerCalculation, "Perform FlightSpec change calculation of flight", "");
            m_controller.PerformCalculation();
        }

        public override void HandleFlightSpecificationChanged(EventArgs args)
        {
            m_stateFactory.ResetTimedAction();
            ASLogManager.Instance.GetLogger(typeof(ApplyingDefaultValuesState)).Debug("FP-XXXX - Start Calculation.....");
        }

        /// <summary>
        /// Log changes are dropped while default values are pending.
        /// </summary>
        public override void HandleFlightLogChanged()
        {
        }
    }

    public class AwaitingResultState : FlightDataControllerState
    {
        public AwaitingResultState(IFlightDataController controller, IFlightControllerStateFacotry factory) : base(controller,factory)
        {
        }

        public override void HandleFlightSpecificationChanged(EventArgs args)
        {
            m_controller.State = m_stateFactory.GetInitialFlightSpecChangedState();
            // The new state handles the same args, so the countdown restarts at once.
            m_controller.State.HandleFlightSpecificationChanged(args);
        }

        public override void HandleFlightLogChanged()
        {
            m_controller.State = m_stateFactory.GetIdleState();
            m_controller.RaiseFlightLogChangedEvent();
        }
    }
}
