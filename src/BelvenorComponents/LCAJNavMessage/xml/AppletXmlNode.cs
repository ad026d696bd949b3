using System;
using System.Text;

namespace com.quavanex.lcajnavmessage.xml
{
    /**
     * A simple XML node object holding a tag, ordered attributes, child nodes and textual content,
     * together with a lightweight parser.
     * <p>
     * Attributes whose decoded value contains characters that need encoding are recorded as dirty
     * and are encoded again when the node is written out.
     */
    public partial class AppletXmlNode : java.lang.Cloneable
    {
        // internal Hashtable
        /** The attribute tag table, which always has a configuration of (attribute (String) to value (String)). */
        public java.util.Hashtable _attributes;

        // attribute order list
        public java.util.Vector _attrorder;

        // list of attributes that need encoding
        public java.util.Vector _attrdirty;

        /** The table of children nodes, which each point to a subtree. */
        public java.util.Vector _children;

        /** Content preceeding child nodes (needed to be able to write messages out exactly as examples). */
        public string _firstContent;

        /** True if and only if its textual content is a CDATA block. */
        public bool _CDATAcontent;

        /** True if and only if the content of the node contains no characters that require encoding */
        public bool _contentClean;

        /** Content following this node within its parent (needed to be able to write messages out exactly as examples). */
        public string _fatherXMLNodeContent;

        /** Text content of the node (ie. the body). */
        public string _content;

        /** The fully qualified tag of the XML element that the getNode represents */
        public string _tag;

        /** The tag of the XML element that the getNode represents without any namespace information */
        public string _localtag;

        /** Constant for a root node's node tag. */
        public const string rootNodeTag = "<ROOT>";

        /** Simple constructor: create a node with the given tag. */
        public AppletXmlNode(string iTag)
        {
            #region VJ++ Constructor field init.
            _CDATAcontent = false;
            _contentClean = false;
            #endregion

            _tag = String.Intern(iTag);
            _localtag = iTag;

            // Only the part up to the first colon is removed, so "a:b:c" gives the local tag
            // "b:c".
            int i = _localtag.IndexOf(':');
            if (i > -1)
                _localtag = _localtag.Substring(i + 1);

            // These stay null until the first child or attribute is added; the accessors treat
            // null as empty.
            _children = null;
            _attributes = null;
        }

        /** Construct a node with a tag and textual content, useful for constructing shorthand things. */
        public AppletXmlNode(string iTag, string iContent)
            : this(iTag)
        {
            _content = iContent;
        }

        /** Create a node from the xml contained within the file pointed to by the parameter. */
        public static AppletXmlNode createNode(java.io.File iFile)
        {
            AppletXmlNode node = null;
            try
            {
                java.io.FileReader reader = new java.io.FileReader(iFile);
                node = createNode(reader);
                reader.close();
            }
            catch (java.io.IOException) { }
            // Any IOException yields null.
            return node;
        }

        /** Create a node from the xml read from a reader, which is read to its end but not closed. */
        public static AppletXmlNode createNode(java.io.Reader iReader)
        {
            return createNode(readAll(iReader));
        }

        /** Reads a reader to its end, without closing it. */
        internal static string readAll(java.io.Reader iReader)
        {
            StringBuilder s = new StringBuilder();
            char[] buffer = new char[1024];
            int count;
            // Reading stops on the first call that returns zero or less, which at end of stream is
            // -1.
            while ((count = iReader.read(buffer)) > 0)
                s.Append(buffer, 0, count);
            return s.ToString();
        }

        /** Create a node from an input string of xml */
        public static AppletXmlNode createNode(string xmlInput)
        {
            // The pseudo-root's tag can never be matched by a closing tag, so it parses to the end
            // of input. Only its first top-level child is returned, and later top-level elements
            // are dropped.
            AppletXmlNode pseudoRoot = new AppletXmlNode(rootNodeTag);
            pseudoRoot.parse(xmlInput, 0);
            if (!pseudoRoot.hasChildren())
                return null;
            AppletXmlNode root;
            // Descends through any first children tagged "?xml". The result is null if that chain
            // ends without another node.
            for (root = (AppletXmlNode)(pseudoRoot._children.firstElement()); root != null && root.tagIs("?xml"); root = root.getFirstChild())
                ;

            return root;
        }

