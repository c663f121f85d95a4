namespace SelnoTix.FlightPlanning.Layout.DataModel
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Data store for saved screen layouts. Layouts are identified by name, and times are in UTC.
	/// </summary>
	public interface ILayoutsProvider
	{

		/// <summary>
		/// Gathers all the <c>Layout</c> objects from the data store. 
		/// This does not include values, values can be queried.
		/// </summary>
		/// <returns>List of <c>Layout</c> objects, does not include values.</returns>
		IReadOnlyList<Layout> GetLayouts();

		/// <summary>
		/// Returns an ErrorOr rather than throwing, so callers must check it before use, for
		/// example for LayoutNotFound or VersionMismatch.
		/// </summary>
		ErrorOr<Layout> GetActiveLayout();

		/// <summary>
		/// Fallback when no active layout can be resolved.
		/// </summary>
		Layout GetDefaultLayout();

		/// <summary>
		/// Provides access to the data model for error checking, <c>Layout</c> is immutable.
		/// So if there is a value mismatch to resolve then the <c>Layout</c> has to become mutable,
		/// a check is made against all the values in the <c>Layout</c> to make sure that certain properties
		/// do not mismatch the database, if they do a copy of the <c>Layout</c> is created that contains the mismatch,
		/// the original <c>Layout</c> is left untouched to allow for version queries to come in later.
		/// </summary>
		/// <param name="layoutName">Requested <c>Layout</c> name</param>
		/// <returns><c>ErrorOr</c> of the <c>Layout</c> requested</returns>
		ErrorOr<Layout> GetLayoutByName(string layoutName);

		/// <summary>
		/// Saves the supplied information as a <c>Layout</c> to the database
		/// If the <c>Layout.Name</c> already exists in the database, then it will be updated with the new values.
		/// The threshold version on the <c>Layout</c> is always saved as the latest version.
		/// </summary>
		/// <param name="layoutName"><c>Layout</c> name</param>
		/// <param name="xmlContent"><c>Layout</c> values in xml format, max allowable limit has not been set</param>
		/// <param name="activationTime">UTC time when this layout was activated in the system</param>
		/// <param name="feedback">feedback to the user for when a save was blocked or failed</param>
		/// <returns><code>true</code> if the save was successful, otherwise <code>false</code></returns>
		Layout SaveLayoutContent(string layoutName, string xmlContent, DateTime activationTime, bool isReadOnly, out string feedback);

		/// <summary>
		/// Subscriber to ScreenSizeChangedEvent
		/// </summary>
		/// <param name="actualHeight">new height of the window client area</param>
		/// <param name="actualWidth">new width of the window client area</param>
		void UpdateScreenSize(double actualHeight, double actualWidth);

		/// <summary>
		/// Set the <c>LastActivationTime</c> to the given <c>DateTime</c>, the value is a UTC <c>DateTime</c>.
		/// This time represents the last time the layout was used for displaying and capturing the <c>FormView</c>.
		/// </summary>
		/// <param name="layoutName">Layout Name identifier</param>
		/// <param name="activationTime">UTC <c>DateTime</c> value for the time the layout was used</param>
		Layout UpdateLayoutActivationTime(string layoutName, DateTime activationTime, out string feedback);

		/// <summary>
		/// Deletes the given layout from the database
		/// </summary>
		/// <param name="layoutName">The name of the layout to be deleted</param>
		/// <returns>true, if the layout for the given layoutName is successfully deleted, otherwise false.</returns>
		bool DeleteLayout(string layoutName, out string feedback);

		/// <summary>
		/// This allows the Layout to signify that a <c>LayoutValue</c> has been discovered to have a mismatch between its
		/// threshold version and its actual version.
		/// This will call a method for creating a new backup of the <c>Layout</c> that contains the mismatch for future reference if
		/// it hasn't already been done so but will only do it once to prevent creating multiple copies of the <c>Layout</c>
		/// </summary>
		/// <param name="layoutName">Layout Name identifier - which layout contains the mismatch</param>
		void FlagVersionMismatch(string layoutName);
	}
}
