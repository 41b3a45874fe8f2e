// The example: starts the game at "boot" and reads commands, one a line, from standard input or
// from the file named as its argument, until `quit` or the end of input.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Session session = new Session(Console.Out);
		session.Boot(Environment.TickCount);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (!session.Run(line)) break;
		}
		return 0;
	}
}
