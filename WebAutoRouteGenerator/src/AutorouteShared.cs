/*
 * Holds one process-wide switch, on by default, for raising action events.
 */
using SelnoTix.Legacy.AutorouteClasses;

namespace WebAutorouteGenerator
{
    public class AutorouteShared
    {
        public static bool RaiseActionEvents = true;
    }

}
