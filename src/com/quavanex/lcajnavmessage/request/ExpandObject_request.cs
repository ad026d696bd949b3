/*
 * Builds an ExpandObject request for one object, holding the link type, the parameters and a
 * nested Object with its portal UID. The two constructors differ only in taking one link type or
 * an array.
 */
using System;
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.util;

	public class ExpandObject_request : BaseXmlRequest
	{
		public ExpandObject_request(string puid, string linktype, Hashtable @params)
		{
			_elem("ExpandObject");
			_attr_("LinkType", linktype);
			_params_(@params);
			_elem("Object");
			_attr_(PORTALUID_TAG, puid);
			elem_();
			elem_();
			root_();
		}

		public ExpandObject_request(string puid, string[] linktypes, Hashtable @params)
		{
			_elem("ExpandObject");
			// The array goes to the string[] overload of _attr_, which decides how several link
			// types are written.
			_attr_("LinkType", linktypes);
			_params_(@params);
			_elem("Object");
			_attr_(PORTALUID_TAG, puid);
			elem_();
			elem_();
			root_();
		}
	}
}
