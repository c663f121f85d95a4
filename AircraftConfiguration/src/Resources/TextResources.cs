/*
 * Exposes localized UI strings as static read-only properties. Each one reads the same-named
 * member of LocalizationTextResources every time it is accessed, so views bind to this fixed class
 * while the lookup stays in that class.
 */
namespace AircraftConfiguration.Resources
{
    public static class TextResources
    {
        public static string HeaderTitle => LocalizationTextResources.HeaderTitle;

        public static string WrapperViewTitle => LocalizationTextResources.WrapperViewTitle;

        public static string ModuleName => LocalizationTextResources.ModuleName;
        
        public static string DatagridHeader_Selected => LocalizationTextResources.DatagridHeader_Selected;

        public static string DatagridHeader_FileDescription => LocalizationTextResources.DatagridHeader_FileDescription;

        /// <summary>
        /// Label and button text for the prompt to reload an aircraft that is being edited.
        /// </summary>
        public static string AircraftReLoadDialog_ReLoadButtonContent => LocalizationTextResources.AircraftReLoadDialog_ReLoadButtonContent;

        public static string AircraftReLoadDialog_AircraftIsBeingEdited_PleaseReLoad_Label => LocalizationTextResources.AircraftReLoadDialog_AircraftIsBeingEdited_PleaseReLoad_Label;
	}
}
