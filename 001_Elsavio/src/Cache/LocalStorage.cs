/*
 * A file cache rooted at persistentDataPath/LocalStorage/<player id> that fills in the base
 * cache's read, write and clock hooks. Each file holds an Entry packed with MessagePack; the key
 * is not stored and is supplied again on read. Expiration times round-trip as DateTime.ToBinary
 * longs, and the clock is UTC.
 */
using System;
using System.IO;
using Cysanor.Cache;
using MsgPack.Serialization;
using UnityEngine;

namespace Elsavio.Cache
{
    /// <summary>
    /// プレイヤーごとのファイルキャッシュ。値は MessagePack で保存する。
    /// </summary>
    public class LocalStorage : AbstractFileCache
    {
        /// <summary>
        /// The directory is created before the base constructor receives its path.
        /// </summary>
        public LocalStorage(uint playerId, bool skipDirectoryCheck = false) : base(_prepareDirectory(playerId), skipDirectoryCheck)
        {
        }

        /// <summary>
        /// Static because it runs inside the base constructor call, where instance members cannot
        /// be used.
        /// </summary>
        private static string _prepareDirectory(uint playerId)
        {
            var directory = Path.Combine(Path.Combine(Application.persistentDataPath, "LocalStorage"), playerId.ToString());
            // CreateDirectory does nothing if the directory already exists.
            Directory.CreateDirectory(directory);
            return directory;
        }

        protected override DateTime _getCurrentDateTime()
        {
            return DateTime.UtcNow;
        }

        protected override ValueWrapper<TValue> _readAndDeserialize<TValue>(Stream stream, string key)
        {
            var entry = SerializationContext.Default.GetSerializer<Entry<TValue>>().Unpack(stream);
            // A null stored expiration becomes a null ExpirationDate; otherwise FromBinary
            // restores the DateTime, including its Kind.
            return new ValueWrapper<TValue>
            {
                Key = key,
                Value = entry.Value,
                Version = entry.Version,
                ExpirationDate = entry.ExpirationDate.HasValue ? DateTime.FromBinary(entry.ExpirationDate.Value) : (DateTime?)null
            };
        }

        protected override void _serializeAndWrite<TValue>(Stream stream, string key, ValueWrapper<TValue> wrapper)
        {
            SerializationContext.Default.GetSerializer<Entry<TValue>>().Pack(stream, new Entry<TValue>
            {
                Value = wrapper.Value,
                Version = wrapper.Version,
                ExpirationDate = wrapper.ExpirationDate.HasValue ? wrapper.ExpirationDate.Value.ToBinary() : (long?)null
            });
        }

        /// <summary>
        /// 保存形式。ExpirationDate は DateTime.ToBinary の値。
        /// </summary>
        public class Entry<TValue>
        {
            public string Version { get; set; }
            public long? ExpirationDate { get; set; }
            public TValue Value { get; set; }
        }

        /// <summary>
        /// 全プレイヤーのキャッシュを削除する。
        /// </summary>
        public static void ClearAll()
        {
            var directory = Path.Combine(Application.persistentDataPath, "LocalStorage");
            // Skipping an absent root avoids the exception Directory.Delete throws for a missing
            // path.
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
