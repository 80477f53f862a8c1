using UnityEngine;
using Xunit;

// The stand-in engine is static state: one test at a time, each starting from a scene load.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's commands, as typed after `dotnet run --project example`.
/// </summary>
static class Play
{
	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	public static GUITexture Tex(string name)
	{
		return GameObject.Find(name).guiTexture;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}
}
