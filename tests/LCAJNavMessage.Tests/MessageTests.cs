/*
 * Checks the XML that each request and response class builds, the reading of a received Response,
 * and the dispatch of a message's children to handler methods by processRequest and
 * processResponse. Expected strings come from getXmlRoot().ToString(), which prints on one line.
 * BaseXmlMessage.ToString is expected to indent instead. The table helper fills a
 * java.util.Hashtable, whose keys enumerate in the order they were first put. That order fixes the
 * order of the Parameter, Command and Attribute elements in the expected text.
 */
using com.quavanex.lcajnavmessage.request;
using com.quavanex.lcajnavmessage.response;
using com.quavanex.lcajnavmessage.xml;
using Xunit;

namespace com.quavanex.lcajnavmessage.tests
{
    public class MessageTests
    {
        /// <summary>
        /// Takes an even count of alternating keys and values; ("b","2","a","1") puts b first, then
        /// a.
        /// </summary>
        private static java.util.Hashtable table(params string[] keysAndValues)
        {
            java.util.Hashtable hash = new java.util.Hashtable();
            for (int i = 0; i < keysAndValues.Length; i += 2)
                hash.put(keysAndValues[i], keysAndValues[i + 1]);
            return hash;
        }

        private static string xml(BaseXmlMessage message)
        {
            return message.getXmlRoot().ToString();
        }

        [Fact]
        public void buildsTheRequests()
        {
            // Node IDs pair with PortalUIDs by position: "p2" has no node ID, so its Object has no
            // NodeID attribute. Parameters come before the Objects.
            Assert.Equal("<Request><ExecuteCommand Command=\"Open\"><Parameter Name=\"mode\">read</Parameter>"
                + "<Object PortalUID=\"p1\" NodeID=\"n1\"/><Object PortalUID=\"p2\"/></ExecuteCommand></Request>",
                xml(new ExecuteCommand_request(new string[] { "p1", "p2" }, new string[] { "n1" }, "Open", table("mode", "read"))));
            // A single link type is written as is, and an array is written joined as
            // "[child,parent]".
            Assert.Equal("<Request><ExpandObject LinkType=\"child\"><Object PortalUID=\"p\"/></ExpandObject></Request>",
                xml(new ExpandObject_request("p", "child", null)));
            Assert.Equal("<Request><ExpandObject LinkType=\"[child,parent]\"><Object PortalUID=\"p\"/></ExpandObject></Request>",
                xml(new ExpandObject_request("p", new string[] { "child", "parent" }, null)));
            Assert.Equal("<Request><GetObjectCommands><Object PortalUID=\"a\"/><Object PortalUID=\"b\"/></GetObjectCommands></Request>",
                xml(new GetObjectCommands_request(new string[] { "a", "b" })));
            // The single-string constructor gives the same XML as a one-element array.
            Assert.Equal("<Request><GetObjectCommands><Object PortalUID=\"a\"/></GetObjectCommands></Request>",
                xml(new GetObjectCommands_request("a")));
            Assert.Equal("<Request><GetObjectLinks><Object PortalUID=\"a\"/></GetObjectLinks></Request>",
                xml(new GetObjectLinks_request("a")));
            Assert.Equal("<Request><GetObjectList><Object PortalUID=\"a\" NodeID=\"n\"/></GetObjectList></Request>",
                xml(new GetObjectList_request("a", "n")));
            Assert.Equal("<Request><GetObjectList><Object PortalUID=\"a\"/></GetObjectList></Request>",
                xml(new GetObjectList_request("a")));
            Assert.Equal("<Request><GetObjectList><Object PortalUID=\"a\"/><Object PortalUID=\"b\"/></GetObjectList></Request>",
                xml(new GetObjectList_request(new string[] { "a", "b" })));
            // The session text is parsed and added as a child element, not escaped as text.
            Assert.Equal("<Request><LoadSession><Session id=\"1\"/></LoadSession></Request>",
                xml(new LoadSession_request("<Session id=\"1\"/>")));
            // The Parameters follow the table's insertion order, b before a, and the parsed graph
            // comes after them.
            Assert.Equal("<Request><SendGraph><Parameter Name=\"b\">2</Parameter><Parameter Name=\"a\">1</Parameter><Graph/></SendGraph></Request>",
                xml(new SendGraph_request(table("b", "2", "a", "1"), "<Graph/>")));
            // With a command name and a PortalUID, the PortalUID goes straight onto the command
            // element.
            Assert.Equal("<Request><Ping PortalUID=\"p\"/></Request>", xml(new BaseXmlRequest("Ping", "p")));
        }

