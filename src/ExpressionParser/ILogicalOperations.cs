/*
 * OR and AND of an operand with a right-hand operand, returning an operand.
 */
namespace ExpressionParser
{
	public interface ILogicalOperations
	{
		IOperand OR(IOperand rhs);
		IOperand AND(IOperand rhs);
	}
}
