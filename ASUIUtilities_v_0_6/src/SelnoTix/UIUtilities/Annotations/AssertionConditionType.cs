namespace SelnoTix.UIUtilities.Annotations
{
    /// <summary>
    ///   Indicates the condition parameter of the assertion method. The method itself should be
    ///   marked by <see cref="AssertionMethodAttribute" /> attribute. The mandatory argument of
    ///   the attribute is the assertion type.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to true.
        /// </summary>
        IS_TRUE = 0,

        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to false.
        /// </summary>
        IS_FALSE = 1,

        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to null value.
        /// </summary>
        IS_NULL = 2,

        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to not null value.
        /// </summary>
        IS_NOT_NULL = 3
    }
}
