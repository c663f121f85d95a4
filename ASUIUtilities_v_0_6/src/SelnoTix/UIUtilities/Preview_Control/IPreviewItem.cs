using System;
using System.ComponentModel;
using System.Windows;

namespace SelnoTix.UIUtilities.Preview_Control
{
    /// <summary>
    /// Defines a preview item
    /// </summary>
    public interface IPreviewItem : INotifyPropertyChanged
    {

        #region Properties

        /// <summary>
        /// Returns true is preview is visible
        /// </summary>
        bool IsPreviewVisible { get; set; }
        /// <summary>
        /// Returns true if new data is available
        /// </summary>
        bool IsDataAvailable { get; set; }
        /// <summary>
        /// Returns the header of the preview item
        /// </summary>
        string Header { get; }
        /// <summary>
        /// Returns the UIElement associated with the preview item
        /// </summary>
        UIElement UIElement { get; set; }
        /// <summary>
        /// Defines the method to call to refresh content for the preview item
        /// </summary>
        Action RefreshContent { get; }
        /// <summary>
        /// Defines the method to call to generate the content for the new preview item
        /// </summary>
        Func<UIElement> GenerateUIElement { get; }
        #endregion

        #region Events

        /// <summary>
        /// Event raised when new data is available
        /// </summary>
        event EventHandler NewDataAvailable;

        #endregion
    }
}
