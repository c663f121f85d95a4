using System.Globalization;
using System.Resources;

namespace SelnoTix.DataEditor
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Strings
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("SelnoTix.DataEditor.Strings", typeof(Strings).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Looks up a localized string similar to Loading data....
        /// </summary>
        internal static string DataEditorLoadingDataBusyContent => ResourceManager.GetString("DataEditorLoadingDataBusyContent", Culture);

        /// <summary>
        /// Looks up a localized string similar to Saving data....
        /// </summary>
        internal static string DataEditorSavingDataBusyContent => ResourceManager.GetString("DataEditorSavingDataBusyContent", Culture);

        /// <summary>
        /// Looks up a localized string similar to The row is invalid: all cells are empty..
        /// </summary>
        internal static string DataEditorValidationError_RowIsInvalidAllCellsEmpty => ResourceManager.GetString("DataEditorValidationError_RowIsInvalidAllCellsEmpty", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data Editor.
        /// </summary>
        internal static string DataEditorModuleName => ResourceManager.GetString("DataEditorModuleName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data.
        /// </summary>
        internal static string DataEditorRibbonPage => ResourceManager.GetString("DataEditorRibbonPage", Culture);

        /// <summary>
        /// Looks up a localized string similar to Edit.
        /// </summary>
        internal static string DataEditorRibbonGroup => ResourceManager.GetString("DataEditorRibbonGroup", Culture);
    }
}
