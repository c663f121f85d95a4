/*
 * Gives view models a way to have their popup closed, by raising ClosePopup with the sender, and
 * to ask a yes/no question through WpfMessageBox with no icon, returning the button the user
 * chose.
 */
using SelnoTix.UIUtilities.ASMessageBox;
using MvvmFoundation.PopupHandling;
using MvvmFoundation.PopupHandling.Delegates;
using System.Windows;

namespace WPFModule.AirportInformation.PopupHandling
{
    public class PopupHandler : IPopupHandler
    {
        public event ClosePopupEventDelegate ClosePopup;


        public void RaiseClosePopup(object sender)
        {
            // With no subscriber attached, the null-conditional call does nothing.
            ClosePopup?.Invoke(sender);
        }
        
        public MessageBoxResult ShowMessageBoxYesNo(string title, string message)
        {
            return SelnoTix.UIUtilities.ASMessageBox.WpfMessageBox.Show(message,
                                                       title,
                                                       MessageBoxButton.YesNo,
                                                       SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.None);
        }
    }
}
