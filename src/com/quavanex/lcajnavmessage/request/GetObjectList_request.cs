/*
 * Builds a GetObjectList request holding one Object element per portal uid. Each element is opened
 * with _elem, given attributes with _attr_ and closed with elem_, so opens and closes must balance
 * before root_ finishes the message.
 */
using System;
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;

	public class GetObjectList_request : BaseXmlRequest
	{
		public GetObjectList_request(string puid) : this(puid, null)
		{
		}

		public GetObjectList_request(string puid, string nodeid)
		{
			_elem("GetObjectList");
			_elem("Object");
			_attr_(PORTALUID_TAG, puid);
			_attr_("NodeID", nodeid);
			elem_();
			elem_();
			root_();
		}

		public GetObjectList_request(string[] puids)
		{
			_elem("GetObjectList");
			// A null array throws on Length, and an empty array adds no Object elements.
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
