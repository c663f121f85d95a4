namespace SelnoTix.Domain.ServiceInterfaces.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DTOFlightDraftTextResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DTOFlightDraftTextResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SelnoTix.Domain.ServiceInterfaces.Resources.DTOFlightDraftTextResources", typeof(DTOFlightDraftTextResources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string IN_PROGRESS
        {
            get
            {
                return ResourceManager.GetString("IN_PROGRESS", resourceCulture);
            }
        }

        internal static string NOT_READY
        {
            get
            {
                return ResourceManager.GetString("NOT_READY", resourceCulture);
            }
        }

        internal static string PERMIT_MISSING
        {
            get
            {
                return ResourceManager.GetString("PERMIT_MISSING", resourceCulture);
            }
        }

        internal static string READY
        {
            get
            {
                return ResourceManager.GetString("READY", resourceCulture);
            }
        }

        internal static string WAITING
        {
            get
            {
                return ResourceManager.GetString("WAITING", resourceCulture);
            }
        }
    }
}
