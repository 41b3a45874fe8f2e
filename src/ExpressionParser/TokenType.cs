/*
 * Marks whether a token is an operator or an operand.
 */
namespace ExpressionParser
{
	public enum TokenType
	{
		TT_OPERATOR,
		TT_OPERAND
	}
}
