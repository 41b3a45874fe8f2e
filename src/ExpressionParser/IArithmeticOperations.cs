/*
 * Arithmetic an operand performs with a right-hand operand, each yielding a new operand.
 */
namespace ExpressionParser
{
	public interface IArithmeticOperations
	{
		IOperand Plus(IOperand rhs);
		IOperand Minus(IOperand rhs);
		IOperand Multiply(IOperand rhs);
		IOperand Divide(IOperand rhs);
		IOperand Modulo(IOperand rhs);
	}
}
