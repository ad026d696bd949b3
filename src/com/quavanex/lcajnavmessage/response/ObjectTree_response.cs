/*
 * Extends the ObjectList helpers with open/close pairs for StructureData, ObjectReference and
 * Relationship elements, so an ObjectTree response can be built step by step.
 */
namespace com.quavanex.lcajnavmessage.response
{
	using com.ms.vjsharp.lang;
	using java.lang;

	public class ObjectTree_response : ObjectList_response
	{
		public ObjectTree_response()
		{
			_root(RESPONSE_TAG);
			_elem("ObjectTree");
		}

		public virtual void _struct()
		{
			_elem("StructureData");
		}

		public virtual void struct_()
		{
			elem_();
		}

		public virtual void _objref(string puid)
		{
			_elem("ObjectReference");
			_attr_("PortalUID", puid);
		}

		public virtual void objref_()
		{
			elem_();
		}

		public virtual void _relate(string name)
		{
			_elem("Relationship");
			_attr_(NAME_ATT, name);
		}

		public virtual void relate_()
		{
			// Like inst_, writes Count from elem_count() before the Relationship element is
			// closed.
			_attr_("Count", new StringBuffer().append("").append(elem_count()).ToString());
			elem_();
		}
	}
}
