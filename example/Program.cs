//THE START: BOOTS THE GAME, THEN READS A LINE, RUNS IT AND PRINTS THE SCREEN
using System;
using System.IO;

Host.Boot(Path.GetFullPath("save"));
Console.WriteLine(Host.Show());
string line;
while((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	Host.Run(line);
	Console.WriteLine(Host.Show());
}
