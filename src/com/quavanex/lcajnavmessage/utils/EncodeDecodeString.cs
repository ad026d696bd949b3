/*
 * Keeps one static encoding name, ENC, that getWriter uses to wrap output streams in buffered
 * writers, and offers a filename sanitizer. When ENC is rejected, getWriter calls changeEncoding,
 * which rewrites ENC for every later caller, then retries once. changeEncoding first tries the
 * "UTF8" alias of "UTF-8", probing it by encoding an empty string. Failing that, it takes the
 * encoding of a writer on System.out. Errors go to System.err rather than being thrown.
 */
using System;
namespace com.quavanex.lcajnavmessage.utils
{
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using java.io;
	using java.lang;
	using java.util;

	public class EncodeDecodeString
	{
		private static string ENC;

		public static BitSet unencodedCharSet;

		/// <summary>
		/// The gap between ASCII upper- and lower-case letters, e.g. 'a' (97) minus 'A' (65).
		/// </summary>
		public const int caseDiff = 32;

		/// <summary>
		/// Returns null when the retry after changeEncoding also fails.
		/// </summary>
		private static BufferedWriter getWriter(OutputStream @out)
		{
			BufferedWriter result = null;
			try
			{
				result = new BufferedWriter(new OutputStreamWriter(@out, ENC));
			}
			catch (UnsupportedEncodingException e)
			{
				java.lang.System.err.println(new StringBuffer().append("EncodeDecodeString UnsupportedEncodingException ").append(e.getMessage()).ToString());
				// This changes the shared ENC, so later getWriter calls use the fallback without
				// retrying.
				changeEncoding();
				try
				{
					result = new BufferedWriter(new OutputStreamWriter(@out, ENC));
				}
				catch (UnsupportedEncodingException e2)
				{
					java.lang.System.err.println(new StringBuffer().append("EncodeDecodeString UnsupportedEncodingException ").append(e2.getMessage()).ToString());
				}
			}
			return result;
		}

		/// <summary>
		/// Changes ENC in place and returns nothing, so callers must re-read ENC to get the new
		/// encoding.
		/// </summary>
		private static void changeEncoding()
		{
			if (StringImpl.equals("UTF-8", ENC))
			{
				ENC = "UTF8";
				try
				{
					// The bytes are discarded, since this only checks whether the alias is
					// supported.
					StringImpl.getBytes(StringImpl.createString(""), ENC);
					java.lang.System.err.println(new StringBuffer().append("EncodeDecodeString Use Encoding ").append(ENC).ToString());
					return;
				}
				catch (UnsupportedEncodingException e)
				{
					java.lang.System.err.println(new StringBuffer().append("EncodeDecodeString.changeEncoding UnsupportedEncodingException ").append(e.getMessage()).ToString());
				}
			}
			// Reached when ENC was not "UTF-8" or when the "UTF8" probe failed.
			try
			{
				ENC = new OutputStreamWriter(java.lang.System.@out).getEncoding();
				java.lang.System.err.println(new StringBuffer().append("EncodeDecodeString Use Encoding ").append(ENC).ToString());
			}
			catch (global::System.Exception e2)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(e2);
				throwable.printStackTrace();
			}
		}

		/// <summary>
		/// Replaces each unsafe character with '_' one for one, so the length is kept. Given "a
		/// b:c/d", the result is "a_b_c/d" when separators are ignored and "a_b_c_d" otherwise.
		/// </summary>
		public static string getValidFilename(string filename, bool ignoreFileSeparators)
		{
			char[] carray = new char[StringImpl.length(filename)];
            StringImpl.getChars(filename, 0, carray.Length, carray, 0);
			for (int i = 0; i < carray.Length; i++)
			{
				switch (carray[i])
				{
				case '/':
				case '\\':
					if (!ignoreFileSeparators)
					{
						carray[i] = '_';
					}
					break;
				case ':':
				case '*':
				case '?':
				case '"':
				case '<':
				case '>':
				case '|':
					carray[i] = '_';
					break;
				case ' ':
					carray[i] = '_';
					break;
				}
			}
			return StringImpl.createString(carray);
		}

		/// <exception cref="java.lang.CloneNotSupportedException">the class is not Cloneable</exception>
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
