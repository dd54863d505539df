// Starts the game's scene and plays it from the commands typed on standard input, one a line.
using System;

public static class Program
{
	public static void Main()
	{
		GameScene scene = new GameScene();
		scene.Load();
		Commands commands = new Commands(scene);
		string line;
		while ((line = Console.ReadLine()) != null && commands.Run(line))
		{
		}
	}
}
