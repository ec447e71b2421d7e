// Stand-in for the maker's diagnostics logging library, which is not available here.
// It keeps the namespace and the two calls the project makes, and writes each message to
// the trace output.
using System.Diagnostics;

namespace ArchestrA.Diagnostics
{
    public static class Logger
    {
        public static void LogTrace(string message)
        {
            Trace.WriteLine(message, "Trace");
        }

        public static void LogError(string message)
        {
            Trace.WriteLine(message, "Error");
        }
    }
}
