using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Ixdavan.Infra.Log
{
    public static class LogManager
    {
        /// <summary>
        /// gets a logger named after the class that calls it
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetCurrentClassLogger()
        {
            return new Logger(new StackFrame(1).GetMethod().DeclaringType.FullName);
        }
    }
}
