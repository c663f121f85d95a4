/*
 * Holds a validation outcome: a fixed validity flag and an optional, settable error message.
 */
namespace AircraftEditor.ViewModel
{
    class AircraftEditorDataValidationResult
    {
        public AircraftEditorDataValidationResult(bool isValid)
        {
            IsValid = isValid;
        }

        public string ValidationError { get; set; }
        public bool IsValid { get; }
    }
}
