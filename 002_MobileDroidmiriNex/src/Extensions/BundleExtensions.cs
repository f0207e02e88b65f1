using System;
using System.Collections.Generic;
using Android.OS;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Serialization;
using BundleRes = Android.OS.Bundle;

#nullable enable
namespace Mobile.Droid.miriNex.Extensions
{
	public static class BundleExtensions
	{
		/// <summary>
		/// The serializer is resolved on first use, so Resolver must have IBinarySerializer
		/// registered before any Bundle read or write.
		/// </summary>
		private static readonly Lazy<IBinarySerializer> _serializer = new Lazy<IBinarySerializer>(() => Resolver.Instance.Resolve<IBinarySerializer>());

		public static BundleRes? NullifyIfEmpty(this BundleRes? savedInstanceState)
		{
			// Both null and an empty bundle become null, so callers can treat "nothing saved" in
			// one way.
			return savedInstanceState is { IsEmpty: false } ? savedInstanceState : null;
		}

		/// <summary>
		/// Returns the value associated with the given key, or default (i.e. null for reference types) 
		/// if no mapping of the desired type exists for the given key or a null value is explicitly
		/// associated with the key.
		/// </summary>
		public static T? GetValueOrDefault<T>(this BundleRes savedInstanceState, string key)
		{
			// The key check keeps a missing key separate from a key whose byte array is null. Both
			// give default.
			if (!savedInstanceState.ContainsKey(key))
			{
				return default;
			}

			var serializedData = savedInstanceState.GetByteArray(key);

			if (serializedData == null)
			{
				return default;
			}

			// The bytes must have been written by Put with a matching type T, or deserialization
			// fails.
			var result = _serializer.Value.Deserialize<T>(serializedData);


			return result;
		}

		public static void Put(this BundleRes outState, string key, object? value)
		{
			// A null value is still serialized and stored, and it reads back through the
			// serializer rather than as a missing key.
			byte[] serializedData = _serializer.Value.Serialize(value);

			outState.PutByteArray(key, serializedData);
		}

		public static BundleRes ToBundle(this Dictionary<string, string> dictionary)
		{
			var bundle = new BundleRes();

			// An existing key in the bundle is overwritten, so the last value for a key wins.
			foreach (var (key, value) in dictionary)
			{
				bundle.PutString(key, value);
			}

			return bundle;
		}
	}
}
