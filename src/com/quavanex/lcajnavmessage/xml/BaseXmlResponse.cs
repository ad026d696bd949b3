/*
 * Builds response messages rooted at a "Response" element. The default constructor opens that root
 * and leaves it open, so subclasses add content and then call root_. The named constructor emits
 * one element, calls the virtual _body_ hook inside it and closes everything. The node constructor
 * adopts an existing Response node or wraps any other node in a new Response root. _props_ emits
 * Property elements, and LoadXmlData is a sample subclass that main prints.
 */
using System;
namespace com.quavanex.lcajnavmessage.xml
{
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using java.lang;
	using java.util;

	public class BaseXmlResponse : BaseXmlMessage
	{
		public const string RESPONSE_TAG = "Response";

		public const string PROPERTY_TAG = "Property";

		/// <summary>
		/// The root stays open here, and subclass constructors must close it with root_.
		/// </summary>
		public BaseXmlResponse()
		{
			_root(RESPONSE_TAG);
		}

		public BaseXmlResponse(string name) : this()
		{
			_elem(name);
			// This runs before the subclass constructor body, so overrides see only state set by
			// field initializers.
			_body_();
			elem_();
			root_();
		}

		/// <summary>
		/// This constructor does not chain to this(), so a null node or tag opens no root.
		/// </summary>
		public BaseXmlResponse(AppletXmlNode node)
		{
			if (node != null && node.getTag() != null)
			{
				if (StringImpl.equals(node.getTag(), RESPONSE_TAG))
				{
					// The node is used directly as the root.
					root = node;
				}
				else
				{
					_root(RESPONSE_TAG);
					_node_(node);
					root_();
				}
			}
		}

		/// <summary>
		/// Empty by default, so the named constructor yields an empty element.
		/// </summary>
		public override void _body_()
		{
		}

		public virtual void _test_()
		{
			_root("RootElement");
			_attr_("attribute1", "one");
			_attr_("attribute2", "two");
			_elem("ChildElement1");
			_attr_("onlychild", "true");
			_text_("supercalifragilisticexpialidocious");
			elem_();
			root_();
		}

		/// <summary>
		/// Adds elements at the builder's current position without opening or closing the root.
		/// Each entry becomes a Property element with the key as its name attribute and the value
		/// as its text.
		/// </summary>
		public virtual void _props_(Hashtable hash)
		{
			if (hash == null)
			{
				return;
			}
			Enumeration enumeration = hash.keys();
			while (enumeration.hasMoreElements())
			{
				string strKey = (string)enumeration.nextElement();
				string strVal = (string)hash.get(strKey);
				_elem(PROPERTY_TAG);
				_attr_(NAME_ATT, strKey);
				_text_(strVal);
				elem_();
			}
		}

		public static void main(string[] args)
		{
			RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			// Produces Response > LoadXmlData containing the body below.
			BaseXmlResponse baseXmlResponse = new BaseXmlResponse.LoadXmlData("LoadXmlData");
			java.lang.System.@out.println(baseXmlResponse.ToString());
			Utilities.cleanupAfterMainReturns();
		}

		public class LoadXmlData : BaseXmlResponse
		{
			public override void _body_()
			{
				// The attribute lands on the LoadXmlData element, because _body_ runs right after
				// _elem(name).
				_attr_("addDataToModel", "true");
				_elem("SDM");
				_elem("ECO");
				_attr_("alias", "CO40 | 1");
				_attr_("id", "UID/ENOVIA/default/10554F06...ECO?Nickname=CO40+%7C+1");
				_elem("property");
				_attr_("name", "CO ID");
				_text_("CO40");
				elem_();
				_elem("property");
				_attr_("name", "CO Version");
				_text_("1");
				elem_();
				_elem("property");
				_attr_("name", "Creator");
				_text_("USER01");
				elem_();
				_elem("property");
				_attr_("name", "Owner");
				_text_("USER01");
				elem_();
				// These close SDM and ECO, and the base constructor closes LoadXmlData and the
				// root.
				elem_();
				elem_();
			}

			public LoadXmlData(string name) : base(name)
			{
			}
		}
	}
}
