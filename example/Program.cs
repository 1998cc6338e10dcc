// Starts the game and reads one command a line from standard input until "quit" or the end of input.
using System;

Scene.Build();
Console.WriteLine("Commands: click NAME, swipe DX, back, hit diamond|heart|box|polygon|obstacle, wait SECONDS, show, quit");
string line;
while ((line = Console.ReadLine()) != null && Scene.Run(line))
{
}
