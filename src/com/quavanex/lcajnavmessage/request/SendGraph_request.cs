/*
 * Builds a SendGraph request whose element holds the parameter table followed by caller-supplied
 * XML passed to _node_.
 */
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;
	using java.util;

	public class SendGraph_request : BaseXmlRequest
	{
		public SendGraph_request(Hashtable @params, string xmldata)
		{
			_elem("SendGraph");
			_params_(@params);
			_node_(xmldata);
			elem_();
			root_();
		}
	}
}
