/*
 * Builds the flight data controller's states and runs a one-shot delay that turns a burst of
 * flight specification changes into one calculation. GetNextState walks the fixed cycle idle,
 * applying default values, awaiting result, then back to idle. The other two getters jump straight
 * to a given state. ResetTimedAction restarts a four-second countdown on each call. When the
 * countdown finally elapses, the current state's DelayedAction runs, posted to the synchronization
 * context captured at the last reset when there is one.
 */
using System;
using System.Timers;

namespace SelnoTix.Controller.FlightDataController
{
    public class DefaultFlightDataControllerStateFactory : IFlightControllerStateFacotry
    {
        private Timer m_calculationTimer;
        private IFlightDataController m_controller;
        private System.Threading.SynchronizationContext m_syncContext;

        public DefaultFlightDataControllerStateFactory(IFlightDataController controller)
        {
            // With AutoReset off the timer fires once per Start, so only a new Start makes it fire
            // again.
            m_calculationTimer = new Timer(4000);
            m_calculationTimer.AutoReset = false;
            m_calculationTimer.Elapsed += M_calculationTimer_Elapsed;
            m_controller = controller;
        }

        public FlightDataControllerState GetNextState()
        {
            if (m_controller.State is FlightDataControllerIdleState)
            {
                return new ApplyingDefaultValuesState(m_controller, this);
            }
            if (m_controller.State is ApplyingDefaultValuesState)
            {
                return new AwaitingResultState(m_controller, this);
            }
            if (m_controller.State is AwaitingResultState)
            {
                return new FlightDataControllerIdleState(m_controller, this);
            }
            // Any other state, including a null State, has no successor and ends here.
            throw new NotImplementedException("Can not identify next state for flight data controller!");
        }

        public FlightDataControllerState GetInitialFlightSpecChangedState()
        {
            return new ApplyingDefaultValuesState(m_controller, this);
        }

        public FlightDataControllerState GetIdleState()
        {
            return new FlightDataControllerIdleState(m_controller, this);
        }

        /// <summary>
        /// Runs on a thread-pool thread and hands the delayed action to the synchronization
        /// context captured when the timer was started, where it acts on the current state.
        /// </summary>
        private void M_calculationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_calculationTimer.Stop();
            var context = m_syncContext;
            if (context != null)
            {
                // The state is read when the posted callback runs, not when the timer fires, so a
                // state change in between decides which DelayedAction runs.
                context.Post(_ => m_controller.State.DelayedAction(), null);
            }
            else
            {
                m_controller.State.DelayedAction();
            }
        }

        public void ResetTimedAction()
        {
            // Keeps the previously captured context when called from a thread that has none.
            m_syncContext = System.Threading.SynchronizationContext.Current ?? m_syncContext;
            // Stop then Start restarts the full four seconds: changes one second apart put off the
            // action until four seconds after the last one.
            m_calculationTimer.Stop();
            m_calculationTimer.Start();
        }
    }
}
