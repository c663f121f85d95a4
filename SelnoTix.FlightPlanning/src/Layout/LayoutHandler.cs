/*
 * Decides which screen layout is applied, saved, reset or deleted, working through an
 * ILayoutsProvider and turning its results into events and banner messages. Lookups return ErrorOr
 * values; when they fail, SetInitialLayout and SetActiveLayout fall back to the provider's default
 * layout, or for a version mismatch by name to the layout still reported active. Nothing is drawn
 * or captured here: LayoutReadyToApply hands layout XML to subscribers, and LayoutReadyToCapture
 * asks them to capture under a name, with the XML coming back through SaveCapturedLayout. Banner
 * messages carry the id set by InsertBannerId, which stays null until that call.
 */
using System;
using CErrorController;
using SelnoTix.FlightPlanning.Layout.DataModel;
using SelnoTix.FlightPlanning.Layout.Delegates;
using SelnoTix.FlightPlanning.Layout.Resources;
using SelnoTix.UIUtilities.ASMessageBox;

namespace SelnoTix.FlightPlanning.Layout
{
    public class LayoutHandler : ILayoutHandler
    {
        #region Variables

        // Collaborators
        private readonly ILayoutsProvider layoutsProvider;

        // Variables
        private Guid? bannerId;

        #endregion

        #region Events

        public event LayoutReadyToApplyEventDelegate LayoutReadyToApply;
        public event LayoutReadyToCaptureEventDelegate LayoutReadyToCapture;

        #endregion

        #region Constructor

        public LayoutHandler(ILayoutsProvider layoutsProvider)
        {
            // Init collaborators
            this.layoutsProvider = layoutsProvider;
        }

        #endregion

        #region Public methods

        #region Nav methods

        /// <summary>
        /// The provider gets the screen size before any layout is looked up. Every branch then
        /// activates by name through SetActiveLayout, so the activation time is recorded and the
        /// apply event fires the same way as for a user choice.
        /// </summary>
        public void SetInitialLayout(double actualHeight, double actualWidth)
        {
            layoutsProvider.UpdateScreenSize(actualHeight, actualWidth);
            
            var layout = layoutsProvider.GetActiveLayout();
            if (layout.IsSuccess)
            {
                SetActiveLayout(layout.Result.Name);
                // Without this return the default layout would be activated as well, raising a
                // second apply event.
                return;
            }

            // Fetched once before the switch because every branch falls back to it; only a version
            // mismatch also warns the user, while a missing layout switches silently.
            var defaultLayout = layoutsProvider.GetDefaultLayout();
            switch (layout.LayoutError)
            {
                case LayoutErrors.LayoutNotFound:
                    SetActiveLayout(defaultLayout.Name);
                    break;
                case LayoutErrors.VersionMismatch:
                    SetActiveLayout(defaultLayout.Name);
                    SendBannerError("Attempted to load a layout with improper version, reverting to default. You may have to recreate your desired layout.");
                    break;
                default:
                    SetActiveLayout(defaultLayout.Name);
                    break;
            }
        }

        /// <summary>
        /// Resolves the name to a layout, choosing a fallback on failure, then stamps its
        /// activation time in the provider and raises the apply event with the layout's stored
        /// content.
        /// </summary>
        public void SetActiveLayout(string layoutName)
        {
            DataModel.Layout layout;
            var layoutByName = layoutsProvider.GetLayoutByName(layoutName);
            if (layoutByName.IsSuccess)
            {
                layout = layoutByName.Result;
            }
            else
            {
                switch (layoutByName.LayoutError)
                {
                    case LayoutErrors.LayoutNotFound:
                        layout = layoutsProvider.GetDefaultLayout();
                        break;
                    case LayoutErrors.VersionMismatch:
                        // Read before the new layout is stamped, so this is still the layout
                        // active before this call; if that lookup fails too, the default is used.
                        var last = layoutsProvider.GetActiveLayout();
                        layout = last.IsSuccess ? last.Result : layoutsProvider.GetDefaultLayout();
                        SendBannerError("Attempted to load a layout with improper version, reverting to last activated layout or default. You may have to recreate your desired layout.");
                        // Called after the fallback has been chosen, so marking the requested name
                        // does not change which layout is applied now.
                        layoutsProvider.FlagVersionMismatch(layoutName);
                        break;
                    default:
                        layout = layoutsProvider.GetDefaultLayout();
                        break;
                }
            }

            // A null result means the stamp failed and nothing is applied; err is passed on in
            // both cases, and SendErrorsToBanner drops it when null or empty, so success stays
            // silent.
            var activatedLayout = layoutsProvider.UpdateLayoutActivationTime(layout.Name, DateTime.UtcNow, out var err);
            if (activatedLayout != null)
            {
                RaiseEventLayoutReadyToApply(activatedLayout.Content);
            }

            SendErrorsToBanner(err);
        }
        
        #endregion

        #region Ribbon methods

        #region Load

        public bool CanLoadLayout()
        {
            return true;
        }

        private void RaiseEventLayoutReadyToApply(string layoutXml)
        {
            LayoutReadyToApply?.Invoke(layoutXml);
        }

        #endregion

        #region ResetCurrentLayout