        /** Adds the given node to the list of children for this node, instantiating a Vector for it first if required. */
        public virtual AppletXmlNode addNode(AppletXmlNode iNode)
        {
            // A null node is ignored and returned unchanged, so the caller can still chain on the
            // result.
            if (iNode != null)
            {
                if (_children == null)
                    _children = new java.util.Vector();

                _children.addElement(iNode);
            }
            return iNode;
        }

        public virtual void addNodeAtBegin(AppletXmlNode iNode)
        {
            if (_children == null)
                _children = new java.util.Vector();

            // The node becomes the first child, which is what getFirstChild and createNode then
            // see.
            _children.insertElementAt(iNode, 0);
        }

        /** Determines whether a node's attribute is a certain value, useful for tagging nodes and making type comparisons. */
        public virtual bool attrIs(string iName, string iValue)
        {
            string s = getAttr(iName, null);
            // A missing attribute matches when iValue is null.
            return s == iValue || (s != null && iValue != null) && s.Equals(iValue);
        }

        /** Determines if a particular attribute has been marked as needing encoding. */
        public virtual bool attrIsDirty(string iName)
        {
            return _attrdirty != null && _attrdirty.contains(iName);
        }

        /** Fetches an attribute from this node, given a name, with a default. */
        public virtual string getAttr(string iName, string iDefault)
        {
            string s = _attributes != null ? fromXmlFormattedString((String)(_attributes.get(iName))) : null;
            return s != null ? s : iDefault;
        }

        /**
         * Looks among the direct children with the given tag (any tag if <code>null</code>) for the first one
         * whose attribute <code>attrName</code> equals <code>attrValue</code> (case-sensitive), and returns
         * that child's attribute <code>soughtAttrName</code>.
         *<p>
         * Returns <code>attrValue</code> if no child matches or the sought attribute is missing.
         */
        public virtual string getAttrFromAnother(string tagValue, string attrName, string attrValue, string soughtAttrName)
        {
            // attrValue is the fallback result. It is returned when no child matches and when the
            // matching child lacks the sought attribute.
            string returnString = attrValue;
            bool successfully = false;

            //only bother looping is there are children
            if (_children != null)
            {
                for (int i = 0; i < _children.size() && !successfully; i++)
                {
                    AppletXmlNode node = (AppletXmlNode)(_children.elementAt(i));

                    if (tagValue == null || node.tagIs(tagValue))
                    {
                        string s = node.getAttr(attrName, null);
                        if (s != null && s.Equals(attrValue))
                        {
                            //okay.. match!  fetch the attribute and return it rather than the passed one
                            returnString = node.getAttr(soughtAttrName, attrValue);
                            // The search stops at the first matching child even if that child
                            // lacks the sought attribute.
                            successfully = true;
                        }
                    }
                }
            }
            return returnString;
        }

        /** Enumerates the attribute names contained within this node. */
        public virtual java.util.Enumeration getAttributeNames()
        {
            // Names come in the order they were first set.
            return _attributes == null ? (new java.util.Vector()).elements() : _attrorder.elements();
        }

        /** Enumerates the values of an attribute on the children nodes with a certain tag. */
        public virtual java.util.Enumeration getAttrValues(string tagValue, string attrName)
        {
            java.util.Vector v = new java.util.Vector();

            //only bother looping is there are children
            if (_children != null)
            {
                for (int i = 0; i < _children.size(); i++)
                {
                    AppletXmlNode node = (AppletXmlNode)(_children.elementAt(i));

                    if (tagValue == null || node.tagIs(tagValue))
                    {
                        String s = node.getAttr(attrName, null);
                        if (s != null)
                            v.addElement(s);
                    }
                }
            }
            return v.elements();
        }

