// Stand-in for the maker's logging library (Alpha.Util.Log), which is not available here.
// Each entry is written as one line to standard error.
using System;

namespace Alpha.Util.Log
{
    public static class Logger
    {
        public static void Error(string mensaje)
        {
            Console.Error.WriteLine("ERROR " + mensaje);
        }

        public static void Error(string mensaje, Exception error)
        {
            Console.Error.WriteLine("ERROR " + mensaje + " " + error.Message);
        }
    }
}
