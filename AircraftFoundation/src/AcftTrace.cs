/*
 * Passes objects, messages and categorized messages straight to System.Diagnostics.Trace, so every
 * call reaches whatever trace listeners are configured.
 */
using System;
using System.Diagnostics;

namespace AircraftFoundation
{
    public static class AcftTrace
    {   
        public static void WriteLine(Object value)
        {
            Trace.WriteLine(value);
        }
        public static void WriteLine(string message)
        {
            Trace.WriteLine(message);
        }
        public static void WriteLine(string message, string category)
        {
            Trace.WriteLine(message, category);
        }
    }
}