        /** Checks to see if the CDATA flag is set in this instance. */
        public virtual bool getCDATAcontent()
        {
            return _CDATAcontent;
        }

        /** Returns the first child node with a certain tag. */
        public virtual AppletXmlNode getChildNode(string tagValue)
        {
            if (_children != null)
            {
                for (int i = 0; i < _children.size(); i++)
                {
                    AppletXmlNode child = (AppletXmlNode)(_children.elementAt(i));
                    if (child.tagIs(tagValue))
                        return child;
                }
            }
            return null;
        }

        /** Accessor method that returns a given child of a given index. */
        public virtual AppletXmlNode getChildNode(int index)
        {
            if ((_children != null) && (index < _children.size()))
                return (AppletXmlNode)(_children.elementAt(index));
            else
                return null;
        }

        /** Returns the first child node, or null if there is none. */
        public virtual AppletXmlNode getFirstChild()
        {
            return hasChildren() ? (AppletXmlNode)_children.firstElement() : null;
        }

        /** Returns the last child node, or null if there is none. */
        public virtual AppletXmlNode getLastChild()
        {
            return hasChildren() ? (AppletXmlNode)_children.elementAt(_children.size() - 1) : null;
        }

        /** Enumerates all the children nodes. */
        public virtual java.util.Enumeration getChildren()
        {
            return _children == null ? ((new java.util.Vector()).elements()) : _children.elements();
        }

        /** Returns the number of child nodes that have a matching tag in at least their fully-qualified form. */
        public virtual int getChildCount(string tagValue)
        {
            int childCount = 0;

            if (_children != null)
            {
                if (tagValue == null)
                    childCount = _children.size();
                else
                    for (int i = 0; i < _children.size(); i++)
                    {
                        AppletXmlNode child = (AppletXmlNode)(_children.elementAt(i));
                        // Only the fully qualified tag is compared, so "b" does not match a child
                        // tagged "a:b".
                        childCount += (child.tagIs(tagValue)) ? 1 : 0;
                    }
            }
            return childCount;
        }

        /**
         * Returns the count of child nodes that have a matching tag and attribute name and attribute value pair given.
         *
         * @param tagValue   Matching tag for comparison against child node tags.  If <code>null</code>, the tag is ignored. 
         * @param attrName   Matching attribute {name, value} pair for comparison against
         * @param attrValue     child nodes.  If <code>attrName</code> is given but <code>attrValue</code> is null, the
         *                      child nodes are checked for existence of an attribute of the given name only.
         */
        public virtual int getChildCount(string tagValue, string attrName, string attrValue)
        {
            int childCount = 0;
            if (_children != null)
            {
                for (int i = 0; i < _children.size(); i++)
                {
                    AppletXmlNode child = (AppletXmlNode)(_children.elementAt(i));
                    if (tagValue == null || child.tagIs(tagValue))
                    {
                        string val = child.getAttr(attrName, null);
                        // A child without the attribute is never counted. A null attrValue only
                        // tests that the attribute exists.
                        if (val != null)
                            if (attrValue == null || val.Equals(attrValue))
                                childCount++;
                    }
                }
            }
            return childCount;
        }

        /** Fetches any of the children nodes that matches a certain tag. */
        public virtual java.util.Vector getChildren(string tagValue)
        {
            java.util.Vector v = new java.util.Vector();
            if (_children != null)
            {
                // A null tag returns a copy of the whole children list.
                if (tagValue == null && _children.size() > 0)
                    v = (java.util.Vector)_children.MemberwiseClone();
                else
                {
                    for (int i = 0; i < _children.size(); i++)
                    {
                        AppletXmlNode child = (AppletXmlNode)(_children.elementAt(i));
                        if (child.tagIs(tagValue))
                            v.addElement(child);
                    }
                }
            }
            return v;
        }

