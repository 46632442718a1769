/*
 * Stand-in for Marshal.ReleaseComObject, compiled into the add-in: the Excel stand-in's objects
 * are plain objects, not COM objects, so there is nothing to release. The compiler prefers this
 * type over the framework's, whose release throws for a plain object under Mono.
 */
namespace System.Runtime.InteropServices
{
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return 0;
        }
    }
}