        [Fact]
        public void buildsTheResponses()
        {
            Assert.Equal("<Response><ObjectCommands><Command ID=\"c1\" Label=\"Open\"/><Command ID=\"c2\" Label=\"Close\"/></ObjectCommands></Response>",
                xml(new ObjectCommands_response(table("c1", "Open", "c2", "Close"))));
            Assert.Equal("<Response><ObjectLinks><LinkType ID=\"l1\" Label=\"Child\"/><LinkType ID=\"l2\" Label=\"Parent\"/></ObjectLinks></Response>",
                xml(new ObjectLinks_response(table("l1", "Child", "l2", "Parent"))));
            Assert.Equal("<Response><ObjectList><InstanceData Count=\"1\"><Object PortalUID=\"p\"><Attribute ID=\"Name\">Doc</Attribute>"
                + "</Object></InstanceData></ObjectList></Response>", xml(new ObjectList_response("p", table("Name", "Doc"))));
            Assert.Equal("<Response><ReloadNodes><Object PortalUID=\"a\"/><Object PortalUID=\"b\"/></ReloadNodes></Response>",
                xml(new ReloadNodes_response(new string[] { "a", "b" })));

            // The tree is built by paired calls: a name with a leading underscore opens an element
            // and one with a trailing underscore closes it. Closes must come in reverse order of
            // opens, and root_ ends the message.
            ObjectTree_response tree = new ObjectTree_response();
            tree._inst();
            tree._object("p");
            tree._objatt("Name", "Top");
            tree.objatt_();
            tree.object_();
            tree.inst_();
            tree._struct();
            tree._objref("p");
            tree._relate("child");
            foreach (string child in new string[] { "c1", "c2" })
            {
                tree._objref(child);
                tree.objref_();
            }
            tree.relate_();
            tree.objref_();
            tree.struct_();
            tree.root_();
            // Count attributes are expected to be worked out from the children: one Object gives
            // InstanceData Count="1", and the two ObjectReferences give Relationship Count="2".
            Assert.Equal("<Response><ObjectTree><InstanceData Count=\"1\"><Object PortalUID=\"p\"><Attribute ID=\"Name\">Top</Attribute></Object></InstanceData>"
                + "<StructureData><ObjectReference PortalUID=\"p\"><Relationship Name=\"child\" Count=\"2\"><ObjectReference PortalUID=\"c1\"/>"
                + "<ObjectReference PortalUID=\"c2\"/></Relationship></ObjectReference></StructureData></ObjectTree></Response>", xml(tree));

            BaseXmlResponse status = new BaseXmlResponse();
            status._elem("Status");
            // _props_ opens and closes in one call, adding one Property per table entry inside the
            // Status element that _elem opened.
            status._props_(table("state", "ok"));
            status.elem_();
            Assert.Equal("<Response><Status><Property Name=\"state\">ok</Property></Status></Response>", xml(status));
        }

