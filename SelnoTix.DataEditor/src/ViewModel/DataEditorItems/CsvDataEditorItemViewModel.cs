using SelnoTix.DataEditor.DataReader;

namespace SelnoTix.DataEditor.ViewModel.DataEditorItems
{
    /// <summary>One tab of the editor: a ";"-separated data file with its .csc metadata.</summary>
    public class CsvDataEditorItemViewModel : DataEditorItemViewModel
    {
        public CsvDataEditorItemViewModel(DataEditorItemSpecification specification) : base(specification)
        {
            Header = GetHeader(specification.FileName.FileName, !specification.AllowEdit);
        }

        protected override IPPS8DataSet ReadData()
        {
            return new PPS8DataSet(Specification.FileName);
        }
    }
}
