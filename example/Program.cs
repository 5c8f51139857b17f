using System;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the menu, then reads one command a line until input ends or the game
/// quits. An optional number argument seeds Random.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		var host = new Host (args.Length > 0 ? int.Parse (args [0]) : (int?)null);
		Console.WriteLine (host.Status ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length > 0) {
				Console.WriteLine (host.Run (line));
			}
		}
	}
}
