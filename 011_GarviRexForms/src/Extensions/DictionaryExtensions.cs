/*
 * Builds log-metadata dictionaries: each method creates a dictionary when given null and upserts
 * entries, skipping null keys or values. Current stamps the page and the calling member's name
 * through AddOrInitialize.
 */
using System.Collections.Generic;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;

namespace GarviRex.Forms.Extensions
{
	public static class DictionaryExtensions
	{
		/// <summary>
		/// CallerMemberName fills memberName with the calling method's name. A null pageName leaves
		/// any existing Page entry unchanged.
		/// </summary>
		public static IDictionary<string, string> Current(this IDictionary<string, string> dictionary, string pageName = null, [System.Runtime.CompilerServices.CallerMemberName] string memberName = null)
		{
			dictionary = dictionary.AddOrInitialize("Page", pageName);
			dictionary = dictionary.AddOrInitialize("Member", memberName);
			return dictionary;
		}

		/// <summary>
		/// Callers must use the returned dictionary, because a null input is replaced by a new one.
		/// </summary>
		public static IDictionary<T, U> AddOrInitialize<T, U>(this IDictionary<T, U> dictionary, T key, U value)
		{			
			if(dictionary == null)
			{
				dictionary = new Dictionary<T, U>();
			}

			if(key == null || value == null)
			{
				return dictionary;
			}
			
			if(dictionary.ContainsKey(key))
			{
				dictionary[key] = value;
			}
			else
			{
				dictionary.Add(key, value);
			}

			return dictionary;
		}
		
		public static IDictionary<T, U> AddOrInitialize<T, U>(this IDictionary<T, U> dictionary, Dictionary<T, U> keyValuePairs)
		{			
			if(dictionary == null)
			{
				dictionary = new Dictionary<T, U>();
			}

			if(keyValuePairs == null)
			{
				return dictionary;
			}

			foreach(var pair in keyValuePairs)
			{
				
				// Null keys or values are skipped, so a null never overwrites an existing entry.
				if(pair.Key == null || pair.Value == null)
				{
					continue;
				}
				
				if(dictionary.ContainsKey(pair.Key))
				{
					dictionary[pair.Key] = pair.Value;
				}
				else
				{
					dictionary.Add(pair.Key, pair.Value);
				}
			}
			
			return dictionary;
		}
	}
}
