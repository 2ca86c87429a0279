using System;

namespace App.Framework
{
	internal class ComponentBase : Template
	{
		protected readonly OwnerContext _parent;
		protected readonly object[] _args;

		public ComponentBase(OwnerContext parent, object[] args)
		{
			_parent = parent;
			_args = args;
			// A component made without an owner stays uninitialized.
			if (parent != null)
			{
				Initialize();
			}
		}

		protected bool IsValid { get; private set; }

		protected virtual void Initialize()
		{
			IsValid = true;
		}

		/// <summary>
		/// Returns the nearest owner up the parent chain that is an instance of the type, else null.
		/// </summary>
		public object FindAncestor(Type type)
		{
			for (OwnerContext owner = _parent; owner != null; owner = owner.Parent)
			{
				if (type.IsInstanceOfType(owner))
				{
					return owner;
				}
			}

			return null;
		}
	}
}