        public bool CanResetCurrentLayout()
        {
            return true;
        }

        /// <summary>
        /// Re-raises the apply event with the active layout's stored content; when there is no
        /// active layout nothing happens and no message is shown.
        /// </summary>
        public void ResetCurrentLayout()
        {
            var layout = layoutsProvider.GetActiveLayout();
            if (layout.IsSuccess)
            {
                RaiseEventLayoutReadyToApply(layout.Result.Content);
            }
        }

        #endregion

        #region Save

        public PopupSaveLayoutViewModel CreatePopupSaveLayoutViewModel()
        {
            // Example: with a writable active layout named "Night ops" the dialog opens prefilled
            // with "Night ops", so confirming overwrites it; with a read-only or missing active
            // layout it opens with this placeholder.
            var newLayoutName = "New layout";
            var layout = layoutsProvider.GetActiveLayout();
            if (layout.IsSuccess && !layout.Result.IsReadOnly)
            {
                newLayoutName = layout.Result.Name;
            }
            return new PopupSaveLayoutViewModel(newLayoutName, layoutsProvider.GetLayouts());
        }

        public void RaiseEventLayoutReadyToCapture(string name)
        {
            LayoutReadyToCapture?.Invoke(name);
        }

        public void SaveCapturedLayout(string capturedXml, string name)
        {
            var existingLayout = layoutsProvider.GetLayoutByName(name);
            // Saving stops with an info message only when the name matches an existing read-only
            // layout; an unknown name or a writable match goes on to save.
            if (existingLayout.IsSuccess && existingLayout.Result.IsReadOnly)
            {
                SendBannerInfo(string.Format(TextResources.LayoutCannotBeOverwritten, name));
                return;
            }

            // TrimStart removes every leading U+FEFF, not just one.
            capturedXml = capturedXml.TrimStart('\uFEFF');    // Remove a leading byte order mark
            var layout = layoutsProvider.SaveLayoutContent(name, capturedXml, DateTime.UtcNow, false, out var err);
            if (layout != null)
            {
                SendBannerInfo(string.Format(TextResources.LayoutSaved, layout.Name));
            }
            SendErrorsToBanner(err);
        }

        /// <summary>
        /// params lets a single out-string be passed directly; null and empty entries are skipped
        /// so no blank error appears.
        /// </summary>
        private void SendErrorsToBanner(params string[] feedback)
        {
            foreach (string error in feedback)
            {
                if (!string.IsNullOrEmpty(error))
                {
                    SendBannerError(error);
                }
            }
        }
        
        private void SendBannerInfo(string message)
        {
            // bannerId is null until InsertBannerId is called.
            CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info, message, bannerId);
        }

        private void SendBannerError(string message)
        {
            CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, message, bannerId);
        }

        #endregion

        #region LoadLayout

        public PopupLoadLayoutViewModel CreatePopupLoadLayoutViewModel()
        {
            return new PopupLoadLayoutViewModel(layoutsProvider.GetLayouts());
        }

        #endregion

        #region DeleteCurrentLayout

        /// <summary>
        /// Follows the same two guards as DeleteCurrentLayout: no active layout, or a read-only
        /// one, disables deletion.
        /// </summary>
        public bool CanDeleteCurrentLayout()
        {
            var layout = layoutsProvider.GetActiveLayout();
            if (!layout.IsSuccess)
            {
                return false;
            }

            if (layout.Result.IsReadOnly)
            {
                return false;
            }

            return true;
        }

        public void DeleteCurrentLayout()
        {
            var liveLayout = layoutsProvider.GetActiveLayout();
            if (!liveLayout.IsSuccess)
            {
                return;
            }
            
            var layout = liveLayout.Result;

            // Deletion happens only on OK; Cancel or closing the box leaves the layout untouched
            // and shows no message.
            if (ShowMessageBoxOkCancel(TextResourceStatic.MessageBoxDeleteLayoutAreYouSure,
                    string.Format(TextResourceStatic.MessageBoxWouldYouLikeToDeleteLayout, layout.Name)) ==
                System.Windows.MessageBoxResult.OK)
            {
                var success = layoutsProvider.DeleteLayout(layout.Name, out var err);
                if (success)
                {
                    // The default layout's content is raised directly rather than through
                    // SetActiveLayout, so no activation time is stamped on this path.
                    var nextLayout = layoutsProvider.GetDefaultLayout();
                    
                    SendBannerInfo(string.Format(TextResourceStatic.LayoutDeleted, layout.Name, nextLayout.Name));
                    RaiseEventLayoutReadyToApply(nextLayout.Content);
                }
                SendErrorsToBanner(err);
            }
        }

        private System.Windows.MessageBoxResult ShowMessageBoxOkCancel(string title, string message)
        {
            // The helper takes the title first, while WpfMessageBox.Show takes the message first,
            // so the arguments are swapped here.
            var result = WpfMessageBox.Show(message, title, System.Windows.MessageBoxButton.OKCancel, MessageBoxImage.None);
            return result;
        }

        #endregion
        
        #endregion

        public void InsertBannerId(Guid uniqueId)
        {
            bannerId = uniqueId;
        }

        #endregion
    }
}
