/*
 * Turns a Hashtable of ids to labels into an ObjectCommands element with one Command child per
 * entry, carrying ID and Label attributes. Children follow the table's key enumeration order, not
 * insertion order.
 */
namespace com.quavanex.lcajnavmessage.response
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.lang;
	using java.util;

	public class ObjectCommands_response : BaseXmlResponse
	{
		public ObjectCommands_response(Hashtable commands)
		{
			_elem("ObjectCommands");
			Enumeration keys = commands.keys();
			while (keys.hasMoreElements())
			{
				// Keys and values are cast to string, so a non-string entry throws
				// InvalidCastException.
				string id = (string)keys.nextElement();
				string label = (string)commands.get(id);
				_elem("Command");
				_attr_("ID", id);
				_attr_("Label", label);
				elem_();
			}
			elem_();
			root_();
		}
	}
}
