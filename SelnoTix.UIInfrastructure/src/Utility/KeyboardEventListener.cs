/*
 * Routes keyboard shortcuts from any WPF window to handlers registered by modules. A single shared
 * instance keeps a list of listeners, the currently focused module, and the focused UI object for
 * each module. The first registration hooks PreviewKeyDown for all windows; each key press is
 * turned into one uppercase character plus a Ctrl flag. Only listeners of the focused module whose
 * UI object passes the focus test then run. Modules must call StopListening when they close to
 * drop their listeners and focus records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SelnoTix.UIInfrastructure.Interfaces;

namespace Infrastructure.Utility
{
    public class KeyDownEventArgs : EventArgs
    {
        public KeyDownEventArgs(char key, bool ctrl, object parameter)
        {
            Key = key;
            Ctrl = ctrl;
            Parameter = parameter;
        }

        public char Key { get; private set; }

        public bool Ctrl { get; private set; }

        public object Parameter { get; private set; }
    }

    /// <summary>
    /// Keyboard shortcuts of the modules. A shortcut is registered for a module and a UI object
    /// (a view model or page of the module); a key press runs it only while that module is the
    /// focused one and, when the UI object is not the module itself, while that object is the
    /// module's focused UI object.
    /// </summary>
    public class KeyboardEventListener
    {
        /// <summary>
        /// The shared instance that all modules register with; the state below is common to the
        /// whole application.
        /// </summary>
        private static readonly KeyboardEventListener s_Instance = new KeyboardEventListener();
        private readonly List<Listener> m_Listeners = new List<Listener>();
        private readonly Dictionary<IModule, object> m_FocusedUiObjects = new Dictionary<IModule, object>();
        /// <summary>
        /// Set once the class handler has been registered, so it is registered no more than once
        /// per process.
        /// </summary>
        private bool m_Hooked;

        public static KeyboardEventListener Instance
        {
            get { return s_Instance; }
        }

        public IModule FocusedModule { get; private set; }

        public void BeginListeningCtrlKey(char key, ICommand command, object uiObject, IModule module, object commandParameter = null)
        {
            // The command is tested with CanExecute at the moment the key is pressed, not at
            // registration; a null command makes the shortcut do nothing.
            BeginListening(new[] { key }, true, (s, e) =>
            {
                if (command != null && command.CanExecute(commandParameter))
                {
                    command.Execute(commandParameter);
                }
            }, uiObject, module, commandParameter);
        }

        public void BeginListening(char key, bool ctrl, EventHandler<KeyDownEventArgs> handler, object uiObject, IModule module, object parameter = null)
        {
            BeginListening(new[] { key }, ctrl, handler, uiObject, module, parameter);
        }

        /// <summary>
        /// Each key gets its own listener entry; registering the same key twice adds two entries,
        /// and both run on a press.
        /// </summary>
        public void BeginListening(char[] keys, bool ctrl, EventHandler<KeyDownEventArgs> handler, object uiObject, IModule module, object parameter = null)
        {
            HookKeyboard();
            foreach (char key in keys)
            {
                // Keys are stored uppercase, so 'a' and 'A' register the same shortcut.
                m_Listeners.Add(new Listener { Key = char.ToUpperInvariant(key), Ctrl = ctrl, Handler = handler, UiObject = uiObject, Module = module, Parameter = parameter });
            }
        }

        /// <summary>
        /// Drops every shortcut of the module (it is closing).
        /// </summary>
        public void StopListening(IModule module)
        {
            // Removes every listener of the module, including any registered for its individual UI
            // objects.
            m_Listeners.RemoveAll(l => l.Module == module);
            m_FocusedUiObjects.Remove(module);
            if (FocusedModule == module)
            {
                FocusedModule = null;
            }
        }

        public void SetFocusedModule(IModule module)
        {
            FocusedModule = module;
        }

        public void SetFocusedUiObject(IModule module, object uiObject)
        {
            // Replaces any earlier focused object of the module; there is one per module.
            m_FocusedUiObjects[module] = uiObject;
        }

        /// <summary>
        /// Runs the shortcuts registered for the key in the focused module; true when one ran.
        /// </summary>
        public bool KeyPressed(char key, bool ctrl)
        {
            // Normalised like the stored keys, so a lowercase press matches an uppercase
            // registration.
            key = char.ToUpperInvariant(key);
            // The matches are copied into a list before any handler runs, so a handler may
            // register or remove listeners without disturbing this loop.
            var listeners = m_Listeners.Where(l => l.Key == key && l.Ctrl == ctrl && l.Module == FocusedModule && IsFocused(l)).ToList();
            foreach (Listener listener in listeners)
            {
                // Handlers receive the registered UI object as sender and the listener's own
                // parameter.
                listener.Handler(listener.UiObject, new KeyDownEventArgs(key, ctrl, listener.Parameter));
            }
            return listeners.Count > 0;
        }

        private bool IsFocused(Listener listener)
        {
            object focused;
            // A listener passes when it has no UI object, when its UI object is the module itself,
            // or when the module has no focused object recorded yet.
            if (listener.UiObject == null || listener.UiObject == listener.Module || !m_FocusedUiObjects.TryGetValue(listener.Module, out focused))
            {
                return true;
            }
            return Equals(focused, listener.UiObject);
        }

        private void HookKeyboard()
        {
            // Without a running WPF application nothing is hooked and m_Hooked stays false, so a
            // later registration tries again.
            if (m_Hooked || Application.Current == null)
            {
                return;
            }
            m_Hooked = true;
            // A class handler sees PreviewKeyDown on every Window before the focused control does.
            EventManager.RegisterClassHandler(typeof(Window), UIElement.PreviewKeyDownEvent, new KeyEventHandler(OnPreviewKeyDown));
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With Alt held WPF reports Key.System, so the real key is taken from SystemKey.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            // Top-row and keypad digits both become "0" to "9" (Key.D5 and Key.NumPad5 give "5");
            // other keys use their enum name, such as "A".
            string name = key >= Key.D0 && key <= Key.D9 ? ((int)(key - Key.D0)).ToString()
                : key >= Key.NumPad0 && key <= Key.NumPad9 ? ((int)(key - Key.NumPad0)).ToString()
                : key.ToString();
            // Only one-character names reach KeyPressed, so a name like "F1" or "Enter" is
            // ignored; Ctrl is read from the current modifier state.
            if (name.Length == 1 && KeyPressed(name[0], (Keyboard.Modifiers & ModifierKeys.Control) != 0))
            {
                // Marking the event handled keeps the key from reaching the focused control once a
                // shortcut has run.
                e.Handled = true;
            }
        }

        private class Listener
        {
            public char Key;
            public bool Ctrl;
            public EventHandler<KeyDownEventArgs> Handler;
            public object UiObject;
            public IModule Module;
            public object Parameter;
        }
    }
}
