using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SelnoTix.Foundation.ConfigurationsFoundation
{
    /// <summary>
    /// Settings stored under one HKEY_CURRENT_USER key: its sub keys read as FSettingsTree nodes and
    /// its values as FSettingsLeaf leaves.
    /// </summary>
    public class FCurrentUserRegistrySettings
    {
        private readonly string m_BasePath;
        private readonly bool m_Recursive;

        /// <summary>
        /// Throws when the key is missing, unless CreateIfMissing is set.
        /// </summary>
        public FCurrentUserRegistrySettings(string BasePath, bool Recursive, bool CreateIfMissing = false)
        {
            m_BasePath = BasePath;
            m_Recursive = Recursive;
            lock (FSettingsTree.RegistryLock)
            using (RegistryKey key = CreateIfMissing ? Registry.CurrentUser.CreateSubKey(BasePath) : Registry.CurrentUser.OpenSubKey(BasePath))
            {
                if (key == null)
                {
                    throw new ArgumentException("Registry key HKEY_CURRENT_USER\\" + BasePath + " does not exist.");
                }
            }
        }

        /// <summary>
        /// Reads the key (and, when recursive, all its sub keys) afresh on every call.
        /// </summary>
        public FSettingsTree GetAllSettings()
        {
            return FSettingsTree.Read(null, m_BasePath, "", m_Recursive);
        }

        public void WriteSettings(FSettingsLeaf Leaf)
        {
            Leaf.UpdateValue(Leaf.GetStringValue());
        }

        public void UpdateValue(FSettingsLeaf Leaf, string Value)
        {
            Leaf.UpdateValue(Value);
        }
    }

    /// <summary>
    /// A registry key read into memory: its sub keys (Nodes) and its values (Items).
    /// </summary>
    public class FSettingsTree
    {
        public string Name;
        public string KeyPath;
        public FSettingsTree Parent;
        public List<FSettingsTree> Nodes = new List<FSettingsTree>();
        public List<FSettingsLeaf> Items = new List<FSettingsLeaf>();

        /// <summary>
        /// Registry keys are opened here one thread at a time: Mono's registry shares one handle
        /// between the keys of a path open at once, and closing one of them spoils the others.
        /// </summary>
        internal static readonly object RegistryLock = new object();

        internal static FSettingsTree Read(FSettingsTree Parent, string KeyPath, string Name, bool Recursive)
        {
            FSettingsTree tree = new FSettingsTree { Parent = Parent, KeyPath = KeyPath, Name = Name };
            lock (RegistryLock)
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                if (key == null)
                {
                    return tree;
                }

                foreach (string valueName in key.GetValueNames())
                {
                    tree.Items.Add(new FSettingsLeaf(valueName, key.GetValue(valueName), tree));
                }

                if (Recursive)
                {
                    foreach (string subKey in key.GetSubKeyNames())
                    {
                        tree.Nodes.Add(Read(tree, KeyPath + "\\" + subKey, subKey, true));
                    }
                }
            }
            return tree;
        }

        public FSettingsTree FindNode(string Name, bool IgnoreCase)
        {
            return Nodes.Find(n => string.Equals(n.Name, Name, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }

        public FSettingsLeaf FindData(string Name, bool IgnoreCase)
        {
            return Items.Find(n => string.Equals(n.Name, Name, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }

        public void AddItem(FSettingsLeaf Leaf)
        {
            Leaf.Parent = this;
            Items.Add(Leaf);
        }
    }

    /// <summary>
    /// One registry value of an FSettingsTree.
    /// </summary>
    public class FSettingsLeaf
    {
        public string Name;
        public object Value;
        public FSettingsTree Parent;

        public FSettingsLeaf(string Name, object Value, FSettingsTree Parent)
        {
            this.Name = Name;
            this.Value = Value;
            this.Parent = Parent;
        }

        public string GetStringValue()
        {
            return Convert.ToString(Value);
        }

        /// <summary>
        /// Reads the value again from the registry.
        /// </summary>
        public void RefreshValue()
        {
            lock (FSettingsTree.RegistryLock)
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Parent.KeyPath))
            {
                Value = key?.GetValue(Name);
            }
        }

        /// <summary>
        /// Writes the value to the registry as a string.
        /// </summary>
        public void UpdateValue(string NewValue)
        {
            lock (FSettingsTree.RegistryLock)
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Parent.KeyPath))
            {
                key.SetValue(Name, NewValue ?? "");
            }
            Value = NewValue;
        }
    }

    public static class FSettingsController
    {
        /// <summary>
        /// Read the local machine's settings from the 64-bit registry view (no WOW64 redirection).
        /// </summary>
        public static bool Disable54Redirect;
    }
}
