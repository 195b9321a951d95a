/*
 * Stores values under keys by wrapping each one with its key, an optional version and an optional
 * expiry time. The wrapper is passed to streams and serializers that subclasses supply, along with
 * the clock. Getters read the wrapper back and return its value only while it is unexpired and its
 * version does not conflict; otherwise they return null.
 */
using System;
using System.IO;

namespace Cysanor.Cache {
	public abstract class AbstractCache<TKey> {

		public Nullable<TValue> GetValueType<TValue> (TKey key) where TValue : struct {
			return GetValueType<TValue>(key, null);
		}

		/// <summary>
		/// A value that is stored but expired or version-mismatched gives the same null result as a
		/// missing one.
		/// </summary>
		public Nullable<TValue> GetValueType<TValue> (TKey key, string version) where TValue : struct {
			Nullable<ValueWrapper<TValue>> valueWrapper = _getWrapper<TValue>(key);
			if(valueWrapper.HasValue == true && _isValidWrapper<TValue>(valueWrapper.Value, version) == true) {
				return valueWrapper.Value.Value;
			}

			return null;
		}

		public TValue GetReferenceType<TValue> (TKey key) where TValue : class {
			return GetReferenceType<TValue>(key, null);
		}

		public TValue GetReferenceType<TValue> (TKey key, string version) where TValue : class {
			Nullable<ValueWrapper<TValue>> valueWrapper = _getWrapper<TValue>(key);
			if(valueWrapper.HasValue == true && _isValidWrapper<TValue>(valueWrapper.Value, version) == true) {
				return valueWrapper.Value.Value;
			}

			return null;
		}

		private Nullable<ValueWrapper<TValue>> _getWrapper<TValue> (TKey key) {
			Nullable<ValueWrapper<TValue>> wrapper = null;
			// A null stream means nothing is stored for the key; the using block tolerates null,
			// and the wrapper stays null.
			using(Stream stream = _instantiateReadStream(key)) {
				if(stream != null) {
					wrapper = _readAndDeserialize<TValue>(stream, key);
				}
			}

			return wrapper;
		}

		private bool _isValidWrapper<TValue> (ValueWrapper<TValue> wrapper, string version) {
			// Expiry is strict: a value stored at 10:00 with a 5-minute span is still returned at
			// exactly 10:05 and rejected after that.
			if(wrapper.ExpirationDate.HasValue == true && _getCurrentDateTime() > wrapper.ExpirationDate.Value) {
				return false;
			}

			// A conflict needs both versions to be non-empty, so if either side gave no version,
			// any stored version matches.
			if(string.IsNullOrEmpty(version) == false && string.IsNullOrEmpty(wrapper.Version) == false && version != wrapper.Version) {
				return false;
			}

			return true;
		}

		public void Set<TValue> (TKey key, TValue value) {
			Set<TValue>(key, value, null, null);
		}

		/// <summary>
		/// A null availableTime stores no expiration date, so the entry is never rejected for age.
		/// </summary>
		public void Set<TValue> (TKey key, TValue value, string version, Nullable<TimeSpan> availableTime) {
			ValueWrapper<TValue> wrapper = new ValueWrapper<TValue> {
				Key = key,
				Value = value,
				Version = version,
				ExpirationDate = availableTime.HasValue == true ? _getCurrentDateTime() + availableTime.Value : (Nullable<DateTime>) null
			};

			using(Stream stream = _instantiateWriteStream(key)) {
				_serializeAndWrite<TValue>(stream, key, wrapper);
			}
		}

		public abstract bool Clear (TKey key);

		protected abstract DateTime _getCurrentDateTime ();
		protected abstract Stream _instantiateReadStream (TKey key);
		protected abstract Stream _instantiateWriteStream (TKey key);
		protected abstract ValueWrapper<TValue> _readAndDeserialize<TValue> (Stream stream, TKey key);
		protected abstract void _serializeAndWrite<TValue> (Stream stream, TKey key, ValueWrapper<TValue> wrapper);

		protected struct ValueWrapper<TValue> {
			public TKey Key { get; set; }
			public TValue Value { get; set; }
			public string Version { get; set; }
			public Nullable<DateTime> ExpirationDate { get; set; }
		}
	}
}
