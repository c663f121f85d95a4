using System;

namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// A saved screen layout: its name, the docking XML it restores, whether it may be overwritten or
    /// deleted, the layout version it was saved with and when it was last activated (UTC).
    /// Immutable; the provider makes a new one for every change.
    /// </summary>
    public class Layout
    {
        public Layout(string name, string content, bool isReadOnly, int version, DateTime? lastActivationTime)
        {
            Name = name;
            Content = content;
            IsReadOnly = isReadOnly;
            Version = version;
            LatestActivation = lastActivationTime;
        }

        public string Name { get; }
        public string Content { get; }
        public bool IsReadOnly { get; }
        public int Version { get; }
        public DateTime? LatestActivation { get; }
    }
}
