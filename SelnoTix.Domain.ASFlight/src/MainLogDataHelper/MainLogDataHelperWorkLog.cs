namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    /// <summary>
    /// One entry of the record a main-log edit keeps of what it changed.
    /// </summary>
    public class MainLogDataHelperWorkLog
    {
        public MainLogDataHelperWorkLog(string code, EMainLogDataHelperRemarkType remark, string description = null)
        {
            Code = code;
            Remark = remark;
            Description = description;
        }

        /// <summary>The star code, @@ code or section begin code edited.</summary>
        public string Code { get; }
        public EMainLogDataHelperRemarkType Remark { get; }
        public string Description { get; }

        public override string ToString() => $"{Code};{Remark};{Description}";
    }
}
