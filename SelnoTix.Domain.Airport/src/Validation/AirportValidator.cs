/*
 * Decides whether the assigned airport can be selected by comparing its longest runway with a
 * required minimum, and publishes the result as a status and a message. Both values raise
 * PropertyChanged, so bound views refresh after each check. Airport must be assigned before
 * SetSelectabilityStatus runs.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;
using System.ComponentModel;

namespace SelnoTix.Domain.Airport.Validation
{
    public abstract class AirportValidator : INotifyPropertyChanged
    {
        public IAirport Airport { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        string _selectabilityStatusMessage;
        public string SelectabilityStatusMessage { get => _selectabilityStatusMessage; private set {
                _selectabilityStatusMessage = value;
                NotifyPropertyChanged(nameof(SelectabilityStatusMessage));
            }
        }
        AirportSelectabilityStatus _selectabilityStatus;
        public AirportSelectabilityStatus SelectabilityStatus { get => _selectabilityStatus; private set {
                _selectabilityStatus = value;
                NotifyPropertyChanged(nameof(SelectabilityStatus));
            }
        }
        /// <summary>
        /// Each call overwrites both status properties, replacing any earlier result.
        /// </summary>
        public void SetSelectabilityStatus(ASLength minimumRunwayLength)
        {
            // A null minimum is treated as zero, so the length check still runs.
            if(minimumRunwayLength == null)
            {
                minimumRunwayLength = ASLength.Zero;
            }
            // Equal lengths pass; only a strictly shorter longest runway is rejected.
            if(Airport.LongestRunwayLength() < minimumRunwayLength)
            {
                // Status is set before the message, so a listener on SelectabilityStatus still
                // sees the previous message.
                SelectabilityStatus = AirportSelectabilityStatus.InvalidRunwayLength;
                SelectabilityStatusMessage = @"Minimum runway length requirement not met";
                return;
            }
            SelectabilityStatus = AirportSelectabilityStatus.Valid;
            // Clearing the message on success stops an earlier failure text from lingering.
            SelectabilityStatusMessage = null;
            return;
        }
    }
}
