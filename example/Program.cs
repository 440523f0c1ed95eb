using System;

// The start: opens the menu, then runs the commands read from standard input, one a line.
public static class Program
{
	public static void Main ()
	{
		Scenes.Load("1");
		string line;
		while ((line = Console.ReadLine()) != null)
			Scenes.Command(line);
	}
}
