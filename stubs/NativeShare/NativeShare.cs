// Stand-in for a native share sheet: sharing a file is printed; nothing leaves the machine.
using System;

public class NativeShare
{
	string file;

	public NativeShare AddFile(string path)
	{
		file = path;
		return this;
	}

	public void Share()
	{
		Console.WriteLine("[share] " + file);
	}
}
