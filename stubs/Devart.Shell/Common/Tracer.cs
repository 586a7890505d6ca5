// Stand-in for the shell framework's tracer: writes to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Devart.Shell.Common
{
    public static partial class Tracer
    {
        public static void WriteLine(string message) => Trace.WriteLine(message);

        public static void WriteErrorLine(string message) => Trace.TraceError(message);

        public static void WriteInfoLine(string message) => Trace.TraceInformation(message);

        public static void WriteInfoLine(string format, params object[] args) => Trace.TraceInformation(format, args);

        public static void WriteException(Exception exception) => Trace.TraceError(exception?.ToString());
    }
}
