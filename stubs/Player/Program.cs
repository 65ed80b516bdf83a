// The Player's start: dotnet run --project stubs/Player [SCENE] loads Menu (or SCENE) and reads one
// command a line, printing the screen after each, until quit or the end of input.
using System;

namespace PlayerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Player player = new Player(args.Length > 0 ? args[0] : "Menu");
            Console.WriteLine("Ninja Jump, scene " + (args.Length > 0 ? args[0] : "Menu") + " loaded. Commands: " + Player.COMMANDS);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!player.Execute(line, Console.Out))
                {
                    break;
                }
            }
            return 0;
        }
    }
}
