using System;

namespace com.quavanex.lcajnavmessage.xml
{
    /**
     * This class provides the basic abstractions for request handlers.
     */
    public class BaseXmlRequest : BaseXmlMessage
    {
        #region Constant Declarations
        /** A tag constant */
        public const string REQUEST_TAG = "Request";
        /** A tag constant */
        public const string PORTALUID_TAG = "PortalUID";
        /** A tag constant */
        public const string PARAMETER_TAG = "Parameter";
        #endregion

        #region Constructors
        /** Constructor for a new XML request. */
        public BaseXmlRequest()
        {
            _root(REQUEST_TAG);
        }

        /** Constructor for a new XML request, a node, its body, and a release. */
        public BaseXmlRequest(string name)
            : this()
        {
            _elem(name);
            _body_();
            elem_();
            root_();
        }

        /** Constructor for a new XML request, a node, a portal id attribute, and a release. */
        public BaseXmlRequest(string name, string puid)
            : this()
        {
            _elem(name);
            _attr_(PORTALUID_TAG, puid);
            _body_();
            elem_();
            root_();
        }

        /** Constructor for a new XML request, a node, some parameters in a hash, and a release. */
        public BaseXmlRequest(string name, java.util.Hashtable hash)
            : this()
        {
            _elem(name);
            _params_(hash);
            elem_();
            root_();
        }

        /** Constructor for a new XML request made from an XMLNode. */
        public BaseXmlRequest(AppletXmlNode node)
            : this()
        {
            _node_(node);
            root_();
        }
        #endregion

        #region Methods/Manipulators
        /** Parses the xml body field of the message. */
        public override void _body_()
        {
        }
        #endregion

        #region Message builders
        /* Generic request body generator for debugging. */
        public virtual void _test_()
        {
            _elem("LogMessage");
            _attr_("mode", "async");
            _attr_("type", "error");
            _elem(PARAMETER_TAG);
            _attr_(NAME_ATT, "Client");
            _attr_("required", false);
            _text_("CommonApplet-0.1");
            elem_();
            _elem("Description");
            _text_("... event information goes here ...");
            elem_();
            elem_();
        }

        /** Iterates over the contents of a Hashtable, wrapping the {kep,value} pair in the <Parameter> node  */
        public virtual void _params_(java.util.Hashtable hash)
        {
            if (hash == null)
                return;
            java.util.Enumeration enumerator = hash.keys();
            while (enumerator.hasMoreElements())
            {
                String key = (string)enumerator.nextElement();
                String val = (string)hash.get(key);
                _elem(PARAMETER_TAG);
                _attr_(NAME_ATT, key);
                _text_(val);
                elem_();
            }
        }
        #endregion

        #region Main method for debugging.
        /** Debugger entry point */
        public static void main(String[] args)
        {
            Console.WriteLine("" + new BaseXmlRequest("Initialize"));
            Console.WriteLine("");
            Console.WriteLine("" + new BaseXmlRequest());
            Console.WriteLine("");
            java.util.Hashtable hash = new java.util.Hashtable();
            hash.put("arg1", "some data");
            hash.put("arg2", "more information");
            hash.put("arg3", "a flag");
            Console.WriteLine("" + new BaseXmlRequest("Testing", hash));
        }
        #endregion
    }
}
