namespace SelnoTix.Domain.ASInterfaces.LogicInterfaces
{
    /// <summary>The outcome of a route's check against the navigation data.</summary>
    public interface IValidationResult
    {
        /// <summary>Null when the route could not be checked.</summary>
        bool? IsValid { get; }

        /// <summary>The length of the checked route, in nautical miles.</summary>
        double RouteDistance { get; }

        string ErrorMessage { get; }
    }
}
