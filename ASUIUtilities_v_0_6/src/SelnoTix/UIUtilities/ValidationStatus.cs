/*
 * Three-state validation result; Valid is zero, so it is the default value.
 */
namespace SelnoTix.UIUtilities
{
	public enum ValidationStatus
	{
		Valid,
		Invalid,
		Indeterminate
	}
}
