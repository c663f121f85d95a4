namespace SelnoTix.UIUtilities.Annotations
{
    /// <summary>
    ///   Specify what is considered to be used implicitly when marked
    ///   with <see cref="MeansImplicitUseAttribute" /> or <see cref="UsedImplicitlyAttribute" />.
    /// </summary>
    [System.Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Equals Itself (1); Members is not included.
        /// </summary>
        Default = Itself,

        /// <summary>
        /// Only the entity marked with the attribute is considered used.
        /// </summary>
        Itself = 1,

        /// <summary>
        ///   Members of entity marked with attribute are considered used.
        /// </summary>
        Members = 2,

        /// <summary>
        ///   Entity marked with attribute and all its members considered used.
        /// </summary>
        WithMembers = Itself | Members,
    }
}
