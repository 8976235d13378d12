using System;
using UnityEngine;

/// <summary>
/// The start: loads MainMenu, then runs one typed command a line until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("MainMenu");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine(e); }
		}
	}
}
