/*
 * Applies an XSLT stylesheet to an XML document with XslCompiledTransform, bridging Java-style
 * Readers to .NET readers. The string overload wraps both strings in readers. The Reader overload
 * reads each source fully into memory, compiles the stylesheet, writes the output to a
 * StringWriter and returns a reader over it. runXSLTransform parses that reader into an
 * AppletXmlNode. Any failure prints a stack trace and yields null, so callers must check for null.
 * main is a command-line driver that prints the transformed output.
 */
namespace com.quavanex.lcajnavmessage.utils
{
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using java.io;
	using java.lang;
	using System.Xml;
	using System.Xml.Xsl;

	public partial class XSLTransformUtils
	{
		/// <summary>
		/// Returns null without calling createNode when the transform failed.
		/// </summary>
		public static AppletXmlNode runXSLTransform(string xslData, string xmlData)
		{
			AppletXmlNode result = null;
			Reader reader = readXSLTransform(xslData, xmlData);
			if (reader != null)
			{
				result = AppletXmlNode.createNode(reader);
			}
			return result;
		}

		public static Reader readXSLTransform(string xslData, string xmlData)
		{
			// The stylesheet comes first, the reverse of runXSLTransform's parameter order.
			return readXSLTransform(new StringReader(xslData), new StringReader(xmlData));
		}

		/// <summary>Transforms the xml read from one reader with the stylesheet read from another; returns a reader
		///   over the transformed document, or null, the error printed to System.err, if either can't be read or transformed.</summary>
		public static Reader readXSLTransform(Reader xsl, Reader xml)
		{
			try
			{
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(XmlReader.Create(new global::System.IO.StringReader(AppletXmlNode.readAll(xsl))));
				global::System.IO.StringWriter result = new global::System.IO.StringWriter();
				// The null argument list means no stylesheet parameters are passed.
				transform.Transform(XmlReader.Create(new global::System.IO.StringReader(AppletXmlNode.readAll(xml))), null, result);
				return new StringReader(result.ToString());
			}
			catch (global::System.Exception e)
			{
				ThrowableWrapper.wrapThrowable(e).printStackTrace();
				return null;
			}
		}

		public static void main(string[] args)
		{
			RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			string xml_file_name = null;
			string xsl_file_name = null;
			int i = 0;
			while (i < args.Length)
			{
				string swtch;
				if (StringImpl.startsWith(args[i], "-"))
				{
					// The post-increment steps past the switch, so args[i] below is its value. For
					// "-xml a.xml -xsl b.xsl", i goes 0→1 (xml=a.xml), then 2→3 (xsl=b.xsl),
					// ending at 4.
					swtch = StringImpl.substring(args[i++], 1);
				}
				else
				{
					// Bare arguments fill XML first and then XSL, so "a.xml b.xsl" also works. A
					// third bare argument replaces the XSL name.
					swtch = (xml_file_name != null) ? "XSL" : "XML";
				}
				// A switch other than xml or xsl consumes its value without effect, and each
				// switch needs a value after it.
				if (StringImpl.equalsIgnoreCase(swtch, "XML"))
				{
					xml_file_name = args[i];
				}
				if (StringImpl.equalsIgnoreCase(swtch, "XSL"))
				{
					xsl_file_name = args[i];
				}
				i++;
			}
			if (xml_file_name == null || xsl_file_name == null)
			{
				java.lang.System.err.println("usage:  XSLTransformUtils -xml <xml_file_name> -xsl <xsl_file_name>");
				Utilities.cleanupAfterMainReturns();
				return;
			}
			File xmlFile = new File(xml_file_name);
			File xslFile = new File(xsl_file_name);
			try
			{
				FileReader xmlReader = new FileReader(xmlFile);
				FileReader xslReader = new FileReader(xslFile);
				Reader reader = readXSLTransform(xslReader, xmlReader);
				if (reader != null)
				{
					int count;
					char[] buffer = new char[1024];
					// read returns -1 at end of input, which stops the loop.
					while ((count = reader.read(buffer)) > 0)
					{
                        java.lang.System.@out.print(StringImpl.createString(buffer, 0, count));
					}
					java.lang.System.@out.println();
					reader.close();
				}
			}
			catch (FileNotFoundException)
			{
				// If the XML file exists, the missing file must be the stylesheet, so that one is
				// named.
				java.lang.System.err.println(new StringBuffer().append("File not found: ").append((xmlFile != null && xmlFile.exists()) ? xslFile : xmlFile).ToString());
			}
			catch (IOException e)
			{
				e.printStackTrace();
			}
			Utilities.cleanupAfterMainReturns();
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
