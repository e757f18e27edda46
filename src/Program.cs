using System;

namespace FortniteDemoObserver
{
    internal static class Program
    {
        /// <summary>
        /// Takes the game's demos folder and the path of its settings file (GameUserSettings.ini).
        /// </summary>
        public static void Main(string[] args)
        {
            Player player = new Player(args[0], args[1], StateGenerator.GetRandomState());

            Console.WriteLine("Screen size: " + player.ScreenSize.Width + "x" + player.ScreenSize.Height);
            Console.WriteLine("Target pixel: " + player.TargetWidthPixel + ", " + player.TargetHeightPixel);
            Console.WriteLine("State: " + player.State);
        }
    }
}
