using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;

namespace C1.Framework
{
	#region ** ResourceLoader

	/// <summary>
	/// Loads embedded resources from an assembly.
	/// </summary>
	public class ResourceLoader
	{
		#region ** Staic Definitions - Cached Image Dictionary
		/// <summary>
		/// Keyed by assembly full name, case-insensitively. Each entry is filled once and never
		/// refreshed or cleared, so images stay loaded for the life of the process.
		/// </summary>
		private static IDictionary _images = Hashtable.Synchronized(new Hashtable(StringComparer.InvariantCultureIgnoreCase));
		#endregion

		#region ** Get Image Dictionary From Assembly - GetImages
		/// <summary>
		/// Gets all supported image resources from the entry assembly.
		/// </summary>
		/// <returns>A Dictionary of image resources.</returns>
		public static IDictionary GetImages()
		{
			// GetEntryAssembly can return null, for instance when called from unmanaged code, and
			// then this returns null.
			return GetImages(Assembly.GetEntryAssembly());
		}
		/// <summary>
		/// Gets all supported image resources from an assembly.
		/// </summary>
		/// <param name="a">An assembly to get image resources from.</param>
		/// <returns>A Dictionary of image resources.</returns>
		public static IDictionary GetImages(Assembly a)
		{
			// Validate assembly reference.
			if (a == null)
			{
				return null;
			}

			// Get assembly name.
			string assemblyName = a.FullName;

			// Get an image dictionary from cached dictionaries.
			IDictionary res = (IDictionary)_images[a.FullName];
			// A null entry means this assembly has not been scanned yet. The cache is synchronized,
			// but two threads may both build a dictionary and the later one wins.
			if (res == null)
			{
				// Create an image dictionary.
				res = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
				
				// Enumerate resources in this assembly.
				foreach (string resName in a.GetManifestResourceNames())
				{
					// Compiled .resources tables are opened with ResourceReader, and only their
					// Image values are kept, under the table's own keys.
					if (resName.EndsWith("resources"))
					{
						// Get all images.
						try
						{
							// A stream that cannot be read as a resource table is skipped through
							// the empty catch. The images found before the failure stay in the
							// dictionary.
							using (ResourceReader rr = new ResourceReader(a.GetManifestResourceStream(resName)))
							foreach (DictionaryEntry item in rr)
							{
								if (item.Value is Image)
								{
									res[item.Key] = item.Value;
								}
							}
						}
						catch
						{
						}
					}
					else
					{
						// Add image if its extension is supported.
						string name = resName.ToLower();
						// Standalone images are matched on their extension in lower case, so
						// "Logo.PNG" is also loaded. They are stored under the full manifest name,
						// for example "MyApp.Images.Logo.png".
						if (name.EndsWith(".bmp") ||
							name.EndsWith(".png") ||
							name.EndsWith(".gif") ||
							name.EndsWith(".jpg") ||
							name.EndsWith(".jpeg") ||
							name.EndsWith(".emf") || 
							name.EndsWith(".wmf"))
						{
							// Image.FromStream is not guarded here, so one corrupt file makes the
							// whole call throw, and nothing is cached for that assembly.
							res[resName] = Image.FromStream(a.GetManifestResourceStream(resName));
						}
					}
				}

				// Cache the image dictionary.
				_images[assemblyName] = res;
			}

			// Return the image dictionary.
			return res;
		}
		#endregion

		#region ** Get Image From Assembly Resources - GetImage
		/// <summary>
		/// Gets an image resource from the entry assembly or, failing that, from the executing assembly.
		/// </summary>
		/// <param name="name">The name of an image resource.</param>
		/// <returns>An image resource from an assembly.</returns>
		public static Image GetImage(string name)
		{
			Image image = GetImage(Assembly.GetEntryAssembly(), name);
			if(image == null)
			{
				return GetImage(Assembly.GetExecutingAssembly(), name);
			}

			return image;
		}
		/// <summary>
		/// Gets an image resource from an assembly.
		/// </summary>
		/// <param name="a">An assembly to get an image resource from.</param>
		/// <param name="name">The name of an image resource.</param>
		/// <returns>An image resource from an assembly.</returns>
		public static Image GetImage(Assembly a, string name)
		{
			// Get all images in an assembly.
			IDictionary images = GetImages(a);
			
			// If an assembly has no image returns null.
			if (images == null)
			{
				return null;
			}

			// Try to get the image with its name from our dictionary.
			Image image = images[name] as Image;
			// When there is no exact key, the first key ending with the name is used. Hashtable
			// order is unspecified, so with "A.x.png" and "B.x.png" a lookup for "x.png" may
			// return either one.
			if (image == null)
			{
				// Compare names in lower case.
				name = name.ToLower();				

				// Try to get an image.
				foreach (string key in images.Keys)
				{
					// A suffix match does not need a dot boundary: "icon.png" also matches
					// "MyIcon.png".
					if (key.ToLower().EndsWith(name))
					{
						image = images[key] as Image;
						break;
					}
				}
			}

			// Returns the image.			
			return image;
		}
		#endregion
		
		#region ** GetStream

		/// <summary>
		/// Gets a stream for a resource embedded in an assembly.
		/// </summary>
		/// <param name="name">The name of a resource.</param>
		/// <returns>A stream for a resource embedded in an assembly.</returns>
		public static Stream GetStream(string name)
		{
			Stream s = GetStream(Assembly.GetEntryAssembly(), name);
			if (s == null)
				s = GetStream(Assembly.GetExecutingAssembly(), name);
			return s;
		}

		/// <summary>
		/// Gets a stream for a resource embedded in an assembly.
		/// </summary>
		/// <param name="a">An assembly to get a resource from.</param>
		/// <param name="name">The name of a resource.</param>
		/// <returns>A stream for a resource embedded in an assembly.</returns>
		public static Stream GetStream(Assembly a, string name)
		{
			// Validate an assembly.
			if (a != null)
			{
				// Compare name with resource names.
				name = name.ToLower();
				// This uses the same first-suffix rule as GetImage. A null name throws at ToLower.
				foreach (string key in a.GetManifestResourceNames())
				{
					if (key.ToLower().EndsWith(name))
					{
						// The caller owns the returned stream and must dispose it.
						return a.GetManifestResourceStream(key);
					}
				}
			}

			// otherwise return null.
			return null;
		}

		#endregion

		#region ** DecodeImage

		/// <summary>
		/// Converts a base-64 encoded string to an image.
		/// </summary>
		/// <param name="data">A base-64 encoded string.</param>
		/// <returns>The decoded image.</returns>
		public static Image DecodeImage(string data)
		{
			// An invalid base-64 string throws FormatException.
			byte[] bytes = Convert.FromBase64String(data);
			// The stream stays open for as long as the image uses it.
			MemoryStream stream = new MemoryStream(bytes);
			return Image.FromStream(stream);
		}

		#endregion
	}		
	#endregion
} // end of namespace C1.Framework
