using System;
using System.Data;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.DataEditor
{
    /// <summary>What one editor tab opens: the data file, for which user, and whether it may be edited.</summary>
    public class DataEditorItemSpecification
    {
        public IUser User { get; set; }

        public ASFileName FileName { get; set; }

        public bool AllowEdit { get; set; }
    }

    public class RowInsertedEventArgs : EventArgs
    {
        public RowInsertedEventArgs(DataRow insertedRow)
        {
            InsertedRow = insertedRow;
        }

        public DataRow InsertedRow { get; }
    }
}
