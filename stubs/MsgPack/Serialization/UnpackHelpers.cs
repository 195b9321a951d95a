// Stand-in for MsgPack.Cli (not served): the helpers and exception factories the generated serializers call.
using System;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    public static class UnpackHelpers
    {
        public static int GetItemsCount(Unpacker unpacker)
        {
            if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
            {
                throw new SerializationException("An array or map header is expected.");
            }
            return (int)(long)unpacker.LastReadData.Value;
        }

        public static string UnpackStringValue(Unpacker unpacker, Type objectType, string memberName)
        {
            return (string)ReadScalar(unpacker, typeof(string), objectType, memberName);
        }

        public static bool? UnpackNullableBooleanValue(Unpacker unpacker, Type objectType, string memberName)
        {
            return (bool?)ReadScalar(unpacker, typeof(bool), objectType, memberName);
        }

        public static byte? UnpackNullableByteValue(Unpacker unpacker, Type objectType, string memberName)
        {
            return (byte?)ReadScalar(unpacker, typeof(byte), objectType, memberName);
        }

        public static ushort? UnpackNullableUInt16Value(Unpacker unpacker, Type objectType, string memberName)
        {
            return (ushort?)ReadScalar(unpacker, typeof(ushort), objectType, memberName);
        }

        public static int? UnpackNullableInt32Value(Unpacker unpacker, Type objectType, string memberName)
        {
            return (int?)ReadScalar(unpacker, typeof(int), objectType, memberName);
        }

        public static uint? UnpackNullableUInt32Value(Unpacker unpacker, Type objectType, string memberName)
        {
            return (uint?)ReadScalar(unpacker, typeof(uint), objectType, memberName);
        }

        public static float? UnpackNullableSingleValue(Unpacker unpacker, Type objectType, string memberName)
        {
            return (float?)ReadScalar(unpacker, typeof(float), objectType, memberName);
        }

        private static object ReadScalar(Unpacker unpacker, Type type, Type objectType, string memberName)
        {
            if (!unpacker.Read())
            {
                throw new SerializationException("Missing " + objectType.Name + "." + memberName + ".");
            }
            if (unpacker.IsArrayHeader || unpacker.IsMapHeader)
            {
                throw new SerializationException(objectType.Name + "." + memberName + " is not a " + type.Name + ".");
            }
            return unpacker.LastReadData.As(type);
        }
    }

    public static class SerializationExceptions
    {
        public static Exception NewMissingItem(int index)
        {
            return new SerializationException("Item " + index + " is missing.");
        }

        public static Exception NewNullIsProhibited(string memberName)
        {
            return new SerializationException(memberName + " cannot be null.");
        }
    }
}
