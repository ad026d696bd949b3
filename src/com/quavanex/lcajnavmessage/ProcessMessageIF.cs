namespace com.quavanex.lcajnavmessage
{
	using com.ms.vjsharp.cor;
	using com.quavanex.lcajnavmessage.xml;

	/// <summary>@com.ms.vjsharp.cor.JavaInterface()
	///   @com.ms.vjsharp.cor.JavaFlags(value=1537)</summary>
	public interface ProcessMessageIF
	{
		bool processMessage(BaseXmlMessage iMessage);
	}
}
