// The start: runs the game from a script of commands (the file given, else standard input).
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Host host = new Host(Console.Out);
		host.Start();
		string line;
		int failures = 0;
		while ((line = input.ReadLine()) != null)
		{
			try { if (!host.Run(line)) failures++; }
			catch (ArgumentException e) { Console.WriteLine("  " + e.Message); failures++; }
		}
		return failures == 0 ? 0 : 1;
	}
}
