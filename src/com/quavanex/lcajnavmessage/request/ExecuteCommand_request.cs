/*
 * Builds an ExecuteCommand request that names one command and its parameters, then lists target
 * objects by portal UID, each with an optional node ID.
 */
using System;
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using com.ms.vjsharp.lang;
	using java.util;

	public class ExecuteCommand_request : BaseXmlRequest
	{
		public ExecuteCommand_request(string[] puids, string[] noids, string command, Hashtable @params)
		{
			_elem("ExecuteCommand");
			_attr_("Command", command);
			_params_(@params);
			for (int i = 0; i < puids.Length; i++)
			{
				_elem("Object");
				_attr_(PORTALUID_TAG, puids[i]);
				// noids may be null or shorter than puids; with three puids and two noids, the
				// third Object gets no NodeID.
				if (noids != null && i < noids.Length)
				{
					_attr_("NodeID", noids[i]);
				}
				elem_();
			}
			elem_();
			root_();
		}
	}
}
