using System.ComponentModel;

namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// Map item exposing a description and opacity for views to bind.
	/// </summary>
	public class ASMapitem : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public string Description { get; set; }

		public double Opacity { get; set; }
	}
}
