// Stand-in for the Visual J# runtime (vjslib): com.ms.vjsharp.*, only the members LCAJNavMessage calls.
using System.Runtime.CompilerServices;

namespace com.ms.vjsharp.lang
{
    /** What J# adds to every object. */
    public static class ObjectImpl
    {
        /** Java's rule for Object.clone: an object that is not java.lang.Cloneable may not be cloned. The caller makes the copy. */
        public static void clone(object obj)
        {
            if (!(obj is java.lang.Cloneable))
                throw new java.lang.CloneNotSupportedException(obj.GetType().FullName);
        }

        /** Java's Object.toString: the full class name, '@' and the identity hash in hexadecimal. */
        public static string jloToString(object obj)
        {
            return obj.GetType().FullName + "@" + RuntimeHelpers.GetHashCode(obj).ToString("x");
        }
    }

    /** Java's String methods on .NET strings. */
    public static class StringImpl
    {
        public static bool equals(string s, object obj) { return s.Equals(obj); }
        public static bool equalsIgnoreCase(string s, string other) { return other != null && s.Equals(other, System.StringComparison.OrdinalIgnoreCase); }
        public static bool startsWith(string s, string prefix) { return s.StartsWith(prefix, System.StringComparison.Ordinal); }
        public static string substring(string s, int beginIndex) { return s.Substring(beginIndex); }
        public static int length(string s) { return s.Length; }

        public static void getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
        {
            s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
        }

        public static string createString(string s) { return s; }
        public static string createString(char[] value) { return new string(value); }
        public static string createString(char[] value, int offset, int count) { return new string(value, offset, count); }

        /** The string's bytes in the named encoding; an unknown name throws java.io.UnsupportedEncodingException. */
        public static byte[] getBytes(string s, string charsetName)
        {
            return java.io.OutputStreamWriter.forName(charsetName).GetBytes(s);
        }
    }
}

namespace com.ms.vjsharp.util
{
    public static class Utilities
    {
        /** Flushes System.out and System.err once a main method has returned. */
        public static void cleanupAfterMainReturns()
        {
            java.lang.System.@out.flush();
            java.lang.System.err.flush();
        }
    }
}

namespace com.ms.vjsharp.cor
{
    public static class ThrowableWrapper
    {
        /** The exception as a java.lang.Throwable: itself if it is one, else a Throwable wrapping it. */
        public static java.lang.Throwable wrapThrowable(System.Exception e)
        {
            return e as java.lang.Throwable ?? new java.lang.Throwable(e.Message, e);
        }
    }
}
