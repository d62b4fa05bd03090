using UnityEngine;

/// <summary>
/// Loads the menu scene, as the built game does, then runs the commands read from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load(0);
		Commands.Run("wait 0");
		string line;
		while (!Host.quit && (line = System.Console.ReadLine()) != null)
		{
			System.Console.Write(Commands.Run(line));
		}
	}
}
