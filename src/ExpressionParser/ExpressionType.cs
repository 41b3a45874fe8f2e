/*
 * Bit-flag expression kinds, so 3 combines arithmetic and comparison.
 */
namespace ExpressionParser
{
	[System.Flags]
	public enum ExpressionType
	{
		ET_ARITHMETIC = 1,
		ET_COMPARISON = 2,
		ET_LOGICAL    = 4
	}
}
