/*
 * Turns a Hashtable of ids to labels into an ObjectLinks element with one LinkType child per
 * entry. Children follow the table's key enumeration order.
 */
namespace com.quavanex.lcajnavmessage.response
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.lang;
	using java.util;

	public class ObjectLinks_response : BaseXmlResponse
	{
		public ObjectLinks_response(Hashtable links)
		{
			_elem("ObjectLinks");
			Enumeration keys = links.keys();
			while (keys.hasMoreElements())
			{
				// Keys and values must be strings, or the casts throw.
				string id = (string)keys.nextElement();
				string label = (string)links.get(id);
				_elem("LinkType");
				_attr_("ID", id);
				_attr_("Label", label);
				elem_();
			}
			elem_();
			root_();
		}
	}
}
