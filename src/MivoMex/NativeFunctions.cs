namespace MivoMex
{
    /// <summary>
    /// C-runtime helpers the Skype call class calls.
    /// </summary>
    internal static class NativeFunctions
    {
        /// <summary>
        /// time(NULL): seconds since 1970-01-01 UTC. The argument is the C null pointer.
        /// </summary>
        public static long getCurrentTime(int f_nNull)
        {
            return Module1._time64(f_nNull);
        }
    }
}
