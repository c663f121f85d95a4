/*
 * Registers the Data Editor as a ribbon module and, on launch, builds one module per user. Each
 * module holds a view bound to a view model made for that user.
 */
using System.Windows;
using System.Windows.Media;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using SelnoTix.DataEditor.View;
using SelnoTix.DataEditor.ViewModel;
using SelnoTix.UIInfrastructure.Interfaces;

namespace SelnoTix.DataEditor
{
    /// <summary>
    /// Launches the Data Editor for a user. The shell finds it registered in
    /// Infrastructure.ModuleContainer.Modules under Strings.DataEditorModuleName.
    /// </summary>
    public class DataEditorModuleSpecification : UserDependentModuleSpecificationBase
    {
        public static string ModuleName => Strings.DataEditorModuleName;

        /// <summary>
        /// A new launch definition is built on every read. The image is null when no application is
        /// running or the icon resource is not found.
        /// </summary>
        public override ModuleLaunchDefinition LaunchDefintion => new RibbonLaunchDefinition
        {
            ButtonTitle = Strings.DataEditorModuleName,
            PageName = Strings.DataEditorRibbonPage,
            GroupName = Strings.DataEditorRibbonGroup,
            Image = Application.Current?.TryFindResource("IconDataEditor") as ImageSource
        };

        /// <summary>
        /// Always true, so launching never depends on the user or any setting.
        /// </summary>
        public override bool CanExecute => true;

        public override IModule CreateModule(IUser user)
        {
            return new DataEditorModule(this, user);
        }
    }

    public class DataEditorModule : ModuleBase, IUserDependentModule
    {
        public DataEditorModule(IModuleSpecification specification, IUser user) : base(specification)
        {
            AssociatedUser = user;
            // The view and its view model are created once in the constructor and live as long as
            // the module.
            Content = new DataEditorView { DataContext = new DataEditorViewModel(user) };
        }

        public IUser AssociatedUser { get; }
    }
}
