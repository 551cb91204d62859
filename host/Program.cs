/*
 * Starts the game host, lets it run half a second, then runs console lines until input ends, quit
 * is typed or the game quits.
 */
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		using GameHost host = new GameHost();
		host.Start();
		host.Wait(0.5f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = host.Run(line);
			if (output == null)
			{
				break;
			}
			Console.WriteLine(output);
			if (UnityEngine.Application.quitRequested)
			{
				Console.WriteLine("(the game quit)");
				break;
			}
		}
		return 0;
	}
}
