using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace SelnoTix.UIUtilities.ASMultiProgressBar
{
    /// <summary>
    /// The shared list of running loads that the shell's ASMultiProgressBar shows: one item per load
    /// name and module (flight) id. Starting a load that already runs for the module does nothing.
    /// </summary>
    public sealed class ASLoadHelper
    {
        private static readonly ASLoadHelper s_Instance = new ASLoadHelper();

        private ASLoadHelper()
        {
            Items = new ObservableCollection<ASProgressItem>();
        }

        public static ASLoadHelper Instance
        {
            get { return s_Instance; }
        }

        public ObservableCollection<ASProgressItem> Items { get; private set; }

        public bool HasLoadName(string loadName, Guid moduleId)
        {
            lock (Items)
            {
                return Items.Any(i => i.LoadItemName == loadName && i.ModuleId == moduleId);
            }
        }

        /// <summary>Adds an indeterminate item; false when the module already has a load of that name.</summary>
        public static bool StartManualIndeterminateLoad(string loadName, string loadingText, Guid moduleId)
        {
            bool started = false;
            s_Instance.OnUIThread(() =>
            {
                if (!s_Instance.HasLoadName(loadName, moduleId))
                {
                    lock (s_Instance.Items) s_Instance.Items.Add(new ASIndeterminateProgressItem(loadName, loadingText, moduleId));
                    started = true;
                }
            });
            return started;
        }

        /// <summary>Removes the module's load of that name; false when there was none.</summary>
        public static bool LoadEnded(string loadName, Guid moduleId)
        {
            return s_Instance.Remove(i => i.LoadItemName == loadName && i.ModuleId == moduleId) > 0;
        }

        /// <summary>Removes every load of the module, as when its flight is closed.</summary>
        public static void AbortAllCalculationsFromModule(Guid moduleId)
        {
            s_Instance.Remove(i => i.ModuleId == moduleId);
        }

        private int Remove(Func<ASProgressItem, bool> match)
        {
            int removed = 0;
            OnUIThread(() =>
            {
                ASProgressItem[] ended;
                lock (Items)
                {
                    ended = Items.Where(match).ToArray();
                    foreach (ASProgressItem item in ended) Items.Remove(item);
                }
                foreach (ASProgressItem item in ended) item.Dispose();
                removed = ended.Length;
            });
            return removed;
        }

        // The bound collection is changed on the dispatcher's thread when there is an application.
        private void OnUIThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess()) action();
            else dispatcher.Invoke(action);
        }
    }
}
