namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// An object that carries the shop's common identity, ISObject.
	/// </summary>
	public interface ISObjectBase
	{
		ISObject ISObject { get; }
	}

	/// <summary>
	/// The common identity of a shop object, kept in its own row's columns: TextID (the name by
	/// which templates and code find it), BuiltIn (delivered with the shop, not editable) and
	/// ExternalID (its id in another system).
	/// </summary>
	public class ISObject
	{
		readonly BaseBusinessObject owner;

		public ISObject(BaseBusinessObject owner)
		{
			this.owner = owner;
		}

		public string TextID
		{
			get { return (string)owner.GetValue("TextID"); }
			set { owner.SetValue("TextID", value); }
		}

		public bool BuiltIn
		{
			get { return System.Convert.ToBoolean(owner.GetValue("BuiltIn") ?? false); }
			set { owner.SetValue("BuiltIn", value); }
		}

		public string ExternalID
		{
			get { return (string)owner.GetValue("ExternalID"); }
			set { owner.SetValue("ExternalID", value); }
		}

		/// <summary>
		/// A new URL reference of the object (which is saved already), stored by its own Save.
		/// </summary>
		public URLReference AddNewUrlReference()
		{
			return new URLReference(owner);
		}
	}
}
