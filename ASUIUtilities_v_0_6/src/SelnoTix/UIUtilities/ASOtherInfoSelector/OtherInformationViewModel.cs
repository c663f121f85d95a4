/*
 * Drives the modal dialog that edits the other-information part of an item-18 container. It builds
 * item view models from the container through OtherInfoItemFactory, keeps a preview string current
 * and turns the dialog outcome into an OtherInformationSelectorResult. Every property change on an
 * item rebuilds a whole updated container through ASOtherInfoUtility and uses its ToString as the
 * preview. SelectOtherInfoCode shows the window and then reads DialogResult, which the Ok and
 * Cancel commands set, to choose between success and cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;
using SelnoTix.UIInfrastructure.ViewModels;
using EnumUtilities;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class OtherInformationViewModel : ASViewModelBase
    {
        /// <summary>
        /// Raised on every DialogResult assignment, even when the value does not change.
        /// </summary>
        public event EventHandler DialogResultChanged;

        private string _otherInfoPreviewText;
        private bool _isNoOtherInfoSelected;

        /// <summary>
        /// Built per instance from the enum values in the order Enum.GetValues returns them, which
        /// is sorted by underlying value.
        /// </summary>
        public ObservableCollection<OtherInfoCode> STSItems { get; } = GenerateSTSItems();
        public ObservableCollection<OtherInfoCode> PBNItems { get; } = GeneratePBNItems();
        public ObservableCollection<OtherInfoCode> EURItems { get; } = GenerateEURItems();

        public OtherInformationViewModel(Item18Container item18Container, List<string> disabledFields = null)
        {
            Item18Container = item18Container;
            // A null container leaves the flag false, and IsNoOtherInfoSelected then stays false
            // and ignores writes.
            _isNoOtherInfoSelected = item18Container?.NoOtherInformationSelected ?? false;
            DisabledFields = disabledFields;

            var otherInfoItems = OtherInfoItemFactory.CreateOtherInfoItems(Item18Container, DisabledFields);
            // Airport items are appended after the ordinary items, so they come last in
            // OtherInfoItems.
            otherInfoItems.AddRange(OtherInfoItemFactory.CreateAirportInfoItems(Item18Container, DisabledFields));

            OtherInfoItems = new ObservableCollection<ASOtherInfoItemBase>(otherInfoItems);
            foreach (var asOtherInfoItemBase in OtherInfoItems)
            {
                // Handlers are attached here and never removed in this class; any property change
                // on an item refreshes the preview.
                asOtherInfoItemBase.PropertyChanged += OnOtherInfoItemChanged;
            }

            RemarkInfoItems = OtherInfoItemFactory.CreateRemarkInfoItems(Item18Container);
            foreach (var asOtherInfoBigItem in RemarkInfoItems)
            {
                asOtherInfoBigItem.PropertyChanged += OnRemarkInfoItemChanged;
            }

            // Must run after both collections exist, since the preview is built from them.
            OnSelectorShown();
        }

        public OtherInformationSelectorResult SelectOtherInfoCode()
        {
            var result = ShowOtherInformationWindow();
            // Any result other than Ok yields a cancelled result with no container.
            if(result == DialogResult.Ok)
            {
                return CreateSuccessResult();
            }
            return CreateCancelledResult();
        }

        private OtherInformationSelectorResult CreateSuccessResult()
        {
            var updatedContainer =
                ASOtherInfoUtility.CreateUpdatedItem18Container(Item18Container, OtherInfoItems, RemarkInfoItems);
            // The no-other-information flag is set on the rebuilt container separately, here and
            // for the preview, so both reflect the checkbox.
            updatedContainer.NoOtherInformationSelected = _isNoOtherInfoSelected;
            return new OtherInformationSelectorResult(updatedContainer);
        }

        private OtherInformationSelectorResult CreateCancelledResult()
        {
            return new OtherInformationSelectorResult();
        }

        public string OtherInfoPreviewText
        {
            get { return _otherInfoPreviewText; }
            set
            {
                _otherInfoPreviewText = value;
                RaisePropertyChanged("OtherInfoPreviewText");
            }
        }

        private Item18Container Item18Container { get; }

        public bool IsNoOtherInfoSelected
        {
            get => Item18Container != null && _isNoOtherInfoSelected;
            set
            {
                // Without a container the setter does nothing, so the checkbox cannot be turned
                // on.
                if(Item18Container == null)
                    return;
                _isNoOtherInfoSelected = value;
                OtherInfoPreviewText = GetConcatenatedItemsString();
                RaisePropertyChanged("IsNoOtherInfoSelected");
                // The container-enabled flag is derived from this one, so its change is announced
                // here as well.
                RaisePropertyChanged(() => IsOtherInfoItemsContainerEnabled);
            }
        }
        private void OnSelectorShown()
        {
            OtherInfoPreviewText = GetConcatenatedItemsString();
        }

        public ObservableCollection<ASOtherInfoItemBase> OtherInfoItems { get; private set; }
        public ObservableCollection<ASOtherInfoBigItem> RemarkInfoItems { get; private set; }
        
        /// <summary>
        /// Each lookup returns null when no item has that indicator or the matching item is not an
        /// airport item.
        /// </summary>
        public ASOtherAirportItem DepartureAirportItem => OtherInfoItems.FirstOrDefault(i => i.ItemIndicator == "DEP" ) as ASOtherAirportItem;
        public ASOtherAirportItem DestinationAirportItem => OtherInfoItems.FirstOrDefault(i => i.ItemIndicator == "DEST" ) as ASOtherAirportItem;
        public ASOtherAirportItem AlternateAirportItem => OtherInfoItems.FirstOrDefault(i => i.ItemIndicator == "ALTN" ) as ASOtherAirportItem;

        public bool IsOtherInfoItemsContainerEnabled
        {
            get { return !IsNoOtherInfoSelected; }
        }
        public ObservableCollection<ASOtherInfoItemBase> AllOtherInfoItems
        {
            // A new collection is built on every read, so changes to it do not reach the item
            // lists.
            get { return new ObservableCollection<ASOtherInfoItemBase>(OtherInfoItems.Union(RemarkInfoItems)); }
        }

        public List<ASOtherInfoItemBase> SelectedOtherInfoItems
        {
            get { return AllOtherInfoItems.Where(i => i.IsSelected).ToList(); }
        }


        private static ObservableCollection<OtherInfoCode> GenerateSTSItems()
        {
            var items = new ObservableCollection<OtherInfoCode>();
            foreach (STSCodes value in Enum.GetValues(typeof(STSCodes)))
            {
                items.Add(new OtherInfoCode((int)value, value.ToString(), EnumHelper.Description(value)));
            }
            return items;
        }

        private static ObservableCollection<OtherInfoCode> GeneratePBNItems()
        {
            var items = new ObservableCollection<OtherInfoCode>();
            foreach (PBNCodes value in Enum.GetValues(typeof(PBNCodes)))
            {
                items.Add(new OtherInfoCode((int)value, value.ToString(), EnumHelper.Description(value)));
            }
            return items;
        }

        private static ObservableCollection<OtherInfoCode> GenerateEURItems()
        {
            var items = new ObservableCollection<OtherInfoCode>();
            foreach (EURCodes value in Enum.GetValues(typeof(EURCodes)))
            {
                items.Add(new OtherInfoCode((int)value, value.ToString(), EnumHelper.Description(value)));
            }
            return items;
        }

        private void OnOtherInfoItemChanged(object sender, EventArgs e)
        {
            var otherInfoItem = sender as ASOtherInfoItem;
            // Only ASOtherInfoItem senders get the default: when IsSelected changes on one with an
            // empty value and a non-empty default, the default fills the value. Airport items skip
            // this but still refresh the preview.
            if(otherInfoItem != null && (e as System.ComponentModel.PropertyChangedEventArgs).PropertyName == "IsSelected" && String.IsNullOrEmpty(otherInfoItem.ItemValue) && !String.IsNullOrEmpty(otherInfoItem.DefaultValue))
            {
                otherInfoItem.ItemValue = otherInfoItem.DefaultValue;
            }
            OtherInfoPreviewText = GetConcatenatedItemsString();
        }

        private void OnRemarkInfoItemChanged(object sender, EventArgs e)
        {
            // Remark items are ASOtherInfoBigItem, which does not derive from ASOtherInfoItem, so
            // this cast gives null and only the preview refresh runs.
            var otherInfoItem = sender as ASOtherInfoItem;
            if (otherInfoItem != null && (e as System.ComponentModel.PropertyChangedEventArgs).PropertyName == "IsSelected" && String.IsNullOrEmpty(otherInfoItem.ItemValue) && !String.IsNullOrEmpty(otherInfoItem.DefaultValue))
            {
                otherInfoItem.ItemValue = otherInfoItem.DefaultValue;
            }
            OtherInfoPreviewText = GetConcatenatedItemsString();
        }

        private string GetConcatenatedItemsString()
        {
            // Runs on each item property change, rebuilding the whole container every time.
            var updatedContainer = ASOtherInfoUtility.CreateUpdatedItem18Container(Item18Container, OtherInfoItems, RemarkInfoItems);
            updatedContainer.NoOtherInformationSelected = _isNoOtherInfoSelected;
            return updatedContainer.ToString();
        }

        /// <summary>
        /// Each command is created on first read and cached after that.
        /// </summary>
        public RelayCommand ClearSelectedItemsCommand => _clearSelectedItemsCommand ?? (_clearSelectedItemsCommand = new RelayCommand(ClearSelectedItems, ClearSelectedItems_CanExecute));

        public RelayCommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(Ok, Ok_CanExecute));

        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel, Cancel_CanExecute)); 

            

        private void ClearSelectedItems()
        {
            foreach (var allOtherInfoItem in AllOtherInfoItems)
            {
                allOtherInfoItem.IsSelected = false;
            }
        }

        private bool ClearSelectedItems_CanExecute()
        {
            // Enabled only while some item in either list is selected.
            return AllOtherInfoItems.Any(i => i.IsSelected);
        }
        private List<string> DisabledFields { get; }


        /// <summary>
        /// Checks only the remark items, reporting any that are selected with blank or whitespace
        /// text.
        /// </summary>
        public bool BlankSelectedItemsExists()
        {
            return RemarkInfoItems.Any(e => e.IsSelected && string.IsNullOrWhiteSpace(e.ItemValue));
        }

        private void Cancel()
        {
            // The preview is recomputed before the result is set, so a cancelled dialog ends with
            // a preview of the current item state.
            OtherInfoPreviewText = GetConcatenatedItemsString();
            DialogResult = DialogResult.Cancel;
        }

        private RelayCommand _clearSelectedItemsCommand;
        private RelayCommand _okCommand;
        private RelayCommand _cancelCommand;
        private DialogResult _dialogResult;

        public DialogResult DialogResult
        {
            get => _dialogResult;
            set
            {
                _dialogResult = value;
                RaiseDialogResultChanged();
            }
        }

        private void RaiseDialogResultChanged()
        {
            DialogResultChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool Cancel_CanExecute()
        {
            return true;
        }

        private void Ok()
        {
            DialogResult = DialogResult.Ok;
        }

        private bool Ok_CanExecute()
        {
            return true;
        }
        private DialogResult ShowOtherInformationWindow()
        {
            // After ShowModal returns, this gives back whatever DialogResult the Ok or Cancel
            // command last set.
            var otherInformationSelector = new ASOtherInfoSelector(this);
            otherInformationSelector.ShowModal();
            return DialogResult;
        }
    }
}
