/*
 * Runs the tests, then ends the process as the program's own close does: Stop only suspends a
 * worker thread, and a suspended thread would keep the process from ending by itself.
 */
using System;
using Xunit.Runner.InProc.SystemConsole;

namespace AT_RO_Helper.Tests
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Environment.Exit(ConsoleRunner.Run(args).GetAwaiter().GetResult());
            return 0;
        }
    }
}