        [Fact]
        public void readsAReceivedMessage()
        {
            BaseXmlResponse response = new BaseXmlResponse(AppletXmlNode.createNode("<Response><ObjectList/><ObjectTree/></Response>"));
            Assert.Equal(2, response.messageCount());
            Assert.Equal("ObjectTree", response.getXmlNode(1).getTag());
            // getXmlNode indexes the Response's children from 0, so index 2 of two children gives
            // null.
            Assert.Null(response.getXmlNode(2));

            // A root that isn't a Response is expected to be wrapped in one, which then counts one
            // message.
            BaseXmlResponse wrapped = new BaseXmlResponse(AppletXmlNode.createNode("<ObjectList/>"));
            Assert.Equal("Response", wrapped.getXmlRoot().getTag());
            Assert.Equal(1, wrapped.messageCount());
            // ToString indents with "\n" and two spaces, unlike getXmlRoot().ToString().
            Assert.Equal("<Response>\n  <ObjectList/>\n</Response>", wrapped.ToString());
        }

        /** A server-side handler: answers GetObjectList with one ObjectList for all its objects. */
        public class ServerHandler
        {
            /// <summary>
            /// The method's name matches the child tag GetObjectList; it gets that child node and
            /// returns a response.
            /// </summary>
            public BaseXmlResponse GetObjectList(AppletXmlNode message)
            {
                ObjectList_response list = new ObjectList_response();
                list._inst();
                // An Object is added only for a PortalUID that the request names exactly once;
                // both "a" and "b" are named, so the count is 2.
                foreach (string puid in new string[] { "a", "b" })
                    if (message.getChildCount("Object", "PortalUID", puid) == 1)
                    {
                        list._object(puid);
                        list.object_();
                    }
                list.inst_();
                list.root_();
                return list;
            }
        }

        /** An applet-side handler: accepts a ReloadNodes and an ObjectList that has instance data. */
        public class AppletHandler
        {
            public bool ReloadNodes(AppletXmlNode message) { return true; }
            /// <summary>
            /// Returns true only when ObjectList has children, so an empty &lt;ObjectList/&gt;
            /// counts as not handled.
            /// </summary>
            public bool ObjectList(AppletXmlNode message) { return message.hasChildren(); }
        }

        [Fact]
        public void answersARequestThroughAHandler()
        {
            BaseXmlRequest request = new GetObjectList_request(new string[] { "a", "b" });
            // This extra child has no matching handler method, and the expected response shows it
            // adds nothing.
            request._node_(new AppletXmlNode("Unhandled"));
            BaseXmlResponse response = BaseXmlMessage.processRequest(request, new ServerHandler());
            Assert.Equal("<Response><ObjectList><InstanceData Count=\"2\"><Object PortalUID=\"a\"/><Object PortalUID=\"b\"/></InstanceData></ObjectList></Response>",
                xml(response));
        }

        [Fact]
        public void handlesAResponseThroughAHandler()
        {
            AppletHandler handler = new AppletHandler();
            bool handled(string text) => BaseXmlMessage.processResponse(new BaseXmlResponse(AppletXmlNode.createNode(text)), handler);
            // The nav: prefix must not stop ReloadNodes from matching its handler, and the
            // ObjectList has InstanceData, so both children succeed.
            Assert.True(handled("<Response><nav:ReloadNodes/><ObjectList><InstanceData/></ObjectList></Response>"));
            // The result is false once any child's handler returns false, here for the empty
            // ObjectList.
            Assert.False(handled("<Response><ReloadNodes/><ObjectList/></Response>"));
            // A child with no handler method, such as Unknown, makes the result false.
            Assert.False(handled("<Response><ReloadNodes/><Unknown/></Response>"));
            // A Response with no children is expected to count as not handled.
            Assert.False(handled("<Response/>"));
        }

        [Fact]
        public void clonesAMessage()
        {
            BaseXmlRequest request = new GetObjectList_request("a");
            // The clone must be a separate object that prints the same text.
            BaseXmlRequest copy = (BaseXmlRequest)request.MemberwiseClone();
            Assert.NotSame(request, copy);
            Assert.Equal(request.ToString(), copy.ToString());
        }
    }
}
