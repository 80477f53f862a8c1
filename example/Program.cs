using System;
using UnityEngine;

/// <summary>
/// Starts in the scene named on the command line, then takes one command a line (see README).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Run("load " + (args.Length > 0 ? args[0] : "Demo"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				Host.Run(line);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("Not a command: " + line);
			}
			Console.WriteLine("[" + Application.loadedLevelName + ", " + GameManager.Instance.currentState + ", timeScale " + Time.timeScale + "]");
		}
	}
}
