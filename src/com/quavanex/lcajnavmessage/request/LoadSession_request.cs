/*
 * Passes caller-supplied XML text to _node_ inside a LoadSession element, then closes the root.
 */
namespace com.quavanex.lcajnavmessage.request
{
	using com.quavanex.lcajnavmessage.xml;

	public class LoadSession_request : BaseXmlRequest
	{
		public LoadSession_request(string xmlData)
		{
			_elem("LoadSession");
			_node_(xmlData);
			elem_();
			root_();
		}
	}
}
