namespace SelnoTix.UIUtilities.Preview_Control
{
    /// <summary>
    /// Defines the items capable of preview
    /// </summary>
    public interface IPreviewEnabledViewModel
    {
        /// <summary>
        /// Read-only here; implementers supply the ASPreviewItem instance.
        /// </summary>
        ASPreviewItem PreviewItem { get; }
    }
}
