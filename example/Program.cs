// Plays the viewer from commands on standard input and prints what a person would see after each.
using System;

Viewer.build();
string line;
while((line = Console.ReadLine()) != null)
	Console.WriteLine(Viewer.command(line) ? Viewer.view() : "not a command: " + line + "\n");
