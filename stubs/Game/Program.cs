// Stand-in for the game, which is a host program and not part of this project: it only reports
// that it was started.
using System;

static class Program
{
    static void Main()
    {
        Console.WriteLine("Game started");
    }
}
