using System;

/// <summary>
/// Starts the menu scene, then reads "<object> <message> [argument]" lines; after each it runs a
/// second of frames and prints what is on screen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		MenuScene.Start();
		Console.Write(MenuScene.ScreenText());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			MenuScene.Send(line.Trim());
			MenuScene.Frames(30);
			Console.Write(MenuScene.ScreenText());
		}
	}
}
