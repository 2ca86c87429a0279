namespace App.Framework
{
	internal class Template
	{
		/// <summary>
		/// Returns a member-wise copy.
		/// </summary>
		public virtual Template Clone()
		{
			return (Template)MemberwiseClone();
		}
	}
}
