/*
 * Base view model for one editable data grid. A subclass supplies ReadData, and LoadData runs it
 * on a worker thread to fill DataSet and DataRows. Grid commands insert, delete and move rows
 * through the data set and set IsDirty. Cell and row validation drive IsDataValid, which together
 * with IsDirty and the specification's edit flag gates SaveDataCommand. Saving writes through
 * CsvFileSaver and clears IsDirty only when no error was reported. Messages go both to bindable
 * properties and to the global CInfoErrorController, and the background tasks record failures in
 * ErrorMessage instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using SelnoTix.DataEditor.DataReader;
using SelnoTix.DataEditor.DataSaver;
using SelnoTix.DataEditor.View;
using SelnoTix.DataEditor.ViewModel.Validation;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASRoute;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using GalaSoft.MvvmLight.Command;
using CErrorController;
using Telerik.Windows.Controls.GridView;

namespace SelnoTix.DataEditor.ViewModel.DataEditorItems
{
    public abstract class DataEditorItemViewModel : ASViewModelBase
    {
        private ObservableCollection<DataRow> _dataRows;
        private IPPS8DataSet _dataSet;
        private string _selectedDataItemDescription;
        private bool _isDataValid;
        private BannerViewModel bannerViewModel;
        private string _errorMessage;
        private string _saveResult;
        private bool _isBusy;
        private string _busyContent;

        private DataRowView _selectedDataItem;

        private RelayCommand<DataRowView> _insertNewRowCommand;
        private RelayCommand<DataRowView> _insertNewRowBelowCommand;
        private RelayCommand<DataRowView> _deleteRowCommand;
        private RelayCommand<DataRowView> _moveRowUpCommand;
        private RelayCommand<DataRowView> _moveRowDownCommand;
        private RelayCommand _saveDataCommand;
        private RelayCommand _hideSaveResultCommand;
        private RelayCommand _hideErrorMessageCommand;
        private bool _isDirty;

        /// <summary>
        /// Raised after InsertRow or InsertRowBelow succeeds, carrying the row that the data set
        /// returned.
        /// </summary>
        internal event EventHandler<RowInsertedEventArgs> RowInserted;
        /// <summary>
        /// Each subclass produces its data set here; it is called inside Task.Run from
        /// LoadData_Async, so it runs on a thread-pool thread.
        /// </summary>
        protected abstract IPPS8DataSet ReadData();

        /// <summary>
        /// Specification must be assigned first because CreateValidationRulesFactory reads
        /// Specification.User. IsDataValid starts true so that saving isn't blocked before any cell
        /// has been validated.
        /// </summary>
        public DataEditorItemViewModel(DataEditorItemSpecification specification)
        {
            Specification = specification;
            ValidationRulesFactory = this.CreateValidationRulesFactory();
            IsDataValid = true;

            BannerViewModel = new BannerViewModel();
        }

        /// <summary>
        /// Returns null after logging a warning when either manager can't be obtained, leaving
        /// ValidationRulesFactory null.
        /// </summary>
        private ValidationRulesFactory CreateValidationRulesFactory()
        {
            try
            {
                AirportManager airportManager = AirportManager.GetInstance(DateTime.UtcNow, Specification.User);

                NavigationManager navigationManager =
                    NavigationDataManagerAccessor.Instance(DateTime.UtcNow, shouldCleanUnloadTimeZone: true);

                return new ValidationRulesFactory(airportManager, navigationManager);
            }
            catch (Exception ex)
            {
                this.GetLogger()
                    .Warning($"Error creating Validation Rules Factory: {ex}");
            }

            return null;
        }

        protected DataEditorItemSpecification Specification { get; }

        public string Header { get; set; }

        public UserControl Content { get; set; }

        public ObservableCollection<DataRow> DataRows
        {
            get => _dataRows;
            set
            {
                _dataRows = value;
                RaisePropertyChanged(nameof(DataRows));
            }
        }

        public IPPS8DataSet DataSet
        {
            get => _dataSet;
            set
            {
                _dataSet = value;
                RaisePropertyChanged(nameof(DataSet));
            }
        }

        public string SelectedDataItemDescription
        {
            get => _selectedDataItemDescription;
            set
            {
                _selectedDataItemDescription = value;
                RaisePropertyChanged(nameof(SelectedDataItemDescription));
            }
        }

        public bool IsDirty
        {
            get => _isDirty;
            set
            {
                _isDirty = value;
                RaisePropertyChanged(nameof(IsDirty));
            }
        }

        public bool IsDataValid
        {
            get => _isDataValid;
            set
            {
                _isDataValid = value;
                RaisePropertyChanged(nameof(IsDataValid));

                // Re-evaluating the command here keeps SaveDataCommand's CanExecute in step with
                // validation results.
                SaveDataCommand?.RaiseCanExecuteChanged();
            }
        }

        public BannerViewModel BannerViewModel
            {
                get => this.bannerViewModel;
                set => this.Set(() => this.BannerViewModel, ref this.bannerViewModel, value);
            }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;

                // Plugs into CErrorController for errors to appear on the main window.
                if (value != string.Empty)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, value);
                }

                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public string SaveResult
        {
            get => _saveResult;
            set
            {
                _saveResult = value;

                // Plugs into CErrorController so the user receives confirmation that their file save was successful.
                if (value != string.Empty)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info, value);
                }

                RaisePropertyChanged(nameof(SaveResult));
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        public string BusyContent
        {
            get => _busyContent;
            set
            {
                _busyContent = value;
                RaisePropertyChanged(nameof(BusyContent));
            }
        }

        public SeverityLevel SaveResultSeverityLevel => SeverityLevel.Informational;

        public SeverityLevel ErrorSeverityLevel => SeverityLevel.Error;

        /// <summary>
        /// A new row can be added at the bottom of the grid only when editing is allowed.
        /// </summary>
        public GridViewNewRowPosition AddNewRowPosition
        {
            get => AllowEdit
                ? GridViewNewRowPosition.Bottom
                : GridViewNewRowPosition.None;
        }

        public bool AllowEdit
        {
            get => Specification != null && Specification.AllowEdit;
        }

        /// <summary>
        /// Only a missing, empty or "none" SortColumns value (case-insensitive) permits insertion;
        /// "all" and any other value, such as a column list, block it.
        /// </summary>
        public bool AllowInsertingRow
        {
            get
            {
                if (DataSet == null)
                {
                    return false;
                }

                var sortColumns = DataSet.SortColumns;

                if (string.IsNullOrEmpty(sortColumns) || sortColumns.ToLowerInvariant() == "none")
                {
                    return true;
                }

                if (sortColumns.ToLowerInvariant() == "all")
                {
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the same rule as AllowInsertingRow: rows can be moved only when SortColumns is
        /// missing, empty or "none".
        /// </summary>
        public bool AllowMovingRows
        {
            get
            {
                if (DataSet == null)
                {
                    return false;
                }

                var sortColumns = DataSet.SortColumns;

                if (string.IsNullOrEmpty(sortColumns) || sortColumns.ToLowerInvariant() == "none")
                {
                    return true;
                }

                if (sortColumns.ToLowerInvariant() == "all")
                {
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Guards against null before leaving the bounds check to the data set.
        /// </summary>
        private bool CanMoveRowUp(DataRowView row)
        {
            if (row == null || DataSet == null)
            {
                return false;
            }

            return DataSet.CanMoveRowUp(row.Row);
        }

        private bool CanMoveRowDown(DataRowView row)
        {
            if (row == null || DataSet == null)
            {
                return false;
            }

            return DataSet.CanMoveRowDown(row.Row);
        }

        private ValidationRulesFactory ValidationRulesFactory { get; }

        public DataRowView SelectedDataItem
        {
            get => _selectedDataItem;
            set
            {
                _selectedDataItem = value;
                RaisePropertyChanged(nameof(SelectedDataItem));
            }
        }

        /// <summary>
        /// For example, "routes.csv" with isReadOnly true becomes "ROUTES (ReadOnly)". Upper-casing
        /// first means ".csv" is removed in any letter case, wherever it occurs in the name.
        /// </summary>
        protected string GetHeader(string fileName, bool isReadOnly)
        {
            var header = fileName.ToUpperInvariant().Replace(".CSV", "");

            if (isReadOnly)
            {
                header += " (ReadOnly)";
            }

            return header;
        }

        /// <summary>
        /// AllowInsertingRow is false without a data set, so InsertNewRecord can use DataSet
        /// without its own null check.
        /// </summary>
        private bool InsertNewRecord_CanExecute(DataRowView row)
        {
            return row != null && AllowInsertingRow;
        }

        /// <summary>
        /// Any failure in the data set is turned into ErrorMessage, which also reaches
        /// CInfoErrorController, and is logged in full at Info level.
        /// </summary>
        private void InsertNewRecord(DataRowView row)
        {
            try
            {
                if (row == null)
                {
                    return;
                }

                var insertedRow = DataSet.InsertRow(row.Row);
                IsDirty = true;

                OnRowInserted(insertedRow);
            }
            catch (Exception ex)
            {
                ErrorMessage = $"Error inserting row: {ex.Message}";
                GetLogger().Info($"{ErrorMessage}{ex}");
            }
        }

        private bool InsertNewRecordBelow_CanExecute(DataRowView row)
        {
            return row != null && AllowInsertingRow;
        }

        private void InsertNewRecordBelow(DataRowView row)
        {
            try
            {
                if (row == null)
                {
                    return;
                }

                var insertedRow = DataSet.InsertRowBelow(row.Row);
                IsDirty = true;

                OnRowInserted(insertedRow);
            }
            catch (Exception ex)
            {
                ErrorMessage = $"Error inserting row below: {ex.Message}";
                GetLogger().Info($"{ErrorMessage}{ex}");
            }
        }

        private void OnRowInserted(DataRow insertedRow)
        {
            RowInserted?.Invoke(this, new RowInsertedEventArgs(insertedRow));
        }

        /// <summary>
        /// Raising DataSet changed after the delete makes bindings re-read the data set.
        /// </summary>
        private void DeleteRecord(DataRowView row)
        {
            if (row == null)
            {
                return;
            }

            row.Delete();
            IsDirty = true;
            RaisePropertyChanged(nameof(DataSet));
        }

        /// <summary>
        /// Refuses only the grid's uncommitted new row; a null row is allowed here, and
        /// DeleteRecord then returns without changing anything.
        /// </summary>
        private bool DeleteRecord_CanExecute(DataRowView row)
        {
            if (row != null && row.IsNew)
            {
                return false;
            }

            return true;
        }

        private bool MoveRowUp_CanExecute(DataRowView row)
        {
            return row != null && AllowMovingRows && CanMoveRowUp(row);
        }

        /// <summary>
        /// IsDirty is set only when the data set reports that the move happened, so a refused move
        /// at an edge leaves the editor clean.
        /// </summary>
        private void MoveRowUp(DataRowView row)
        {
            if (row == null || DataSet == null)
            {
                return;
            }

            var success = DataSet.MoveRowUp(row.Row);

            if (success)
            {
                IsDirty = true;
            }
        }

        private bool MoveRowDown_CanExecute(DataRowView row)
        {
            return row != null && AllowMovingRows && CanMoveRowDown(row);
        }

        private void MoveRowDown(DataRowView row)
        {
            if (row == null || DataSet == null)
            {
                return;
            }

            var success = DataSet.MoveRowDown(row.Row);

            if (success)
            {
                IsDirty = true;
            }
        }


        /// <summary>
        /// Because the method is async void, an exception escaping it would not reach the caller,
        /// so every exception is caught here. Busy status is set before the await and cleared in
        /// finally, even when loading fails.
        /// </summary>
        public async void LoadData()
        {
            ClearErrorMessage();
            ClearSaveResult();
            SetBusyStatus(true, Strings.DataEditorLoadingDataBusyContent);

            try
            {
                await LoadData_Async();
            }
            catch (Exception ex)
            {
                ErrorMessage = $"Error loading data: {ex.Message}";
                GetLogger().Info($"{ErrorMessage}{System.Environment.NewLine}{ex}");
            }
            finally
            {
                SetBusyStatus(false, string.Empty);
            }
        }

        /// <summary>
        /// DataSet and DataRows are assigned on the worker thread, so their PropertyChanged events
        /// are raised off the calling thread. If ReadData or GetData throws, the error goes to
        /// ErrorMessage; DataRows keeps its previous value, while DataSet may already hold the new
        /// one.
        /// </summary>
        private Task LoadData_Async()
        {
            return Task.Run(() =>
                {
                    try
                    {
                        DataSet = this.ReadData();
                        DataRows = new ObservableCollection<DataRow>(DataSet.GetData());
                    }
                    catch (Exception ex)
                    {
                        ErrorMessage = $"Error loading data: {ex.Message}";
                        GetLogger().Info($"{ErrorMessage}{System.Environment.NewLine}{ex}");
                    }
                }
            );
        }

        /// <summary>
        /// ErrorMessage is cleared first because the check after the await relies on it being empty
        /// unless this save failed. SaveResult is not cleared here, so an earlier success message
        /// can remain.
        /// </summary>
        private async void SaveData()
        {
            ClearErrorMessage();
            SetBusyStatus(true, Strings.DataEditorSavingDataBusyContent);

            try
            {
                await SaveData_Async();

                // SaveData_Async reports its errors through ErrorMessage without rethrowing, so an
                // empty message means the file was written.
                if (string.IsNullOrEmpty(ErrorMessage))
                {
                    IsDirty = false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = $"Error saving file: {Specification?.FileName?.Path}{System.Environment.NewLine}{ex.Message}";

                GetLogger().Info($"{ErrorMessage}{System.Environment.NewLine}{ex}");
            }
            finally
            {
                SetBusyStatus(false, string.Empty);
            }
        }

        private Task SaveData_Async()
        {
            // If CsvFileSaver returns early because the data set or file name is null, nothing is
            // written, yet SaveResult still reports success.
            return Task.Run(() =>
                {
                    try
                    {
                        var fileSaver = new CsvFileSaver();
                        fileSaver.SaveData(DataSet, Specification.FileName);
                        SaveResult = "Data successfully saved";
                    }
                    catch (Exception ex)
                    {
                        ErrorMessage = $"Error saving file: {Specification?.FileName?.Path}{System.Environment.NewLine}{ex.Message}";
                        GetLogger().Info($"{ErrorMessage}{System.Environment.NewLine}{ex}");
                    }
                }
            );
        }

        /// <summary>
        /// Saving requires an editable file, unsaved changes and no failed validation.
        /// Specification is read directly, unlike in AllowEdit.
        /// </summary>
        private bool SaveData_CanExecute()
        {
            return Specification.AllowEdit && IsDirty && IsDataValid;
        }

        private void HideSaveResult()
        {
            SaveResult = string.Empty;
        }

        private bool HideSaveResult_CanExecute()
        {
            return !string.IsNullOrEmpty(SaveResult);
        }

        private void HideErrorMessage()
        {
            ErrorMessage = string.Empty;
        }

        private bool HideErrorMessage_CanExecute()
        {
            return !string.IsNullOrEmpty(ErrorMessage);
        }

        private ASLog GetLogger()
        {
            return ASLogManager
                .Instance
                .GetLogger(typeof(DataEditorItemViewModel));
        }

        private void ClearErrorMessage()
        {
            ErrorMessage = string.Empty;
        }

        private void ClearSaveResult()
        {
            SaveResult = string.Empty;
        }

        private void SetBusyStatus(bool busyStatus, string busyContent)
        {
            IsBusy = busyStatus;
            BusyContent = busyContent;
        }

        public RelayCommand<DataRowView> InsertNewRowCommand
        {
            get => _insertNewRowCommand ?? (_insertNewRowCommand = new RelayCommand<DataRowView>(InsertNewRecord,
                    row => InsertNewRecord_CanExecute(row)));
        }

        public RelayCommand<DataRowView> InsertNewRowBelowCommand
        {
            get => _insertNewRowBelowCommand ?? (_insertNewRowBelowCommand = new RelayCommand<DataRowView>(InsertNewRecordBelow,
                    row => InsertNewRecordBelow_CanExecute(row)));
        }

        /// <summary>
        /// Unlike the other commands, this one is exposed as ICommand and raises PropertyChanged
        /// when it is first built.
        /// </summary>
        public ICommand DeleteRowCommand
        {
            get
            {
                if (_deleteRowCommand == null)
                {
                    _deleteRowCommand = new RelayCommand<DataRowView>(DeleteRecord, DeleteRecord_CanExecute);
                    RaisePropertyChanged(nameof(DeleteRowCommand));
                }

                return _deleteRowCommand;
            }
        }

        public RelayCommand<DataRowView> MoveRowUpCommand
        {
            get => _moveRowUpCommand ?? (_moveRowUpCommand = new RelayCommand<DataRowView>(MoveRowUp,
                    row => MoveRowUp_CanExecute(row)));
        }

        public RelayCommand<DataRowView> MoveRowDownCommand
        {
            get => _moveRowDownCommand ?? (_moveRowDownCommand = new RelayCommand<DataRowView>(MoveRowDown,
                    row => MoveRowDown_CanExecute(row)));
        }

        public RelayCommand SaveDataCommand
        {
            get => _saveDataCommand ?? (_saveDataCommand = new RelayCommand(SaveData, SaveData_CanExecute));
        }

        public RelayCommand HideSaveResultCommand
        {
            get => _hideSaveResultCommand ?? (_hideSaveResultCommand = new RelayCommand(HideSaveResult, HideSaveResult_CanExecute));
        }

        public RelayCommand HideErrorMessageCommand
        {
            get => _hideErrorMessageCommand ?? (_hideErrorMessageCommand = new RelayCommand(HideErrorMessage, HideErrorMessage_CanExecute));
        }



        /// <summary>
        /// An unknown header gives index -1, which produces an empty description rather than an
        /// error.
        /// </summary>
        public void SetSelectedDataItemDescription(string columnHeader)
        {
            if (string.IsNullOrEmpty(columnHeader))
            {
                return;
            }

            var columnIndex = GetColumnIndex(columnHeader);

            SelectedDataItemDescription = GetDataItemDescription(columnIndex);
        }

        private string GetDataItemDescription(int index)
        {
            if (DataSet == null ||
                DataSet.ColumnDescriptions == null ||
                !DataSet.ColumnDescriptions.Any())
            {
                return string.Empty;
            }

            // With three descriptions, only indexes 0 to 2 return text; -1 or 3 gives an empty
            // string.
            if (index < 0 || index > DataSet.ColumnDescriptions.Count - 1)
            {
                return string.Empty;
            }

            return DataSet.ColumnDescriptions[index];
        }

        /// <summary>
        /// IsDataValid is set false before checking and back to true only on success, so one
        /// failing cell blocks saving until a later ValidateCell call succeeds. An empty header
        /// returns success but leaves IsDataValid false.
        /// </summary>
        public DataEditorValidationResult ValidateCell(string columnHeader, string cellValue)
        {
            IsDataValid = false;

            if (string.IsNullOrEmpty(columnHeader))
            {
                return CreateSuccessfulValidationResult();
            }

            var columnIndex = GetColumnIndex(columnHeader);
            var validationResult = this.ValidateCell(columnIndex, cellValue);

            if (validationResult.IsSuccess)
            {
                IsDataValid = true;
            }

            return validationResult;
        }

        /// <summary>
        /// Empty cells, missing rules and out-of-range indexes all pass. Otherwise the factory
        /// expands the column's rule string into rules, which run in order; the first non-null
        /// failing result is returned. Select and FirstOrDefault are lazy, so rules after the first
        /// failure are never run.
        /// </summary>
        private DataEditorValidationResult ValidateCell(int columnindex, string cellValue)
        {
            try
            {
                if (DataSet == null ||
                    DataSet.ValidationRules == null ||
                    !DataSet.ValidationRules.Any() ||
                    string.IsNullOrEmpty(cellValue))
                {
                    return CreateSuccessfulValidationResult();
                }

                if (columnindex < 0 || columnindex > DataSet.ValidationRules.Count - 1)
                {
                    return CreateSuccessfulValidationResult();
                }

                var columnValidationRule = DataSet.ValidationRules[columnindex];

                var failedValidationResult = ValidationRulesFactory
                    .GetValidationRules(columnValidationRule)
                    .Select(validationRule => validationRule.Validate(cellValue))
                    .Where(result => result != null && !result.IsSuccess)
                    .FirstOrDefault();

                return failedValidationResult ?? CreateSuccessfulValidationResult();
            }
            catch (Exception ex)
            {
                GetLogger()
                    .Warning($"Error validating cell: {ex}");
                ErrorMessage = ex.Message;

                return CreateErrorValidationResult(ex.Message);
            }
        }

        /// <summary>
        /// Rejects a row whose cells are all empty, leaving the column with unique name
        /// "ThreeDotButtonIconUniqueName" out of the check. A row with no cells at all passes.
        /// </summary>
        public DataEditorValidationResult ValidateRow(GridViewRowItem rowItem)
        {
            if (rowItem == null || !rowItem.Cells.Any())
            {
                return CreateSuccessfulValidationResult();
            }

            if (rowItem
                .Cells
                .Where(x => x.Column.UniqueName != "ThreeDotButtonIconUniqueName")
                .All(c => CellIsEmpty(c)))
            {
                return CreateErrorValidationResult(Strings.DataEditorValidationError_RowIsInvalidAllCellsEmpty);
            }
            
            return CreateSuccessfulValidationResult();
        }
        
        private DataEditorValidationResult CreateSuccessfulValidationResult()
        {
            return new DataEditorValidationResult
            {
                IsSuccess = true,
                ErrorMessage = string.Empty
            };
        }

        private DataEditorValidationResult CreateErrorValidationResult(string message)
        {
            return new DataEditorValidationResult
            {
                IsSuccess = false,
                ErrorMessage = message
            };
        }

        /// <summary>
        /// Null cells, cells that aren't GridViewCell, null values and empty strings count as
        /// empty. Whitespace strings and non-string values such as 0 count as filled.
        /// </summary>
        private bool CellIsEmpty(GridViewCellBase cell)
        {
            if (cell == null)
            {
                return true;
            }

            if (!(cell is GridViewCell gridViewCell))
            {
                return true;
            }

            if (gridViewCell.Value == null)
            {
                return true;
            }

            if (gridViewCell.Value is string && string.IsNullOrEmpty(gridViewCell.Value as string))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the header's position in ColumnNames, which is also used to index
        /// ColumnDescriptions and ValidationRules. It returns -1 when the header isn't found, when
        /// names or descriptions are missing, or when the visible name and description counts
        /// differ. Matching is exact and case-sensitive; for example, names ["Line", "From", "To"]
        /// and header "To" give 2.
        /// </summary>
        private int GetColumnIndex(string columnHeader)
        {
            if (DataSet == null ||
                DataSet.ColumnNames == null ||
                !DataSet.ColumnNames.Any() ||
                DataSet.ColumnDescriptions == null ||
                !DataSet.ColumnDescriptions.Any() ||

                DataSet.VisibleColumnNames.Count() !=
                DataSet.VisibleColumnDescriptions.Count())
            {
                return -1;
            }

            var columnIndex = 0;
            foreach (var columnName in DataSet.ColumnNames)
            {
                if (columnName == columnHeader)
                {
                    return columnIndex;
                }

                columnIndex++;
            }

            return -1;
        }

        /// <summary>
        /// Returns false when the data set flags its first column as a line number. DataSet must
        /// already be loaded, or this throws.
        /// </summary>
        public bool IsFirstColumnVisible()
        {
            return !DataSet.FirstColumnIsLineNumber;
        }
    }

    /// <summary>
    /// Outcome of a cell or row check; ErrorMessage is empty on success.
    /// </summary>
    public class DataEditorValidationResult
    {
        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }
    }
}