        /**
         * Exactly the same as getChildren(tagValue), but with the additional qualifier that the
         * child node must have an attribute with the name <code>attrName</code> and, if given, the value
         *<code>attrValue</code>
         */
        public virtual java.util.Vector getChildren(string tagValue, string attrName, string attrValue)
        {
            java.util.Vector v = new java.util.Vector();
            if (_children != null)
            {
                for (int i = 0; i < _children.size(); i++)
                {
                    AppletXmlNode child = (AppletXmlNode)(_children.elementAt(i));
                    if (tagValue == null || child.tagIs(tagValue))
                    {
                        string val = child.getAttr(attrName, null);
                        if (val != null)
                            if (attrValue == null || val.Equals(attrValue))
                                v.addElement(child);
                    }
                }
            }
            return v;
        }

        /** Accessor method that returns this node's text content */
        public virtual string getContent()
        {
            return _content;
        }

        /** Accessor method that returns the text that precedes this node's first child */
        public virtual string getFirstContent()
        {
            return _firstContent;
        }

        /** Accessor method that returns the local part of the node's fully qualified name */
        public virtual string getLocalTag()
        {
            return _localtag;
        }

        /** Accessor method that returns the fully qualified node tag */
        public virtual string getTag()
        {
            return _tag;
        }

        /** Returns true if this node has one or more attributes in the table. */
        public virtual bool hasAttributes()
        {
            return (_attributes != null) && (_attributes.size() > 0);
        }

        /** Returns true if this node has one or more children. */
        public virtual bool hasChildren()
        {
            return (_children != null) && (_children.size() > 0);
        }

        /** Parses the contents of a string that contains xml data */
        private int parse(String @string, int pos)
        {
            // The characters are copied so the recursive parser can work on one shared array
            // across all nodes.
            char[] chars = new char[@string.Length];
            @string.CopyTo(0, chars, 0, chars.Length);

            return parse(chars, pos);
        }

