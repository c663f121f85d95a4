/*
 * Code-behind for a border intersection view. It sets zoom from saved settings and exposes a
 * command that clears the data grid's selected rows. The command can run only while at least one
 * row is selected.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for BorderIntersectionView.xaml
    /// </summary>
    public partial class BorderIntersectionView : FlightViewBase
    {
        private RelayCommand m_ClearSelectedItemsCommand;

        public BorderIntersectionView()
        {
            this.InitializeComponent();

            ZoomExtension = new ZoomExtension(this.ZoomGrid, Properties.Settings.Default.BorderIntersectionViewZoom);
        }

        public RelayCommand ClearSelectedItemsCommand
        {
            get
            {
                // Created on first access and then reused, so every binding to the property gets
                // the same command instance.
                if (m_ClearSelectedItemsCommand == null)
                    m_ClearSelectedItemsCommand = new RelayCommand(ClearSelectedItems, ClearSelectedItems_CanExecute);

                return m_ClearSelectedItemsCommand;
            }
        }

        private void ClearSelectedItems()
        {
            this.BorderIntersectionItemsDataGrid.SelectedItems.Clear();
        }

        private bool ClearSelectedItems_CanExecute()
        {
            // For example, with zero selected rows this returns false and the command is disabled.
            return (this.BorderIntersectionItemsDataGrid.SelectedItems.Count > 0);
        }
    }
}
