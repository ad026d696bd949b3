// Stand-in for the Visual J# runtime (vjslib): java.lang, only the members LCAJNavMessage calls.
// Inside this namespace the class System hides the System namespace: .NET types are named from global::.
using System.Globalization;
using System.Text;

namespace java.lang
{
    /** The root of Java's exceptions. */
    public class Throwable : global::System.Exception
    {
        public Throwable(string message) : base(message) { }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { }

        public virtual string getMessage() { return Message; }

        /** Prints this throwable and its stack trace to System.err. */
        public virtual void printStackTrace() { System.err.println(ToString()); }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
    }

    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException(string message) : base(message) { }
    }

    /** Marks a class whose objects may be cloned. */
    public interface Cloneable
    {
    }

    /** A boolean value as an object. */
    public class Boolean
    {
        private readonly bool value;

        public Boolean(bool value) { this.value = value; }
        public virtual bool booleanValue() { return value; }
    }

    public static class Character
    {
        /** Java's rule: a Unicode space, line or paragraph separator other than a non-breaking one, or one of \t \n \v \f \r and \u001C to \u001F. */
        public static bool isWhitespace(char ch)
        {
            UnicodeCategory c = char.GetUnicodeCategory(ch);
            if (c == UnicodeCategory.SpaceSeparator || c == UnicodeCategory.LineSeparator || c == UnicodeCategory.ParagraphSeparator)
                return ch != '\u00A0' && ch != '\u2007' && ch != '\u202F';
            return (ch >= '\t' && ch <= '\r') || (ch >= '\u001C' && ch <= '\u001F');
        }
    }

    /** A growable string of characters. */
    public class StringBuffer
    {
        private readonly StringBuilder chars = new StringBuilder();

        public virtual StringBuffer append(string str) { chars.Append(str ?? "null"); return this; }
        public virtual StringBuffer append(object obj) { return append(obj == null ? null : obj.ToString()); }
        public virtual StringBuffer append(int i) { chars.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }
        public override string ToString() { return chars.ToString(); }
    }

    /** The standard streams, writing through the console's writers as they are at each call. */
    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(() => global::System.Console.Out);
        public static readonly java.io.PrintStream err = new java.io.PrintStream(() => global::System.Console.Error);
    }
}
