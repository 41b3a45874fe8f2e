// Stand-in for the novel (story) engine: callJoker records and prints the scenario it starts. The
// story itself is not played; when it would end, the host goes on with `scene NAME`.
using System;
using System.Collections.Generic;

namespace Piece
{
}

namespace Novel
{
	public class NovelSingleton
	{
		public static StatusManager StatusManager { get; } = new StatusManager();
	}

	public class StatusManager
	{
		internal readonly List<string> started = new List<string>();

		public void callJoker(string file, string label)
		{
			started.Add(file);
			Console.WriteLine("[novel] " + file + (string.IsNullOrEmpty(label) ? "" : " " + label));
		}
	}
}
