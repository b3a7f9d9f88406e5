// Stand-in for Java.Util's UUID and Locale (Mono.Android).
using System;

namespace Java.Util
{
	public sealed class UUID : Java.Lang.Object
	{
		readonly Guid value;

		UUID(Guid value)
		{
			this.value = value;
		}

		public static UUID RandomUUID()
		{
			return new UUID(Guid.NewGuid());
		}

		public override string ToString()
		{
			return value.ToString("D");
		}
	}

	public sealed class Locale : Java.Lang.Object, Java.IO.ISerializable
	{
		readonly string language;
		readonly string country;

		Locale(string language, string country)
		{
			this.language = language;
			this.country = country;
		}

		public static Locale English { get; } = new Locale("en", "");

		public static Locale Us { get; } = new Locale("en", "US");

		// The machine's locale, as Android gives the phone's.
		public static Locale Default
		{
			get
			{
				string[] parts = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');
				// Only the first and last parts of the culture name are kept, so "sr-Latn-RS"
				// gives sr_RS, without the script that Java's Locale would keep.
				return parts[0] == "" ? Us : new Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
			}
		}

		public override string ToString()
		{
			return country == "" ? language : language + "_" + country;
		}
	}
}
