/*
 * Builds a ReloadNodes response that lists one Object element per portal UID, then closes the
 * element and the root.
 */
using System;
namespace com.quavanex.lcajnavmessage.response
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;

	public class ReloadNodes_response : BaseXmlResponse
	{
		public ReloadNodes_response(string[] puids)
		{
			_elem("ReloadNodes");
			// An empty array leaves ReloadNodes with no children.
			for (int i = 0; i < puids.Length; i++)
			{
				_elem("Object");
				_attr_("PortalUID", puids[i]);
				elem_();
			}
			elem_();
			root_();
		}
	}
}
