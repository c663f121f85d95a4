/*
 * Code-behind for a crew grid view. It puts keyboard focus on the grid when loaded or shown and
 * remembers the combo box inside the row details most recently made visible. F4 opens and focuses
 * that combo box, and Escape closes its open drop-down. The remembered combo box is not cleared
 * when details hide, so keys keep targeting the last one found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for CrewView.xaml
    /// </summary>
    public partial class CrewView : FlightViewBase
    {
        private Telerik.Windows.Controls.RadComboBox currentDetailsComboBox;

        public CrewView()
        {
            this.InitializeComponent();
            this.Loaded += CrewView_Loaded;
            this.crewGrid.RowDetailsVisibilityChanged += crewGrid_RowDetailsVisibilityChanged;
            this.PreviewKeyDown += MainWindow_PreviewKeyDown;
            this.IsVisibleChanged += CrewView_IsVisibleChanged;

            ZoomExtension = new ZoomExtension(this.ZoomGrid, Properties.Settings.Default.CrewViewZoom);
        }

        #region Event Implementations

        private void CrewView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This checks the Visibility property, not the new IsVisible value in e, so it also
            // runs when IsVisible turns false while Visibility stays Visible.
            if (this.Visibility == Visibility.Visible)
            {
                initializeFocus();
            }
        }

        void CrewView_Loaded(object sender, RoutedEventArgs e)
        {
            initializeFocus();
        }

        private void initializeFocus()
        {
            // Any exception while focusing or selecting is swallowed, so failed focus setup never
            // stops the view loading or showing.
            try
            {
                crewGrid.Focus();

                // Index 1 is the second column. With fewer than two columns, the current column is
                // left unchanged.
                if (crewGrid.Columns.Count >= 2)
                {
                    crewGrid.CurrentColumn = crewGrid.Columns[1];
                }

                if (crewGrid.CurrentCell == null) return;

                if (crewGrid.CurrentCell.ParentRow is GridViewRow == false)
                {
                    crewGrid.SelectedItem = crewGrid.CurrentCell.ParentRow;
                }
            }
            catch 
            { 
                //do nothing
            }
        }

        private void crewGrid_RowDetailsVisibilityChanged(object sender, GridViewRowDetailsEventArgs e)
        {
            // Visibility is nullable, and without a value there is nothing to act on.
            if (e == null || e.Visibility == null) return;

            if (e.Visibility.Value == Visibility.Visible)
            {
                currentDetailsComboBox = e.DetailsElement.FindChildByType<Telerik.Windows.Controls.RadComboBox>();
            }
        }

        #endregion

        void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Without a remembered combo box no key is intercepted, so F4 and Escape pass on as
            // usual.
            if (e == null || currentDetailsComboBox == null) return;

            if (e.Key == Key.F4)
            {
                currentDetailsComboBox.IsDropDownOpen = true;
                currentDetailsComboBox.Focus();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape && currentDetailsComboBox.IsDropDownOpen == true)
            {
                // Escape is consumed only while the drop-down is open, so with it closed Escape
                // still reaches the rest of the view.
                currentDetailsComboBox.IsDropDownOpen = false;
                e.Handled = true;
            }
        }
    }
}
