// The Player's start: dotnet run --project stubs/Player [SCENE] loads Menu (or SCENE) and reads one
// command a line, printing the screen after each, until quit or the end of input.
using System;

namespace PlayerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string sceneName = args.Length > 0 ? args[0] : "Menu";
            Player player;
            try
            {
                player = new Player(sceneName);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message + "; the scenes are Menu, Game, Settings, StoreJetPack and StoreCoins.");
                return 1;
            }
            Console.WriteLine("Ninja Jump, scene " + sceneName + " loaded. Commands: " + Player.COMMANDS);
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
