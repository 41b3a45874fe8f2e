/*
 * Comparisons of an operand against a right-hand operand; each result comes back as an operand,
 * not a bool.
 */
namespace ExpressionParser
{
	public interface IComparisonOperations
	{
		IOperand EqualTo(IOperand rhs);
		IOperand NotEqualTo(IOperand rhs);
		IOperand LessThan(IOperand rhs);
		IOperand LessThanOrEqualTo(IOperand rhs);
		IOperand GreaterThan(IOperand rhs);
		IOperand GreaterThanOrEqualTo(IOperand rhs);
	}
}
