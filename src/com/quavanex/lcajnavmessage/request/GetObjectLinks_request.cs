/*
 * Builds a GetObjectLinks request with a single Object element carrying the portal UID, closed
 * innermost first before the root.
 */
using System;
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;

	public class GetObjectLinks_request : BaseXmlRequest
	{
		public GetObjectLinks_request(string puid)
		{
			_elem("GetObjectLinks");
			_elem("Object");
			_attr_(PORTALUID_TAG, puid);
			elem_();
			elem_();
			root_();
		}
	}
}
