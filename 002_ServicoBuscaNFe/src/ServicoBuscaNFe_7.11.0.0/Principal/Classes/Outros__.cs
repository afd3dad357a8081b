/*
 * Small extension helpers: a membership test over a params array, prefix and suffix cutting that
 * uses the absolute value of a negative count, null fallbacks, and a string-to-int parse that maps
 * null or empty text to 0.
 */
using System.Collections.Generic;

namespace 쎦
{
	public static class Extensoes
	{
		public static bool In<T>(this T value, params T[] args)
		{
			// Uses List.IndexOf, so matching goes through the default equality comparer; 5.In(1,
			// 5) is true and 5.In() is false.
			return new List<T>(args).IndexOf(value) >= 0;
		}

		public static string Left(this string value, int count)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			// The sign is dropped, so "abcdef".Left(-2) gives "ab" and "abcdef".Right(-2) gives
			// "ef".
			count = System.Math.Abs(count);
			if (value.Length > count)
			{
				return value.Substring(0, count);
			}
			return value;
		}

		public static string Right(this string value, int count)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			count = System.Math.Abs(count);
			if (value.Length > count)
			{
				return value.Substring(value.Length - count);
			}
			return value;
		}

		public static T IfNull<T>(this T value, T value2)
		{
			if (value == null)
			{
				return value2;
			}
			return value;
		}

		public static string ToStringOrDefault<T>(this T value, string value2)
		{
			if (value == null)
			{
				return value2;
			}
			return value.ToString();
		}

		public static int ToInt(this string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				// Only null and empty map to 0; int.Parse still throws on other non-numeric or
				// out-of-range text.
				return int.Parse(value);
			}
			return 0;
		}
	}
}