        /** Parses xml characters into this node, returning the position following this node's closing tag. */
        private int parse(char[] chars, int pos)
        {
            bool blank = true;
            int tagLength = _tag.Length;
            int length = chars.Length;
            StringBuilder text = new StringBuilder(256);

            while (pos < length)
            {
                char ch = chars[pos];
                if (ch != '<')
                {
                    blank = blank && java.lang.Character.isWhitespace(ch);
                    text.Append(ch);
                    pos++;
                }
                else
                {
                    int next = pos + 1;
                    int remaining = length - next;
                    if (next < length && chars[next] == '/')
                    {
                        // closing tag: only our own ends this node
                        int close = next + tagLength + 1;
                        if (close < length && chars[close] == '>' && _tag.Equals(new String(chars, pos + 2, tagLength)))
                        {
                            // Only this node's own closing tag ends it. close is the index of the
                            // '>' after "</" and the tag; for tag "a" at pos 0 in "</a>", next is
                            // 1 and close is 3. For any other closing tag only the '<' is skipped
                            // here.
                            if (!blank)
                            {
                                // Whitespace-only text is dropped. Text after the last child
                                // becomes that child's trailing content; with no children it
                                // becomes this node's decoded content.
                                string trimmed = text.ToString().Trim();
                                if (hasChildren())
                                    getLastChild().setFatherNodeContent(trimmed);
                                else
                                    setContent(fromXmlFormattedString(trimmed));
                            }
                            return close + 1;
                        }
                        pos++;
                    }
                    else if (remaining >= 11 && "!--".Equals(new String(chars, next, 3)))
                    {
                        // comment: skipped
                        int commentLimit = length - 3;
                        // Steps over "<!--". The limit keeps pos + 2 inside the array while
                        // looking for "-->". Comments and CDATA sections are recognised only when
                        // at least 11 characters follow the '<'.
                        pos += 4;
                        for (; pos < commentLimit; pos++)
                            if (chars[pos] == '-' && chars[pos + 1] == '-' && chars[pos + 2] == '>')
                            {
                                pos += 3;
                                break;
                            }
                    }
                    else if (next < length && chars[next] == '?')
                    {
                        // processing instruction: skipped
                        pos += 2;
                        // Processing instructions, including an XML declaration, are skipped up to
                        // "?>" and never become nodes. The bound keeps pos + 1 inside the array.
                        for (; pos < length - 1; pos++)
                            if (chars[pos] == '?' && chars[pos + 1] == '>')
                            {
                                pos += 2;
                                break;
                            }
                    }
                    else if (remaining >= 11 && chars[next] == '!' && "![CDATA[".Equals(new String(chars, next, 8)))
                    {
                        // The limit keeps pos + 2 inside the array while looking for "]]>". pos +=
                        // 9 steps over "<![CDATA[". Section characters are taken as they are, with
                        // no entity decoding.
                        int cdataLimit = length - 3;
                        pos += 9;
                        for (; pos < cdataLimit; pos++)
                        {
                            ch = chars[pos];
                            if (ch == ']' && chars[pos + 1] == ']' && chars[pos + 2] == '>')
                            {
                                pos += 3;
                                break;
                            }
                            text.Append(ch);
                        }
                        setContent(text.ToString());
                        setCDATAcontent(true);
                        // Clearing text and blank keeps the closing tag from overwriting the CDATA
                        // content, because blank text is never stored there.
                        text.Length = 0;
                        blank = true;
                    }
                    else
                    {
                        // opening tag of a child node
                        if (!blank)
                        {
                            // Pending text goes in front of the first child, or after the previous
                            // child, so mixed content can be written back where it was read.
                            string trimmed = text.ToString().Trim();
                            if (hasChildren())
                                getLastChild().setFatherNodeContent(trimmed);
                            else
                                setFirstContent(trimmed);
                        }
                        text.Length = 0;
                        blank = true;

                        int n = next;
                        // Every character at or below ' ' counts as whitespace here, control
                        // characters included.
                        while (n < length && chars[n] <= ' ')
                            n++;
                        int tagStart = n;
                        while (n < length && chars[n] != '/' && chars[n] != '>' && chars[n] > ' ')
                            n++;
                        AppletXmlNode child = new AppletXmlNode(new String(chars, tagStart, n - tagStart));

                        while (n < length && chars[n] != '>')
                        {
                            while (n < length && chars[n] <= ' ')
                                n++;
                            if (n >= length)
                                break;
                            // On "/>" n is left on the '>', so the check after the loop sees "/>"
                            // just before pos and treats the child as an empty element.
                            if (chars[n] == '/' && n + 1 < length && chars[n + 1] == '>')
                            {
                                n++;
                                break;
                            }
                            if (chars[n] != '>')
                            {
                                int nameStart = n;
                                while (n < length && chars[n] > ' ' && chars[n] != '=')
                                    n++;
                                string name = new String(chars, nameStart, n - nameStart);
                                // Anything between the attribute name and the opening quote, such
                                // as '=' or spaces, is skipped. A name with no quoted value after
                                // it ends the tag scan.
                                while (n < length && chars[n] != '"' && chars[n] != '\'')
                                    n++;
                                if (n >= length)
                                    break;
                                char quote = chars[n];
                                n++;
                                int valueStart = n;
                                // The value ends at the matching quote unless a backslash comes
                                // right before it. Any character below ' ', such as a newline,
                                // also ends it. The value is decoded from entities inside setAttr.
                                while (n < length && chars[n] >= ' ' && (chars[n] != quote || chars[n - 1] == '\\'))
                                    n++;
                                if (n >= length)
                                    break;
                                child.setAttr(name, new String(chars, valueStart, n - valueStart));
                                n++;
                            }
                        }
                        // When a tag runs to the end of input, the partly read child is never
                        // added and parsing stops.
                        if (n >= length)
                        {
                            // unterminated tag: nothing more can be parsed
                            pos = length;
                            break;
                        }
                        // pos now points just past the tag's '>'. The child is added before its
                        // body is parsed, so an empty element still appears among the children.
                        pos = n + 1;
                        addNode(child);

                        // empty element: nothing more to parse for it
                        if (chars[pos - 1] == '>' && chars[pos - 2] == '/')
                            continue;

                        // The child consumes its body and closing tag, and parsing resumes after
                        // them.
                        pos = child.parse(chars, pos);
                    }
                }
            }
            // Reached only when the input ends before this node's closing tag, which is the normal
            // path for the pseudo-root. The raw remaining text, neither trimmed nor decoded,
            // replaces any content set earlier.
            _content = text.ToString();
            return pos;
        }

