/*
 * Builds a GetObjectCommands request with one Object element per portal UID, from either a single
 * UID or an array.
 */
using System;
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;

	public class GetObjectCommands_request : BaseXmlRequest
	{
		public GetObjectCommands_request(string puid)
		{
			_elem("GetObjectCommands");
			_elem("Object");
			_attr_(PORTALUID_TAG, puid);
			elem_();
			elem_();
			root_();
		}

		public GetObjectCommands_request(string[] puids)
		{
			_elem("GetObjectCommands");
			// An empty array yields the request element with no Object children, and a null array
			// throws on Length.
			for (int i = 0; i < puids.Length; i++)
			{
				_elem("Object");
				_attr_(PORTALUID_TAG, puids[i]);
				elem_();
			}
			elem_();
			root_();
		}
	}
}
