/*
 * Builds the level, then prints Run's report per input line.
 */
using System;

Level.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(Level.Run(line));
}
