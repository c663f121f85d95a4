/*
 * Wraps one aircraft contamination option as a selectable list item for the runway analysis
 * session view, holding the domain option, a back reference to the owning session view model and a
 * selection flag. Bound views learn of selection changes through PropertyChanged, which fires only
 * when the flag actually flips.
 */
using SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension;
using SelnoTix.FlightPlanning.Annotations;
using JetBrains.Annotations;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ComponentModel;

namespace SelnoTix.FlightPlanning.ViewModel.Runway_Analysis
{
	public class ACOptionViewItems : INotifyPropertyChanged
	{
		public ACOptionViewItems(
			RunwayAnalysisSessionViewModel parent,
			EAircraftContaminationOption option,
			bool isPreSelected = false)
		{
			// The backing field is set directly, so a pre-selected item raises no change
			// notification at construction.
			m_IsSelected = isPreSelected;
			OriginalItem = option;
			Parent = parent;
		}

		/// <summary>
		/// ID reads through OriginalItem, so it throws a NullReferenceException if OriginalItem has
		/// been set to null.
		/// </summary>
		public int ID { get { return OriginalItem.ID; } }

		private bool m_IsSelected;
		public bool IsSelected
		{
			get { return m_IsSelected; }
			set
			{
				// Setting the same value again, such as true twice, raises nothing.
				if (m_IsSelected != value)
				{
					m_IsSelected = value;
					RaisePropertyChanged("IsSelected");
				}
			}
		}

		public EAircraftContaminationOption OriginalItem { get; set; }

		public RunwayAnalysisSessionViewModel Parent { get; set; }

		[NotifyPropertyChangedInvocator]
		protected virtual void RaisePropertyChanged(string propertyName)
		{
			// A handler exception is logged as a warning and swallowed, so the setter's caller
			// never sees it, though handlers after the failing one are not called.
			try
			{
				var handler = PropertyChanged;
				handler?.Invoke(
					this, new PropertyChangedEventArgs(propertyName));
			}
			catch (Exception exception)
			{
				ASLogManager.Instance
					.GetLogger(typeof(ACOptionViewItems))
					.Warning("RaisePropertyChanged", exception);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
