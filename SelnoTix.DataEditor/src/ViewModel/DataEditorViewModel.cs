/*
 * Builds one tab per *.csv file in the shared data directory of the user's current account, sorted
 * by path, and loads a tab's data only when it is first selected. Export writes the selected tab's
 * DataSet as CSV to a file chosen in a save dialog. The dialog opens in the directory stored by
 * the last successful export.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using SelnoTix.DataEditor.DataSaver;
using SelnoTix.DataEditor.Helpers;
using SelnoTix.DataEditor.ViewModel.DataEditorItems;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASIoUtility;
using static ASConfiguration.EApplication;

namespace SelnoTix.DataEditor.ViewModel
{
    /// <summary>
    /// The editor: one tab per data file (*.csv) of the user's shared data directory, loaded when
    /// first selected; Export saves the selected tab's data to a chosen file, starting in the
    /// directory used last.
    /// </summary>
    public class DataEditorViewModel : ASViewModelBase
    {
        private DataEditorItemViewModel _selectedItem;
        private RelayCommand _exportCommand;

        public DataEditorViewModel(IUser user)
        {
            var directory = GenericInstance.ApplicationSettings.GetSharedDataDir(user.CurrentAccount).Path;
            Items = new ObservableCollection<DataEditorItemViewModel>(
                Directory.GetFiles(directory, "*.csv").OrderBy(f => f).Select(f => new CsvDataEditorItemViewModel(
                    new DataEditorItemSpecification { User = user, FileName = new ASFileName(f), AllowEdit = true })));
            // Assigning through the property loads the first tab at once; with no files the
            // selection stays null and Export stays disabled.
            SelectedItem = Items.FirstOrDefault();
        }

        public ObservableCollection<DataEditorItemViewModel> Items { get; }

        public DataEditorItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                Set(() => SelectedItem, ref _selectedItem, value);
                // Loads only a tab that is neither loaded nor loading, so switching back to a tab
                // keeps its data and edits.
                if (value != null && value.DataSet == null && !value.IsBusy)
                {
                    value.LoadData();
                }
                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand ExportCommand => _exportCommand ?? (_exportCommand = new RelayCommand(Export, () => SelectedItem?.DataSet != null));

        private void Export()
        {
            // A text file holding the directory of the last export.
            var lastUsedFile = LastUsedSettingsHelper.GetLastUsedDataEditorExportDirectoryFileName();
            var lastDirectory = File.ReadAllText(lastUsedFile).Trim();
            var dialog = new SaveFileDialog
            {
                Filter = "CSV (*.csv)|*.csv",
                FileName = SelectedItem.Header + ".csv",
                InitialDirectory = Directory.Exists(lastDirectory) ? lastDirectory : string.Empty
            };
            // ShowDialog returns a nullable bool; cancelling saves nothing and keeps the
            // remembered directory.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            new CsvFileSaver().SaveData(SelectedItem.DataSet, new ASFileName(dialog.FileName));
            // Written only after SaveData returns, so a failed save leaves the previous directory.
            File.WriteAllText(lastUsedFile, Path.GetDirectoryName(dialog.FileName));
        }
    }
}
