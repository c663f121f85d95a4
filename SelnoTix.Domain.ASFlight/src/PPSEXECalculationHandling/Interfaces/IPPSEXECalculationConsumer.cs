namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    /// <summary>
    /// Specifies object which receives calculation objects trough prioritized queue and gives them to calculation performer object to process.
    /// </summary>
    public interface IPPSEXECalculationConsumer
    {
        /// <summary>
        /// Takes items from the queue and hands them to the performer until Stop is called.
        /// </summary>
        void Start(IPPSEXECalculationPrioritizedQueue prioritizedQueue, IPPSEXECalculationPerformer calculationPerformer);
        void Stop();
    }
}
