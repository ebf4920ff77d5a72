namespace Jalvovan.Std.Foundation.DataProvider
{
	/// <summary>
	/// Keys of the provider errors (NLS key "e" + number in jalvovan.std.NLS.Errors.Common).
	/// </summary>
	public enum JalvoVanExceptionNumbers
	{
		ErrUnexpectedNullObject = 32821,
		ErrParameter = 32822,
		ErrInvalidParameter = 32823
	}

	/// <summary>
	/// Keys of the query object model's own checks, by their resource ids.
	/// </summary>
	public class ResId
	{
		public const int E_VALUE_SET_NULL = 32821;
		public const int E_WRONG_TYPE = 32822;
		public const int E_DIFFERENT_COUNT = 32824;
		public const int E_CONSTRAINT_VIOLATED = 32825;
	}
}
