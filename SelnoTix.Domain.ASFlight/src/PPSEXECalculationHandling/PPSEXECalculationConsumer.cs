/*
 * Runs a background loop that takes calculations off a prioritized queue one at a time, hands each
 * to a performer, and then invokes the calculation's own callback with the performer's result.
 * Start stores the queue and performer and launches the loop, and Stop ends it through a token
 * shared by all instances.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;

using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public class PPSEXECalculationConsumer : Interfaces.IPPSEXECalculationConsumer
    {
        /// <summary>
        /// Static, so Stop on any consumer ends every consumer's loop, and the token stays
        /// cancelled for any later Start.
        /// </summary>
        private static readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        private IPPSEXECalculationPrioritizedQueue _prioritizedQueue;
        private Interfaces.IPPSEXECalculationPerformer _calculationPerformer;

        public void Start(IPPSEXECalculationPrioritizedQueue prioritizedQueue, IPPSEXECalculationPerformer calculationPerformer)
        {
            // Assigned before the loop starts so that its first pop sees them.
            _prioritizedQueue = prioritizedQueue;
            _calculationPerformer = calculationPerformer;

            Task.Run(PerformCalculations, cancellationTokenSource.Token);
        }

        public void Stop()
        {
            cancellationTokenSource.Cancel();
        }

        private async Task PerformCalculations()
        {
            var logger = ASLogManager.Instance.GetLogger(GetType());
            // Checked only between iterations, so a pop or calculation already running finishes
            // first.
            while (!cancellationTokenSource.Token.IsCancellationRequested)
            {
                try
                {
                    var calculation = await Task.Run(() => _prioritizedQueue.PopCalculation());
                    ASLogManager.Instance.GetLogger(GetType())
                        .Debug($"PPS-4393 PoppedCalculation for {calculation.Input.CalculationType}");
                    calculation = await Task.Run(() => _calculationPerformer.PerformCalculation(calculation));
                    ASLogManager.Instance.GetLogger(GetType())
                        .Debug($"PPS-4393 PerformedCalculation {calculation.Input.CalculationType}");
                    calculation.CallbackAction(calculation);
                    ASLogManager.Instance.GetLogger(GetType())
                        .Debug($"PPS-4393 Invoked CallbackAction {calculation.Input.CalculationType}");
                }
                catch (ObjectDisposedException)
                {
                    // No biggie, the queue is disposed - calculations are cancelled.
                }
                catch (Exception exc)
                {
                    // The loop continues, and if the failure came before the callback, that caller
                    // is never notified.
                    logger.CriticalError(exc.Message, exc);
                }
            }
        }
    }
}
