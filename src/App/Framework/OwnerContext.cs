namespace App.Framework
{
	/// <summary>
	/// An owner in a tree of owners.
	/// </summary>
	internal class OwnerContext
	{
		public OwnerContext(OwnerContext parent)
		{
			Parent = parent;
		}

		public OwnerContext Parent { get; private set; }
	}
}
