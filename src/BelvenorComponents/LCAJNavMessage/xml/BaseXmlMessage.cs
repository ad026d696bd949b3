using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace com.quavanex.lcajnavmessage.xml
{
    /**
     * General root for all XML message objects.
     */
    public abstract partial class BaseXmlMessage : java.lang.Cloneable
    {
        #region Constant declarations.
        /**
         * An attribute to mark the name of a child node within some parent node.
         */
        public const string NAME_ATT = "Name";
        #endregion

        #region Property declarations.
        /* Data fields */
        public AppletXmlNode root;
        public AppletXmlNode elem;
        public AppletXmlNode attr;
        public java.lang.StringBuffer text;

        /* Data stacks */
        public java.util.Stack elems;
        public java.util.Stack attrs;
        public java.util.Stack texts;
        #endregion

        #region Constructors.
        /** Create an XML message object. */
        public BaseXmlMessage()
        {
            root = null;
            elem = null;
            attr = null;
            text = null;

            elems = new java.util.Stack();
            attrs = new java.util.Stack();
            texts = new java.util.Stack();
        }

        /** Create an xml request or response object for the given tag. */
        public BaseXmlMessage(string tag)
        {
            root = null;
            elem = null;
            attr = null;
            text = null;
            elems = new java.util.Stack();
            attrs = new java.util.Stack();
            texts = new java.util.Stack();

            _root(tag);
            _body_();
            root_();
        }
        # endregion

        #region Method declarations.
        /** Builds the body of the message. */
        public abstract void _body_();

        /** Sets the root element and tag. */
        public virtual void _root(string tag)
        {
            root = new AppletXmlNode(tag);
            elems.removeAllElements();
            elem = null;
        }

        /** Adds an element to the stack and sets the elem pointer. */
        public virtual void _elem(string tag)
        {
            elem = new AppletXmlNode(tag);
            elems.push(elem);
        }

        /** Sets an attribute on the current object. */
        public virtual void _attr_(string key, string[] vals)
        {
            if (vals != null)
                ((elem != null) ? elem : root).setAttr(key, fromArray(vals));
        }

        /** Sets an attribute on the current object. */
        public virtual void _attr_(string key, string val)
        {
            ((elem != null) ? elem : root).setAttr(key, val);
        }

        /** Sets an attribute on the current element as a boolean. */
        public virtual void _attr_(string key, bool flag)
        {
            ((elem != null) ? elem : root).setAttr(key, flag ? "true" : "false");
        }

        /** Sets the text on the current object */
        public virtual void _text_(string val)
        {
            ((elem != null) ? elem : root).setContent(val);
        }

        /** Sets the comma delimited list as an attribute on the current object */
        public virtual void _list_(string key, string[] vals)
        {
            if (vals == null) return;
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < vals.Length; i++)
            {
                if (s.Length > 0)
                    s.Append(',');
                s.Append(vals[i]);
            }
            ((elem != null) ? elem : root).setAttr(key, s.ToString());
        }

        /**
         * Adds a literal node of some form (most likely this will only be used for returning
         * pre-built nodes from message objects)
         */
        public virtual void _node_(string xml)
        {
            AppletXmlNode n = AppletXmlNode.createNode(xml);
            ((elem != null) ? elem : root).addNode(n);
        }

        /** Adds a node built by an application to a node in an xml request. */
        public virtual void _node_(AppletXmlNode xml)
        {
            ((elem != null) ? elem : root).addNode(xml);
        }

        /** Closes off an element by popping the Stack and closing off the parent node if any. */
        public virtual void elem_()
        {
            AppletXmlNode n = (AppletXmlNode)elems.pop();
            elem = (!elems.isEmpty()) ? (AppletXmlNode)elems.peek() : null;
            ((elem != null) ? elem : root).addNode(n);
        }

        /**
         * Returns the number of children nodes of the current element (-1 if there is no current element)
         */
        public virtual int elem_count()
        {
            return (elem != null) ? elem.getChildCount(null) : -1;
        }

        /** Closes off and entire stack pseudo-recursively */
        public virtual void root_()
        {
            while (!elems.isEmpty())
                root.addNode((AppletXmlNode)elems.pop());
            elem = null;
        }

        /** Returns the xml root node for this message. */
        public virtual AppletXmlNode getXmlRoot()
        {
            return root;
        }

        /**
         * Returns the child node at the given position of the Request or Response container.
         * If index > number of child nodes, it returns null.
         */
        public virtual AppletXmlNode getXmlNode(int index)
        {
            AppletXmlNode ret_val = null;
            if ((root != null) && (0 <= index) && (index < root.getChildCount(null)))
                ret_val = root.getChildNode(index);
            return ret_val;
        }

        /**
         * Returns the number of logical messages that the child request contains,
         * providing an interface for iterating over the number of embedded requests
         * within a larger handshake.
         */
        public virtual int messageCount()
        {
            int m = -1;
            if (root != null)
                if (root.getTag().Equals("Request") || root.getTag().Equals("Response"))
                    m = root.getChildCount(null);
                else
                    m = 1;
            return m;
        }

        /**
         * Hands a message node to the handler's public method named after the node's local tag that takes
         * one AppletXmlNode, and returns its answer (a bool as a java.lang.Boolean), or null if there is no such method.
         */
        private static object processCallback(AppletXmlNode iNode, object iObject)
        {
            MethodInfo method = iObject.GetType().GetMethod(iNode.getLocalTag(), new Type[] { typeof(AppletXmlNode) });
            if (method == null)
                return null;
            object r = method.Invoke(iObject, new object[] { iNode });
            return (r is bool) ? new java.lang.Boolean((bool)r) : r;
        }

        /** Processes these requests as requests. */
        public static BaseXmlResponse processRequest(BaseXmlRequest iRequest, object iObject)
        {
            BaseXmlResponse response = new BaseXmlResponse();
            int nb = iRequest.messageCount();
            for (int i = 0; i < nb; i++)
            {
                Object r = processCallback(iRequest.getXmlNode(i), iObject);
                if (r != null && r is BaseXmlResponse)
                    response._node_(((BaseXmlResponse)r).getXmlNode(0));
            }
            return response;
        }

        /** Processes these requests as responses */
        public static bool processResponse(BaseXmlResponse iResponse, object iObject)
        {
            int nb = iResponse.messageCount();
            bool b = nb > 0;
            for (int i = 0; b && i < nb; i++)
            {
                Object r = processCallback(iResponse.getXmlNode(i), iObject);
                if (r is java.lang.Boolean)
                    b &= ((java.lang.Boolean)r).booleanValue();
                else
                    b = false;
            }
            return b;
        }
        #endregion

        #region Class methods and manipulators
        /** Dump a string representation of the xml in this message object. */
        public override string ToString()
        {
            String s = "";
            if (root != null)
                s = root.toString(true, true, "");
            return s;
        }

        /** Make an array of Strings out of a string */
        private string[] toArray(string val)
        {
            if (val == null)
                return null;

            string t = (val.Length > 1 && val.StartsWith("[", StringComparison.Ordinal) && val.EndsWith("]", StringComparison.Ordinal)) ? val.Substring(1, (val.Length - 2)) : val;

            string[] delimiters = new string[1];
            delimiters[0] = ",";
            string[] tokens = t.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            List<string> l = new List<string>(tokens);

            string[] a = new string[l.Count];
            for (int i = 0; i < a.Length; i++)
                a[i] = l[i].Trim();
            return a;
        }

        /** Make a string of comma seperated values surrounded by '[' and ']' out of the string array */
        private string fromArray(string[] vals)
        {
            if (vals == null)
                return null;
            StringBuilder s = new StringBuilder();
            s.Append('[');
            for (int i = 0; i < vals.Length; i++)
            {
                if (i > 0)
                    s.Append(',');
                s.Append(vals[i]);
            }
            s.Append(']');
            return s.ToString();
        }

        /**
         * @exception java.lang.CloneNotSupportedException    property hashes are not recursively cloned.
         */
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion
    }
}
