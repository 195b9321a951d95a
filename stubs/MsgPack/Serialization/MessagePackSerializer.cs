// Stand-in for MsgPack.Cli (not served): the serializer base classes the generated serializers derive from.
using System;
using System.IO;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    public abstract class MessagePackSerializer
    {
        internal MessagePackSerializer(SerializationContext ownerContext)
        {
            OwnerContext = ownerContext ?? SerializationContext.Default;
        }

        internal SerializationContext OwnerContext { get; private set; }

        public void Pack(Stream stream, object objectTree)
        {
            PackObject(Packer.Create(stream), objectTree);
        }

        internal abstract void PackObject(Packer packer, object objectTree);

        internal abstract object UnpackObject(Unpacker unpacker);
    }

    public abstract class MessagePackSerializer<T> : MessagePackSerializer
    {
        protected MessagePackSerializer(SerializationContext ownerContext) : base(ownerContext)
        {
        }

        public void Pack(Stream stream, T objectTree)
        {
            PackTo(Packer.Create(stream), objectTree);
        }

        public T Unpack(Stream stream)
        {
            var unpacker = Unpacker.Create(stream);
            if (!unpacker.Read())
            {
                throw new SerializationException("The stream holds no msgpack data.");
            }
            return UnpackFrom(unpacker);
        }

        public T UnpackSingleObject(byte[] buffer)
        {
            return Unpack(new MemoryStream(buffer));
        }

        public void PackTo(Packer packer, T objectTree)
        {
            if (objectTree == null)
            {
                packer.PackNull();
            }
            else
            {
                PackToCore(packer, objectTree);
            }
        }

        // The unpacker stands on the entry to read (its header for an array or map).
        public T UnpackFrom(Unpacker unpacker)
        {
            return unpacker.LastReadData.IsNil ? default(T) : UnpackFromCore(unpacker);
        }

        protected abstract void PackToCore(Packer packer, T objectTree);

        protected abstract T UnpackFromCore(Unpacker unpacker);

        internal override void PackObject(Packer packer, object objectTree)
        {
            PackTo(packer, (T)objectTree);
        }

        internal override object UnpackObject(Unpacker unpacker)
        {
            return UnpackFrom(unpacker);
        }
    }

    public enum EnumSerializationMethod
    {
        ByName,
        ByUnderlyingValue
    }

    public enum EnumMemberSerializationMethod
    {
        Default,
        ByName,
        ByUnderlyingValue
    }

    public static class EnumMessagePackSerializerHelpers
    {
        public static EnumSerializationMethod DetermineEnumSerializationMethod(SerializationContext context, Type enumType, EnumMemberSerializationMethod enumMemberSerializationMethod)
        {
            // Default gives ByName here in every case, and the context and enum type are not
            // looked at. In MsgPack.Cli, Default follows the enum's MessagePackEnum attribute, or
            // else the context's enum serialization option.
            return enumMemberSerializationMethod == EnumMemberSerializationMethod.ByUnderlyingValue ? EnumSerializationMethod.ByUnderlyingValue : EnumSerializationMethod.ByName;
        }
    }

    public abstract class EnumMessagePackSerializer<TEnum> : MessagePackSerializer<TEnum> where TEnum : struct
    {
        private readonly EnumSerializationMethod _method;

        protected EnumMessagePackSerializer(SerializationContext ownerContext, EnumSerializationMethod serializationMethod) : base(ownerContext)
        {
            _method = serializationMethod;
        }

        protected override void PackToCore(Packer packer, TEnum objectTree)
        {
            if (_method == EnumSerializationMethod.ByName)
            {
                packer.PackString(objectTree.ToString());
            }
            else
            {
                PackUnderlyingValueTo(packer, objectTree);
            }
        }

        // Reads a member name or an underlying value, whichever the data holds.
        protected override TEnum UnpackFromCore(Unpacker unpacker)
        {
            var name = unpacker.LastReadData.Value as string;
            return name != null ? (TEnum)Enum.Parse(typeof(TEnum), name, false) : UnpackFromUnderlyingValue(unpacker.LastReadData);
        }

        protected abstract void PackUnderlyingValueTo(Packer packer, TEnum enumValue);

        protected abstract TEnum UnpackFromUnderlyingValue(MessagePackObject messagePackObject);
    }

    /// <summary>
    /// The body is empty here, so a schema carries no settings. The MsgPack.Cli class holds
    /// settings such as the target type and the polymorphism rules.
    /// </summary>
    public class PolymorphismSchema
    {
    }
}
