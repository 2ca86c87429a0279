/*
 * Holds a Template and, whenever it is set or the component initializes, asks the nearest
 * IRefreshable ancestor to update; cloning gives the copy its own cloned template.
 */
namespace App.Framework
{
	internal class CloneableComponent : ComponentBase
	{
		private Template _template;

		public CloneableComponent(OwnerContext parent, string name)
			: base(parent, new object[] { name })
		{
		}

		public CloneableComponent(string name)
			: this(null, name)
		{
		}

		public CloneableComponent()
			: this(null, null)
		{
		}

		public Template GetTemplate()
		{
			return _template;
		}

		public void SetTemplate(Template value)
		{
			_template = value;
			Update();
		}

		/// <summary>
		/// Does nothing unless IsValid holds and an IRefreshable ancestor is found.
		/// </summary>
		private void Update()
		{
			if (IsValid)
			{
				IRefreshable refreshable = FindAncestor(typeof(IRefreshable)) as IRefreshable;
				if (refreshable != null)
				{
					refreshable.Update();
				}
			}
		}

		protected override void Initialize()
		{
			base.Initialize();
			Update();
		}

		public override Template Clone()
		{
			CloneableComponent clone = (CloneableComponent)base.Clone();
			// Going through SetTemplate also refreshes the clone's ancestor.
			clone.SetTemplate(GetTemplate().Clone());
			return clone;
		}
	} 
}
