namespace com.quavanex.lcajnavmessage.response
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.lang;
	using java.util;

	public class ObjectCommands_response : BaseXmlResponse
	{
		public ObjectCommands_response(Hashtable atts)
		{
			_elem("ObjectCommands");
			Enumeration keys = atts.keys();
			while (keys.hasMoreElements())
			{
				string puid = (string)keys.nextElement();
				string label = (string)atts.get(puid);
				_elem("Command");
				_attr_("ID", puid);
				_attr_("Label", label);
				elem_();
			}
			elem_();
			root_();
		}
	}
}