        /** Removes the given node from the children of this node. */
        public virtual void removeNode(AppletXmlNode iNode)
        {
            if (_children != null)
                _children.removeElement(iNode);
        }

        /** Sets an integer attribute on this node. */
        public virtual AppletXmlNode setAttr(string iName, int iValue)
        {
            // The invariant culture keeps the text free of culture-specific formatting.
            setAttr(iName, iValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return this;
        }

        /** Sets an attribute on this node, keeping the order in which attributes were first set. */
        public virtual AppletXmlNode setAttr(string iName, string iValue)
        {
            // A null value leaves any existing attribute unchanged; attributes cannot be removed
            // through this method.
            if (iValue == null)
                return this;

            string name = String.Intern(iName);
            string value = fromXmlFormattedString(iValue);
            // The stored value is always decoded. A value holding any of & ' " < > is marked dirty
            // so toString re-encodes it; other values are written as stored.
            bool dirty = value.IndexOf('&') >= 0 || value.IndexOf('\'') >= 0 || value.IndexOf('\"') >= 0
                || value.IndexOf('<') >= 0 || value.IndexOf('>') >= 0;

            // The three collections are created together, so getAttributeNames can use _attrorder
            // whenever _attributes exists.
            if (_attributes == null)
                _attributes = new java.util.Hashtable();
            if (_attrorder == null)
                _attrorder = new java.util.Vector();
            if (_attrdirty == null)
                _attrdirty = new java.util.Vector();

            // A name joins the order list only on its first set, so setting it again keeps its
            // original position.
            if (!_attributes.containsKey(name))
                _attrorder.addElement(name);
            if (dirty)
                _attrdirty.addElement(name);
            _attributes.put(name, value);
            return this;
        }

        /** Sets the CDATA flag of this instance. */
        public virtual void setCDATAcontent(bool iCDATA)
        {
            _CDATAcontent = iCDATA;
        }

        /** Sets the text content and records whether it can be written out without encoding. */
        public virtual void setContent(string iContent)
        {
            // This counts as a raw ampersand only when no encoded entity appears anywhere in the
            // string. So "a &amp; b & c" is treated as having none.
            bool rawAmpersand = iContent.IndexOf('&') >= 0
                && iContent.IndexOf("&amp;", StringComparison.Ordinal) < 0
                && iContent.IndexOf("&apos;", StringComparison.Ordinal) < 0
                && iContent.IndexOf("&quot;", StringComparison.Ordinal) < 0
                && iContent.IndexOf("&lt;", StringComparison.Ordinal) < 0
                && iContent.IndexOf("&gt;", StringComparison.Ordinal) < 0;

            _content = iContent;
            // Clean content is written verbatim. Parsed content arrives decoded, so source
            // "&lt;b&gt;" is stored as "<b>", is not clean, and is re-encoded on output.
            _contentClean = !rawAmpersand && _content.IndexOf('\'') < 0 && _content.IndexOf('\"') < 0
                && _content.IndexOf('<') < 0 && _content.IndexOf('>') < 0;
        }

        /** Sets the text that follows this node within its parent. */
        public virtual void setFatherNodeContent(string iContent)
        {
            _fatherXMLNodeContent = iContent;
        }

        /** Sets the text that precedes this node's first child. */
        public virtual void setFirstContent(string iFirstContent)
        {
            _firstContent = iFirstContent;
        }

        /** Determines whether this node's fully qualified tag is the given value. */
        public virtual bool tagIs(string iValue)
        {
            return String.Equals(_tag, iValue);
        }

        /** Returns the textual state information that can be parsed back into an equivalent node. */
        public override string ToString()
        {
            return toString(true, false, "");
        }

        /** Dump a string of information, including all children (when requested) and attributes, relative to a particular node. */
        public virtual string toString(bool recursive, bool lineBreaks, string margin)
        {
            StringBuilder s = new StringBuilder();

            //Dump the node tag;
            s.Append(margin + "<" + getTag());

            //dump all the attributes, properly quoted
            java.util.Enumeration attrNames = getAttributeNames();
            while (attrNames.hasMoreElements())
            {
                String key = (string)attrNames.nextElement();
                string val = getAttr(key, null);
                if (attrIsDirty(key))
                    val = toXmlFormattedString(val);
                s.Append(" " + key + "=\"" + val + "\"");
            }

            //and continue by checking if this node has children or if it just has content, then close
            if (recursive && hasChildren())
            {
                s.Append(">");
                if (_firstContent != null)
                {
                    s.Append(_firstContent);
                    // Once leading text is present, line breaks and margins are turned off for
                    // this node and all its descendants, so the mixed content is reproduced
                    // exactly.
                    lineBreaks = false;
                }

                string snl = (lineBreaks == true) ? "\n" : "";
                string newMarg = (lineBreaks == true) ? margin + "  " : "";

                java.util.Enumeration children = getChildren();
                while (children.hasMoreElements())
                {
                    //And lastly, there's ugly recursion to worry about!
                    AppletXmlNode child = (AppletXmlNode)children.nextElement();
                    s.Append(snl + child.toString(recursive, lineBreaks, newMarg));

                    //the next line allows for mixed content after nodes
                    if (child._fatherXMLNodeContent != null)
                        s.Append(child._fatherXMLNodeContent);
                }

                String mg = (lineBreaks == true) ? margin : "";
                s.Append(snl + mg + "</" + getTag() + ">");
            }
            else if (_content != null)
            {
                // we have content instead of children...
                s.Append(">");
                // CDATA content is written inside the section without encoding.
                if (_CDATAcontent)
                    s.Append("<![CDATA[" + _content + "]]>");
                else if (_contentClean)
                    s.Append(_content);
                else
                    s.Append(toXmlFormattedString(_content));
                // Content that is empty but not null still gets a separate closing tag. Only null
                // content, or children left out by a non-recursive call, produces "/>".
                s.Append("</" + getTag() + ">");
            }
            else
                s.Append("/>");
            return s.ToString();
        }

        /** A convenience method: streams the node's xml to a text stream, including children. */
        public virtual void streamNode(java.io.Writer iWriter)
        {
            streamNode(iWriter, true, false, "");
        }

        /** Streams the node's xml, as toString(recursive, lineBreaks, margin) gives it, to a text stream and flushes it. */
        public virtual void streamNode(java.io.Writer iWriter, bool recursive, bool lineBreaks, string margin)
        {
            iWriter.write(toString(recursive, lineBreaks, margin));
            // The writer is flushed but not closed.
            iWriter.flush();
        }

        /** Convert a string that has standard XML-encodable characters to an encoded string. */
        public virtual string toXmlFormattedString(string iString)
        {
            StringBuilder s = new StringBuilder(iString.Length);
            char[] chars = iString.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '&')
                {
                    int left = (chars.Length - i);
                    // Each left > n check keeps i + n inside the array. The five known entities
                    // pass through unchanged, so already encoded text is not encoded twice:
                    // "a&amp;b<c" becomes "a&amp;b&lt;c".
                    if ((left > 4) && (chars[i + 1] == 'a') && (chars[i + 2] == 'm') && (chars[i + 3] == 'p') && (chars[i + 4] == ';'))
                    {
                        s.Append(chars, i, 5);
                        i += 4;
                    }
                    else if ((left > 5) && (chars[i + 1] == 'a') && (chars[i + 2] == 'p') && (chars[i + 3] == 'o') && (chars[i + 4] == 's') && (chars[i + 5] == ';'))
                    {
                        s.Append(chars, i, 6);
                        i += 5;
                    }
                    else if ((left > 5) && (chars[i + 1] == 'q') && (chars[i + 2] == 'u') && (chars[i + 3] == 'o') && (chars[i + 4] == 't') && (chars[i + 5] == ';'))
                    {
                        s.Append(chars, i, 6);
                        i += 5;
                    }
                    else if ((left > 3) && (chars[i + 1] == 'g') && (chars[i + 2] == 't') && (chars[i + 3] == ';'))
                    {
                        s.Append(chars, i, 4);
                        i += 3;
                    }
                    else if ((left > 3) && (chars[i + 1] == 'l') && (chars[i + 2] == 't') && (chars[i + 3] == ';'))
                    {
                        s.Append(chars, i, 4);
                        i += 3;
                    }
                    else
                        s.Append("&amp;");
                }
                else if (chars[i] == '\'')
                    s.Append("&apos;");
                else if (chars[i] == '\"')
                    s.Append("&quot;");
                else if (chars[i] == '<')
                    s.Append("&lt;");
                else if (chars[i] == '>')
                    s.Append("&gt;");
                else
                    s.Append(chars[i]);
            }
            return s.ToString();
        }

