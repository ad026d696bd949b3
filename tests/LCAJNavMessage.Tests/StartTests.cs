/*
 * Runs the XSLT helper both in code and through Program.Main, along with the sample mains and the
 * filename helper, and checks the console output and exit codes. start captures the console around
 * Main. It returns the output, the error text and the exit code as text, in that order.
 */
using System.IO;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.lcajnavmessage.xml;
using Xunit;

namespace com.quavanex.lcajnavmessage.tests
{
    public class StartTests
    {
        private const string Xml = "<?xml version=\"1.0\"?><items><item name=\"a &amp; b\"/><item name=\"c\"/></items>";
        /// <summary>
        /// count(item) gives 2 for Xml's two items, and the value-of output keeps "&amp;" escaped
        /// as &amp;amp;.
        /// </summary>
        private const string Xsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
            + "<xsl:template match=\"/items\"><list count=\"{count(item)}\"><xsl:for-each select=\"item\"><entry><xsl:value-of select=\"@name\"/></entry>"
            + "</xsl:for-each></list></xsl:template></xsl:stylesheet>";

        private static string[] start(params string[] args)
        {
            int code = 0;
            // The exit code is set inside the lambda, so it is read only after captureConsole has
            // returned.
            string[] console = AppletXmlNodeTests.captureConsole(() => code = Program.Main(args));
            return new string[] { console[0], console[1], code.ToString() };
        }

        [Fact]
        public void transformsInCode()
        {
            AppletXmlNode list = XSLTransformUtils.runXSLTransform(Xsl, Xml);
            Assert.Equal("<list count=\"2\"><entry>a &amp; b</entry><entry>c</entry></list>", list.ToString());

            AppletXmlNode none = null;
            // A stylesheet that isn't XSL yields null, and the error text is expected to mention
            // "Stylesheet".
            string[] console = AppletXmlNodeTests.captureConsole(() => none = XSLTransformUtils.runXSLTransform("<notxsl/>", Xml));
            Assert.Null(none);
            Assert.Contains("Stylesheet", console[1]);
        }

        [Fact]
        public void transformsFilesFromTheCommandLine()
        {
            string xmlPath = Path.GetTempFileName(), xslPath = Path.GetTempFileName();
            File.WriteAllText(xmlPath, Xml);
            File.WriteAllText(xslPath, Xsl);
            Assert.Contains("<list count=\"2\"><entry>a &amp; b</entry><entry>c</entry></list>", start("XSLTransformUtils", "-xml", xmlPath, "-xsl", xslPath)[0]);
            File.Delete(xslPath);
            // With the stylesheet deleted, only a "File not found" line with the path is expected
            // on the error stream.
            Assert.Equal("File not found: " + xslPath, start("XSLTransformUtils", "-xml", xmlPath, "-xsl", xslPath)[1].Trim());
            // Leaving out -xsl prints the usage text to the error stream.
            Assert.StartsWith("usage:  XSLTransformUtils", start("XSLTransformUtils", "-xml", xmlPath)[1]);
            File.Delete(xmlPath);
        }

        [Fact]
        public void printsTheSampleMessages()
        {
            string requests = start("BaseXmlRequest")[0];
            Assert.Contains("<Request>\n  <Initialize/>\n</Request>", requests);
            Assert.Contains("<Parameter Name=\"arg1\">some data</Parameter>\n    <Parameter Name=\"arg2\">more information</Parameter>", requests);

            string response = start("BaseXmlResponse")[0];
            Assert.StartsWith("<Response>\n  <LoadXmlData addDataToModel=\"true\">\n    <SDM>", response);
            Assert.Contains("<property name=\"Owner\">USER01</property>", response);

            // An unknown class name makes Main print its usage to the error stream and return 1.
            string[] unknown = start("Unknown");
            Assert.Equal("1", unknown[2]);
            Assert.StartsWith("usage:", unknown[1]);
        }

        [Fact]
        public void makesValidFilenames()
        {
            // Each of '/', '\\', ':', ' ', '*', '?', '"', '<', '>' and '|' becomes '_'; the six
            // characters after "d" give six underscores.
            Assert.Equal("a_b_c__d______.txt", EncodeDecodeString.getValidFilename("a/b\\c: d*?\"<>|.txt", false));
            // With true, '/' and '\\' are kept, and only ':' and the space are replaced.
            Assert.Equal("a/b\\c__d.txt", EncodeDecodeString.getValidFilename("a/b\\c: d.txt", true));
        }
    }
}
