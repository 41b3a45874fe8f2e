// Stand-in for the expression parser's operand type, which the parser's interfaces in src name.
namespace ExpressionParser
{
	public interface IOperand
	{
	}
}