        /** Convert a string that may contain standard encoded XML characters to a decoded string. */
        public virtual string fromXmlFormattedString(string iString)
        {
            if (iString == null)
                return null;

            // Strings without '&' are returned as the same instance.
            if (iString.IndexOf('&') < 0)
                return iString;

            StringBuilder s = new StringBuilder(iString.Length);
            char[] chars = iString.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '&')
                {
                    int left = (chars.Length - i);
                    // Only the five named entities are decoded, in a single pass. "&lt;b&gt;"
                    // gives "<b>", "&amp;lt;" gives "&lt;", and numeric references and unknown '&'
                    // sequences are left as they are.
                    if ((left > 4) && (chars[i + 1] == 'a') && (chars[i + 2] == 'm') && (chars[i + 3] == 'p') && (chars[i + 4] == ';'))
                    {
                        i += 4;
                        s.Append('&');
                    }
                    else if ((left > 5) && (chars[i + 1] == 'a') && (chars[i + 2] == 'p') && (chars[i + 3] == 'o') && (chars[i + 4] == 's') && (chars[i + 5] == ';'))
                    {
                        i += 5;
                        s.Append('\'');
                    }
                    else if ((left > 5) && (chars[i + 1] == 'q') && (chars[i + 2] == 'u') && (chars[i + 3] == 'o') && (chars[i + 4] == 't') && (chars[i + 5] == ';'))
                    {
                        i += 5;
                        s.Append('\"');
                    }
                    else if ((left > 3) && (chars[i + 1] == 'l') && (chars[i + 2] == 't') && (chars[i + 3] == ';'))
                    {
                        i += 3;
                        s.Append('<');
                    }
                    else if ((left > 3) && (chars[i + 1] == 'g') && (chars[i + 2] == 't') && (chars[i + 3] == ';'))
                    {
                        i += 3;
                        s.Append('>');
                    }
                    else
                        s.Append(chars[i]);
                }
                else
                    s.Append(chars[i]);
            }
            return s.ToString();
        }

        /**
         * Clones the node; attribute elements are not recursively cloned.
         * @exception java.lang.CloneNotSupportedException
         */
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // This is a shallow copy, so the clone shares the children, attribute, order and dirty
            // collections with the original.
            return base.MemberwiseClone();
        }
    }
}
