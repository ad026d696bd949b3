/*
 * Checks AppletXmlNode's parsing, tree queries, edits, XML output and cloning. Each fact builds
 * its own tree from Sample, so edits in one test never reach another. The string, file and reader
 * entry points are compared through their ToString text. captureConsole swaps the console writers
 * for string writers. java.lang.System's streams fetch the console writer anew at each call, so
 * they also write into the capture. Tests that redirect the console therefore must not overlap,
 * which is why the assembly turns off parallel runs.
 */
using System;
using System.IO;
using com.quavanex.lcajnavmessage.xml;
using Xunit;

// Some tests redirect the console: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.quavanex.lcajnavmessage.tests
{
    public class AppletXmlNodeTests
    {
        /// <summary>
        /// One parse covers an XML declaration, a comment, entities in an attribute and in text, a
        /// CDATA section and an empty element; the expected output elsewhere drops the declaration
        /// and the comment.
        /// </summary>
        private const string Sample = "<?xml version=\"1.0\"?><!-- a list --><nav:List Kind=\"a &amp; b\">"
            + "<Item ID=\"1\" Type=\"doc\">one &lt;1&gt;</Item><Item ID=\"2\"><![CDATA[<raw> & text]]></Item><Item ID=\"3\" Type=\"doc\"/></nav:List>";

        /** Runs the action with the console's output and error redirected, and returns what each received. */
        internal static string[] captureConsole(Action action)
        {
            // The old writers are saved first and restored in finally, so an action that throws
            // still leaves the console as it was and its exception propagates.
            TextWriter oldOut = Console.Out, oldErr = Console.Error;
            StringWriter output = new StringWriter(), error = new StringWriter();
            Console.SetOut(output);
            Console.SetError(error);
            try { action(); }
            finally { Console.SetOut(oldOut); Console.SetError(oldErr); }
            // Index 0 holds the output text and index 1 the error text; StartTests reads them by
            // these indices.
            return new string[] { output.ToString(), error.ToString() };
        }

        [Fact]
        public void parsesTextFileAndReader()
        {
            AppletXmlNode root = AppletXmlNode.createNode(Sample);
            Assert.Equal("nav:List", root.getTag());
            Assert.Equal("List", root.getLocalTag());
            // Entities are expected to be decoded on parse, so "a &amp; b" reads back as "a & b";
            // a null tag for getChildCount counts every child.
            Assert.Equal("a & b", root.getAttr("Kind", null));
            Assert.Equal(3, root.getChildCount(null));
            Assert.Equal("one <1>", root.getChildNode(0).getContent());
            // CDATA text keeps its raw '<' and '&', and getCDATAcontent reports that it came from
            // a CDATA section.
            Assert.Equal("<raw> & text", root.getChildNode(1).getContent());
            Assert.True(root.getChildNode(1).getCDATAcontent());

            string path = Path.GetTempFileName();
            File.WriteAllText(path, Sample);
            Assert.Equal(root.ToString(), AppletXmlNode.createNode(new java.io.File(path)).ToString());
            File.Delete(path);
            // Once the file is deleted, createNode on it is expected to return null rather than
            // throw.
            Assert.Null(AppletXmlNode.createNode(new java.io.File(path)));
            Assert.Equal(root.ToString(), AppletXmlNode.createNode(new java.io.StringReader(Sample)).ToString());
        }

        [Fact]
        public void keepsMixedContentAroundChildren()
        {
            AppletXmlNode node = AppletXmlNode.createNode("<p>before <b>bold</b> after</p>");
            Assert.Equal("before", node.getFirstContent());
            // Text on both sides of a child is kept but printed trimmed: "before " becomes
            // "before", and the words stay on either side of <b>.
            Assert.Equal("<p>before<b>bold</b>after</p>", node.ToString());
        }

        [Fact]
        public void queriesAndEditsTheTree()
        {
            AppletXmlNode root = AppletXmlNode.createNode(Sample);
            Assert.Equal("1", root.getChildNode("Item").getAttr("ID", null));
            Assert.Equal("3", root.getChildNode(2).getAttr("ID", null));
            Assert.Null(root.getChildNode(3));
            // Filtering on Type equal to "doc" matches items 1 and 3, giving 2.
            Assert.Equal(2, root.getChildren("Item", "Type", "doc").size());
            // A null value counts items that have a Type at all: items 1 and 3, but not item 2,
            // again giving 2.
            Assert.Equal(2, root.getChildCount("Item", "Type", null));
            Assert.Equal(0, root.getChildCount("Other"));
            Assert.True(root.getChildNode(0).attrIs("Type", "doc"));
            java.util.Enumeration ids = root.getAttrValues("Item", "ID");
            Assert.Equal("1", ids.nextElement());
            Assert.Equal("2", ids.nextElement());
            Assert.Equal("3", ids.nextElement());
            // getAttrFromAnother finds the Item whose ID is "3" and returns its Type. Where no
            // Type is found, as for item 2 or the unmatched "9", the lookup value itself is
            // expected back.
            Assert.Equal("doc", root.getAttrFromAnother("Item", "ID", "3", "Type"));
            Assert.Equal("2", root.getAttrFromAnother("Item", "ID", "2", "Type"));
            Assert.Equal("9", root.getAttrFromAnother(null, "ID", "9", "Type"));

            AppletXmlNode first = root.getFirstChild();
            Assert.Equal("1", first.getAttr("ID", null));
            Assert.Equal("3", root.getLastChild().getAttr("ID", null));
            Assert.Null(first.getFirstChild());
            root.removeNode(first);
            Assert.Equal("2", root.getFirstChild().getAttr("ID", null));
            root.addNodeAtBegin(first);
            // Assert.Same checks that the very node taken out is put back at the front, not a
            // copy.
            Assert.Same(first, root.getFirstChild());

            java.util.Vector copy = root.getChildren(null);
            copy.removeElement(first);
            // Removing from the vector that getChildren returns must leave the tree's own count at
            // 3.
            Assert.Equal(3, root.getChildCount(null));
        }

        [Fact]
        public void writesXmlThatParsesBack()
        {
            AppletXmlNode root = AppletXmlNode.createNode(Sample);
            // setAttr is expected to append after the existing attributes and escape '<';
            // setContent escapes quotes as &quot;.
            root.getChildNode(2).setAttr("Label", "x<y");
            root.getChildNode(2).setContent("\"quoted\"");
            string xml = root.ToString();
            Assert.Equal("<nav:List Kind=\"a &amp; b\"><Item ID=\"1\" Type=\"doc\">one &lt;1&gt;</Item>"
                + "<Item ID=\"2\"><![CDATA[<raw> & text]]></Item><Item ID=\"3\" Type=\"doc\" Label=\"x&lt;y\">&quot;quoted&quot;</Item></nav:List>", xml);
            // Parsing the written text and writing it again must give the same string.
            Assert.Equal(xml, AppletXmlNode.createNode(xml).ToString());
            Assert.Equal("<Item ID=\"1\" Type=\"doc\">one &lt;1&gt;</Item>", root.getChildNode(0).toString(false, false, ""));
            // With (true, true, "") each child is expected on its own line after "\n", indented by
            // two spaces.
            Assert.Equal("<a>\n  <b/>\n</a>", AppletXmlNode.createNode("<a><b/></a>").toString(true, true, ""));

            // The writer passes text straight to the captured console, so the output must equal
            // ToString exactly, with no trailing newline.
            string[] console = captureConsole(() => root.streamNode(new java.io.OutputStreamWriter(java.lang.System.@out)));
            Assert.Equal(xml, console[0]);
        }

        [Fact]
        public void clonesANode()
        {
            AppletXmlNode root = AppletXmlNode.createNode(Sample);
            AppletXmlNode copy = (AppletXmlNode)root.MemberwiseClone();
            Assert.NotSame(root, copy);
            Assert.Equal(root.ToString(), copy.ToString());
        }
    }
}
