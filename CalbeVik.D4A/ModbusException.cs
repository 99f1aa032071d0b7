/*
 * An IOException carrying an integer code, set at construction and kept read-only.
 */
using System.IO;

namespace CalbeVik
{
    public class ModBusException : IOException
    {
        public readonly int ExceptionCode;

        public ModBusException(int code)
        {
            ExceptionCode = code;
        }
    }
}
