/*
 * Builds ObjectList responses in one of two ways: complete for one object from a table of
 * attribute strings, or opened empty so callers can add InstanceData, Object and Attribute
 * elements through paired helpers. Each underscore-prefixed helper opens an element that its
 * suffixed partner closes, innermost first.
 */
using System;
namespace com.quavanex.lcajnavmessage.response
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.lang;
	using java.util;

	public class ObjectList_response : BaseXmlResponse
	{
		public ObjectList_response(string puid, Hashtable atts)
		{
			_elem("ObjectList");
			_inst();
			_object(puid);
			// Hashtable enumeration order is unspecified, so Attribute order need not match
			// insertion order, and keys and values must be strings or the casts throw.
			Enumeration keys = atts.keys();
			while (keys.hasMoreElements())
			{
				string id = (string)keys.nextElement();
				string data = (string)atts.get(id);
				_objatt(id, data);
				objatt_();
			}
			object_();
			inst_();
			elem_();
			root_();
		}

		/// <summary>
		/// Leaves ObjectList open, so the caller must add content and close it and the root, as the
		/// full constructor does with elem_ and root_.
		/// </summary>
		public ObjectList_response()
		{
			_elem("ObjectList");
		}

		public virtual void _inst()
		{
			_elem("InstanceData");
		}

		public virtual void inst_()
		{
			// Count is taken from elem_count() just before InstanceData is closed.
			_attr_("Count", new StringBuffer().append("").append(elem_count()).ToString());
			elem_();
		}

		public virtual void _object(string puid)
		{
			_elem("Object");
			_attr_("PortalUID", puid);
		}

		public virtual void object_()
		{
			elem_();
		}

		public virtual void _objatt(string id, string data)
		{
			_elem("Attribute");
			_attr_("ID", id);
			_text_(data);
		}

		public virtual void objatt_()
		{
			elem_();
		}
	}
}
