namespace SelnoTix.Controller.FlightDataController.Validation
{
    /// <summary>Which part of the flight a validation error is about.</summary>
    public enum ValidationErrorType
    {
        FlightRouteNav,
        Aircraft
    }
}
