// Stand-in for the Visual J# runtime (vjslib): java.io, only the members LCAJNavMessage calls.
using System;
using System.Text;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException(string message) : base(message) { }
    }

    /** A path name of a file. */
    public class File
    {
        private readonly string path;

        public File(string pathname) { path = pathname; }
        public virtual bool exists() { return System.IO.File.Exists(path) || System.IO.Directory.Exists(path); }
        public override string ToString() { return path; }
    }

    /** A stream of output; the only ones here are the console's PrintStreams, which take text. */
    public abstract class OutputStream
    {
        internal abstract void write(string text);
        public virtual void flush() { }
    }

    /** An output stream that prints text to a console writer, fetched anew at each call. */
    public class PrintStream : OutputStream
    {
        private readonly Func<System.IO.TextWriter> target;

        public PrintStream(Func<System.IO.TextWriter> target) { this.target = target; }
        internal override void write(string text) { target().Write(text); }
        public virtual void print(string s) { write(s ?? "null"); }
        public virtual void println(string s) { target().WriteLine(s ?? "null"); }
        public virtual void println() { target().WriteLine(); }
        public override void flush() { target().Flush(); }
    }

    /** A stream of characters to write to. */
    public abstract class Writer
    {
        public abstract void write(string str);
        public abstract void flush();
    }

    /** A writer that hands its text on to another writer. */
    public class BufferedWriter : Writer
    {
        private readonly Writer inner;

        public BufferedWriter(Writer @out) { inner = @out; }
        public override void write(string str) { inner.write(str); }
        public override void flush() { inner.flush(); }
    }

    /** A writer onto an output stream, for a named character encoding. */
    public class OutputStreamWriter : Writer
    {
        private readonly OutputStream stream;
        private readonly Encoding encoding;

        public OutputStreamWriter(OutputStream @out) { stream = @out; encoding = Encoding.Default; }

        public OutputStreamWriter(OutputStream @out, string charsetName)
        {
            stream = @out;
            encoding = forName(charsetName);
        }

        public virtual string getEncoding() { return encoding.WebName; }
        public override void write(string str) { stream.write(str); }
        public override void flush() { stream.flush(); }

        /** The encoding of the given name; an unknown name throws UnsupportedEncodingException. */
        internal static Encoding forName(string charsetName)
        {
            try
            {
                return Encoding.GetEncoding(charsetName);
            }
            catch (ArgumentException)
            {
                throw new UnsupportedEncodingException(charsetName);
            }
        }
    }

    /** A stream of characters to read from. */
    public abstract class Reader
    {
        private readonly System.IO.TextReader input;

        protected Reader(System.IO.TextReader input) { this.input = input; }

        /** Reads into the buffer, returning the count of characters read, or -1 at the end. */
        public virtual int read(char[] cbuf)
        {
            int count = input.Read(cbuf, 0, cbuf.Length);
            return count == 0 && cbuf.Length > 0 ? -1 : count;
        }

        public virtual void close() { input.Dispose(); }
    }

    public class StringReader : Reader
    {
        public StringReader(string s) : base(new System.IO.StringReader(s)) { }
    }

    public class FileReader : Reader
    {
        public FileReader(File file) : base(open(file.ToString())) { }

        private static System.IO.TextReader open(string path)
        {
            try
            {
                return new System.IO.StreamReader(path);
            }
            catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
            {
                throw new FileNotFoundException(path + " (" + e.Message + ")");
            }
        }
    }
}
