using System;
using System.Resources;

namespace C1.Win.Localization
{
	internal static class StringsManager
	{
		/// <summary>
		/// Gets the string stored under the key in the string table of the type (the resources
		/// embedded under its full name), for the current UI culture.
		/// </summary>
		/// <returns>The string, or defaultValue when there is no such table or key.</returns>
		public static string GetCustomString(Type stringsType, string key, string defaultValue)
		{
			try
			{
				return new ResourceManager(stringsType).GetString(key) ?? defaultValue;
			}
			catch (MissingManifestResourceException)
			{
				return defaultValue;
			}
		}
	}
}
