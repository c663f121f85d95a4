namespace SelnoTix.LegacyFoundation.LanvaDex
{
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelnoTix.LegacyFoundation.LanvaDex.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error getting the FLT line for {0}..
        /// </summary>
        internal static string GETFLTLINE_ERROR_GETTING_FLTLINE
        {
            get { return ResourceManager.GetString("GETFLTLINE_ERROR_GETTING_FLTLINE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The FLT file {0} was not found..
        /// </summary>
        internal static string LOADFLTFILE_FILE_NOT_FOUND
        {
            get { return ResourceManager.GetString("LOADFLTFILE_FILE_NOT_FOUND", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path of the FLT file is missing..
        /// </summary>
        internal static string LOADFLTFILE_PATH_MISSING
        {
            get { return ResourceManager.GetString("LOADFLTFILE_PATH_MISSING", resourceCulture); }
        }
    }
}
