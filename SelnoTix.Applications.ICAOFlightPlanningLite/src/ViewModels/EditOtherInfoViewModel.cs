/*
 * Edits Item18 text and validates it as it changes. Each change to Item18Text re-parses the text
 * into a fresh Item18Container and publishes either the errors or a success message to
 * ParseResult. OK is enabled only while the last parse succeeded. The owner listens to OkRequested
 * and CancelRequested and reads Item18Result.
 */
using Selnotix.Domain.Item18;
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Linq;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    public class EditOtherInfoViewModel : ASViewModelBase
        {
        private string _item18Text;
        private string _parseResult;
        private bool _validItem18;

        public string Item18Text
        {
            get { return _item18Text; }
            set { Set(ref _item18Text, value); }
        }

        public string ParseResult
        {
            get { return _parseResult; }
            set { Set(ref _parseResult, value); }
        }

        public bool ValidItem18
        {
            get { return _validItem18; }
            set { Set(ref _validItem18, value); }
        }

        /// <summary>
        /// Replaced on every validation, so the initializer's empty container is overwritten during
        /// construction.
        /// </summary>
        public Item18Container Item18Result { get; private set; } = new Item18Container();
        public RelayCommand OkCommand { get; }
        public RelayCommand CancelCommand { get; }

        public event EventHandler OkRequested;
        public event EventHandler CancelRequested;

        public EditOtherInfoViewModel(string item18Text)
        {
            // Subscribing before Item18Text is assigned below means the initial text is validated
            // during construction.
            PropertyChanged += EditOtherInfoViewModel_PropertyChanged;
            OkCommand = new RelayCommand(Ok, Ok_CanExecute);
            CancelCommand = new RelayCommand(Cancel, Cancel_CanExecute);
            Item18Text = item18Text;
        }

        private void EditOtherInfoViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(Item18Text))
            {
                ValidateItem18Text();
            }
        }

        private void ValidateItem18Text()
        {
            // A fresh container on each pass keeps results from earlier text from accumulating.
            Item18Result = new Item18Container();
            // Parses with the AppliedCalculation source. On failure, the errors are joined with
            // one error per line.
            bool isOk = Item18Result.TryAddFromString(Item18Text, Item18Sources.AppliedCalculation, out var errors);
            if (!isOk)
            {
                ParseResult = String.Join(Environment.NewLine, errors);
                ValidItem18 = false;
            }
            else
            {
                ParseResult = "Item18 text is valid.";
                ValidItem18 = true;
            }
        }

        private void Ok()
        {
            OkRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ties OK to the outcome of the last validation.
        /// </summary>
        private bool Ok_CanExecute()
        {
            return ValidItem18;
        }

        private void Cancel()
        {
            CancelRequested?.Invoke(this, EventArgs.Empty);
        }

        private bool Cancel_CanExecute()
        {
            return true;
        }
    }
}
