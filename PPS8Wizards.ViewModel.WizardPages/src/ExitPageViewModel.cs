/*
 * The final wizard page shows a description and offers Back and Finish, with Cancel turned off.
 */
namespace PPS8Wizards.ViewModel.WizardPages
{
    using MVVMWizard;

    public class ExitPageViewModel : WizardPageViewModelBase
    {
        private string pageDescription;

        public ExitPageViewModel(string header, string stepName, string pageDescription)
        {
            Header = header;
            StepName = stepName;
            PageDescription = pageDescription;
            // Cancel is off on this last page.
            AllowCancel = false;
            BackButtonContent = "_Back";
            FinishButtonContent = "_Finish";
        }


        public string PageDescription
        {
            get => pageDescription;

            set
            {
                pageDescription = value;
                RaisePropertyChanged(() => PageDescription);
            }
        }


        public override void Activate() { }
    }
}
