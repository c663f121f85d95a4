using System.Windows;
using MvvmFoundation.PopupHandling.Delegates;

namespace MvvmFoundation.PopupHandling.Delegates
{
    public delegate void ClosePopupEventDelegate(object sender);
}

namespace MvvmFoundation.PopupHandling
{
    /// <summary>
    /// What a popup view model asks of its host: closing the popup and yes/no questions.
    /// </summary>
    public interface IPopupHandler
    {
        event ClosePopupEventDelegate ClosePopup;

        void RaiseClosePopup(object sender);

        MessageBoxResult ShowMessageBoxYesNo(string title, string message);
    }
}
