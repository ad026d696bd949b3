/*
 * Declares a single callback that takes a BaseXmlMessage and returns a bool.
 */
namespace com.quavanex.lcajnavmessage
{
	using com.ms.vjsharp.cor;
	using com.quavanex.lcajnavmessage.xml;

	public interface ProcessMessageIF
	{
		bool processMessage(BaseXmlMessage iMessage);
	}
}
