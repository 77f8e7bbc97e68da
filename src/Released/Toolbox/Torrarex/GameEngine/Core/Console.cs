/*
 * Forwards single lines to the standard System console output.
 */
namespace Torrarex.GameEngine.Core
{
    public static class Console
    {
        public static void WriteLine(string line)
        {
            System.Console.WriteLine(line);
        }
    }
}
