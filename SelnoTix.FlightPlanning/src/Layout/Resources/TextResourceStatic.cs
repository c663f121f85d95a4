/*
 * Exposes each layout text as a static property that forwards to the matching TextResources entry.
 * Nothing is cached: every read fetches the current TextResources value again. LayoutHandler reads
 * several of these entries as format strings.
 */
namespace SelnoTix.FlightPlanning.Layout.Resources
{
    public static class TextResourceStatic
    {
        public static string Cancel => TextResources.Cancel;

        public static string InsertLayoutName => TextResources.InsertLayoutName;

        public static string LayoutCannotBeRead => TextResources.LayoutCannotBeRead;

        /// <summary>
        /// SaveCapturedLayout formats the TextResources entry of this name with one argument, the
        /// layout name.
        /// </summary>
        public static string LayoutCannotBeOverwritten => TextResources.LayoutCannotBeOverwritten;

        /// <summary>
        /// DeleteCurrentLayout formats this with two arguments: the deleted layout's name, then the
        /// name of the default layout applied next.
        /// </summary>
        public static string LayoutDeleted => TextResources.LayoutDeleted;

        public static string LayoutNameFailure => TextResources.LayoutNameFailure;

        public static string LayoutSaved => TextResources.LayoutSaved;

        public static string LayoutWillBeOverwritten => TextResources.LayoutWillBeOverwritten;

        public static string Load => TextResources.Load;

        public static string MessageBoxDeleteLayoutAreYouSure => TextResources.MessageBoxDeleteLayoutAreYouSure;

        /// <summary>
        /// Formatted with one argument, the name of the layout about to be deleted.
        /// </summary>
        public static string MessageBoxWouldYouLikeToDeleteLayout => TextResources.MessageBoxWouldYouLikeToDeleteLayout;

        public static string RibbonButtonDeleteLayout => TextResources.RibbonButtonDeleteLayout;

        public static string RibbonButtonLoadLayout => TextResources.RibbonButtonLoadLayout;

        public static string RibbonButtonResetCurrentLayout => TextResources.RibbonButtonResetCurrentLayout;

        public static string RibbonButtonSaveLayout => TextResources.RibbonButtonSaveLayout;

        public static string RibbonOptionsGroupTitle => TextResources.RibbonOptionsGroupTitle;

        public static string RibbonPageGroupTitle => TextResources.RibbonPageGroupTitle;

        public static string RibbonPageTitle => TextResources.RibbonPageTitle;

        public static string Save => TextResources.Save;

        public static string SelectLayoutToLoad => TextResources.SelectLayoutToLoad;

	    public static string LayoutXtraSerializerFailure => TextResources.LayoutXtraSerializerFailure;
    }
}
