/*
 * Console entry point that passes control to UpdateHelper.Start and ignores command-line
 * arguments.
 */
namespace ZENRIREN.UpdateDB
{
    class Program
    {
        static void Main(string[] args)
        {
            UpdateHelper.Start();
        }
    }
}
