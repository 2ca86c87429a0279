/*
 * Provides attributes whose description and category text are looked up through
 * StringsManager.GetCustomString using a type and a key prefixed with "Attributes.Description." or
 * "Attributes.Category.", plus a plain options attribute. The lookup passes a fallback text, and
 * the key or category value is used when the lookup yields nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.Localization
{
	[AttributeUsage(AttributeTargets.All), SmartAssembly.Attributes.DoNotObfuscate]
	internal class C1DescriptionAttribute : DescriptionAttribute
	{
		Type _stringsType;
		string _key;

		/// <summary>
		/// Key must be non-empty and stringsType non-null; description is kept in DescriptionValue
		/// as the lookup fallback.
		/// </summary>
		public C1DescriptionAttribute(Type stringsType, string key, string description)
		{
			if(string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			if(stringsType == null)
			{
				throw new ArgumentException("stringsType");
			}

			_stringsType = stringsType;
			_key = key;
			this.DescriptionValue = description;
		}

		public override string Description
		{
			get
			{
				// For key "Font" the lookup key is "Attributes.Description.Font"; a null or empty
				// result makes the getter return the bare key.
				string s = StringsManager.GetCustomString(_stringsType, "Attributes.Description." + _key, this.DescriptionValue);
				if(!string.IsNullOrEmpty(s))
				{
					return s;
				}
				return _key;
			}
		}
	}

	[AttributeUsage(AttributeTargets.All), SmartAssembly.Attributes.DoNotObfuscate]
	internal class C1CategoryAttribute : CategoryAttribute
	{
		Type _stringsType;
		string _value;
		string _defaultValue;

		/// <summary>
		/// _defaultValue stays null here, so the lookup has no fallback text beyond categoryName
		/// itself.
		/// </summary>
		public C1CategoryAttribute(Type stringsType, string categoryName) : base(categoryName)
		{
			if(stringsType == null)
			{
				throw new ArgumentException("stringsType");
			}

			_stringsType = stringsType;
		}

		/// <summary>
		/// The base receives key rather than categoryName, so key drives the lookup and
		/// categoryName becomes the fallback.
		/// </summary>
		public C1CategoryAttribute(Type stringsType, string key, string categoryName) : base(key)
		{
			if(stringsType == null)
			{
				throw new ArgumentException("stringsType");
			}

			_stringsType = stringsType;
			_defaultValue = categoryName;
		}

		/// <summary>
		/// The first result is cached in _value, so later calls return it whatever value is passed.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			if(_value != null)
			{
				return _value;
			}

			_value = StringsManager.GetCustomString(_stringsType, "Attributes.Category." + value, _defaultValue);
			// A null lookup result falls back to the category value given by the base class.
			if(_value == null)
			{
				_value = value;
			}

			return _value;
		}

	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field), SmartAssembly.Attributes.DoNotObfuscate]
	internal class EndUserLocalizeOptionsAttribute : Attribute
	{
		string[] _properties;
		string[] _excludedMembers;
		bool _exclude;
		string _description;
		Type _stringsType;
		string _key;

		public EndUserLocalizeOptionsAttribute()
		{
		}

		public EndUserLocalizeOptionsAttribute(params string[] properties)
		{
			_properties = properties;
		}

		public EndUserLocalizeOptionsAttribute(bool exclude)
		{
			_exclude = exclude;
		}

		public string[] Properties
		{
			get
			{
				return _properties;
			}
		}

		public string[] ExcludedMembers
		{
			get
			{
				return _excludedMembers;
			}
			set
			{
				_excludedMembers = value;
			}
		}

		public bool Exclude
		{
			get
			{
				return _exclude;
			}
		}

		/// <summary>
		/// Reads as an empty string when never set.
		/// </summary>
		public string Description
		{
			get
			{
				if(_description != null)
				{
					return _description;
				}
				return string.Empty;
			}
			set
			{
				_description = value;
			}
		}

		public Type StringsType
		{
			get
			{
				return _stringsType;
			}
			set
			{
				_stringsType = value;
			}
		}

		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}
	}

}
