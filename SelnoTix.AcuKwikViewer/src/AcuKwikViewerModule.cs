using SelnoTix.UIInfrastructure.ViewModels;
using Telerik.Windows.Controls;

namespace SelnoTix.AcuKwikViewer
{
    using System.Windows.Controls;
    using global::SelnoTix.UIInfrastructure.Interfaces;
    using Infrastructure.BaseClasses;

    /// <summary>
    /// Module that wraps the AC-U-KWIK document PDF viewer.
    /// </summary>
    public class AcuKwikViewerModule : ModuleBase, IUniqueDataModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AcuKwikViewerModule"/> class.
        /// </summary>
        /// <param name="spec">The specifications that launched this module.</param>
        public AcuKwikViewerModule(IModuleSpecification spec) : base(spec)
        {
            var view = new AcuKwikViewerView();
            var viewModel = new AcuKwikViewerViewModel(this) { Title = "AC-U-KWIK" };
            // Key takes the view model's title, so every instance of this module shares the same
            // key.
            Key = viewModel.Title;
            // The view model is stored as the view's DataContext, and the ViewModel property reads
            // it back from there.
            view.DataContext = viewModel;
            Content = view;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public AcuKwikViewerViewModel ViewModel { get { return (AcuKwikViewerViewModel)Content.DataContext; } }

        /// <summary>
        /// Always "AC-U-KWIK", as set in the constructor.
        /// </summary>
        public string Key { get; private set; }
    }
}
