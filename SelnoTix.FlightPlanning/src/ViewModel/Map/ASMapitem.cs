/*
 * Stores a map item's description and opacity, and each setter raises PropertyChanged with that
 * property's name so bound views refresh.
 */
using System.ComponentModel;

namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// Map item exposing a description and opacity for views to bind.
	/// </summary>
	public class ASMapitem : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private string _description;
		/// <summary>
		/// Raises the event on every assignment, even when the new value equals the old one.
		/// </summary>
		public string Description { get { return _description; } set { _description = value; OnPropertyChanged("Description"); } }

		private double _opacity;
		public double Opacity { get { return _opacity; } set { _opacity = value; OnPropertyChanged("Opacity"); } }

		private void OnPropertyChanged(string propertyName)
		{
			// Copying to a local keeps the null check and the call on the same delegate if a
			// subscriber detaches in between.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
