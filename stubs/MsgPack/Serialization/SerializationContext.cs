// Stand-in for MsgPack.Cli (not served): SerializationContext with registered serializers, else reflection ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MsgPack.Serialization
{
    public class SerializationContext
    {
        private static readonly SerializationContext _default = new SerializationContext();
        private readonly Dictionary<Type, MessagePackSerializer> _built = new Dictionary<Type, MessagePackSerializer>();

        public SerializationContext()
        {
            Serializers = new SerializerRepository();
        }

        public static SerializationContext Default
        {
            get { return _default; }
        }

        public SerializerRepository Serializers { get; private set; }

        public MessagePackSerializer<T> GetSerializer<T>()
        {
            return (MessagePackSerializer<T>)GetSerializer(typeof(T));
        }

        // The parameter (a PolymorphismSchema or an EnumSerializationMethod) changes nothing here:
        // enums go by name, and no schema is ever given.
        public MessagePackSerializer<T> GetSerializer<T>(object providerParameter)
        {
            return GetSerializer<T>();
        }

        public MessagePackSerializer GetSerializer(Type targetType)
        {
            var serializer = Serializers.Find(targetType);
            if (serializer != null)
            {
                return serializer;
            }
            lock (_built)
            {
                if (!_built.TryGetValue(targetType, out serializer))
                {
                    var generic = targetType.IsEnum ? typeof(DefaultEnumSerializer<>) : typeof(ReflectionSerializer<>);
                    serializer = (MessagePackSerializer)Activator.CreateInstance(generic.MakeGenericType(targetType), this);
                    _built[targetType] = serializer;
                }
            }
            return serializer;
        }
    }

    public class SerializerRepository
    {
        private readonly Dictionary<Type, MessagePackSerializer> _serializers = new Dictionary<Type, MessagePackSerializer>();

        public bool Register<T>(MessagePackSerializer<T> serializer)
        {
            return Register(typeof(T), serializer);
        }

        // False when the type already has one.
        public bool Register(Type targetType, MessagePackSerializer serializer)
        {
            // A null serializer fails this test, so here it raises an ArgumentException.
            // MsgPack.Cli throws ArgumentNullException for a null serializer.
            if (!typeof(MessagePackSerializer<>).MakeGenericType(targetType).IsInstanceOfType(serializer))
            {
                throw new ArgumentException("The serializer is not for " + targetType + ".");
            }
            lock (_serializers)
            {
                if (_serializers.ContainsKey(targetType))
                {
                    return false;
                }
                _serializers.Add(targetType, serializer);
                return true;
            }
        }

        internal MessagePackSerializer Find(Type targetType)
        {
            lock (_serializers)
            {
                MessagePackSerializer serializer;
                return _serializers.TryGetValue(targetType, out serializer) ? serializer : null;
            }
        }
    }

    internal class DefaultEnumSerializer<TEnum> : EnumMessagePackSerializer<TEnum> where TEnum : struct
    {
        public DefaultEnumSerializer(SerializationContext context) : base(context, EnumSerializationMethod.ByName)
        {
        }

        protected override void PackUnderlyingValueTo(Packer packer, TEnum enumValue)
        {
            packer.PackScalar(Convert.ChangeType(enumValue, Enum.GetUnderlyingType(typeof(TEnum))));
        }

        protected override TEnum UnpackFromUnderlyingValue(MessagePackObject messagePackObject)
        {
            return (TEnum)Enum.ToObject(typeof(TEnum), messagePackObject.As(Enum.GetUnderlyingType(typeof(TEnum))));
        }
    }

    // A type with no registered serializer: scalars, DateTime (an Int64 of Unix-epoch milliseconds), Nullable, arrays, List<T>, Dictionary<K, V>, and
    // classes as an array of their public properties and fields sorted by name, as MsgPack.Cli packs them
    // (read from such an array or from a map keyed by member name).
    internal class ReflectionSerializer<T> : MessagePackSerializer<T>
    {
        private static readonly Type _type = typeof(T);
        private static readonly Type _nullableOf = Nullable.GetUnderlyingType(_type);
        private static readonly bool _isScalar = _type.IsPrimitive || _type == typeof(string) || _type == typeof(byte[]);
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly bool _isDictionary = _type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(Dictionary<,>);
        private static readonly bool _isList = _type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>);
        private static readonly Type _itemType = _type.IsArray ? _type.GetElementType() : _isList ? _type.GetGenericArguments()[0] : null;
        private List<MemberInfo> _members;

        public ReflectionSerializer(SerializationContext context) : base(context)
        {
        }

        private List<MemberInfo> Members
        {
            get
            {
                if (_members == null)
                {
                    var byName = new Dictionary<string, MemberInfo>();
                    foreach (var property in _type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (property.GetGetMethod() != null && property.GetIndexParameters().Length == 0 && !byName.ContainsKey(property.Name))
                        {
                            byName.Add(property.Name, property);
                        }
                    }
                    foreach (var field in _type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (!byName.ContainsKey(field.Name)) byName.Add(field.Name, field);
                    }
                    var members = new List<MemberInfo>(byName.Values);
                    members.Sort((a, b) => StringComparer.OrdinalIgnoreCase.Compare(a.Name, b.Name));
                    _members = members;
                }
                return _members;
            }
        }

        protected override void PackToCore(Packer packer, T objectTree)
        {
            object value = objectTree;
            if (_nullableOf != null)
            {
                OwnerContext.GetSerializer(_nullableOf).PackObject(packer, value);
            }
            else if (_isScalar)
            {
                packer.PackScalar(value);
            }
            else if (_type == typeof(DateTime))
            {
                packer.Pack((long)((DateTime)value).ToUniversalTime().Subtract(_epoch).TotalMilliseconds);
            }
            else if (_isDictionary)
            {
                var arguments = _type.GetGenericArguments();
                var dictionary = (IDictionary)value;
                packer.PackMapHeader(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    OwnerContext.GetSerializer(arguments[0]).PackObject(packer, entry.Key);
                    OwnerContext.GetSerializer(arguments[1]).PackObject(packer, entry.Value);
                }
            }
            else if (_itemType != null)
            {
                var list = (IList)value;
                packer.PackArrayHeader(list.Count);
                foreach (var item in list)
                {
                    OwnerContext.GetSerializer(_itemType).PackObject(packer, item);
                }
            }
            else
            {
                packer.PackArrayHeader(Members.Count);
                foreach (var member in Members)
                {
                    OwnerContext.GetSerializer(TypeOf(member)).PackObject(packer, GetValue(member, value));
                }
            }
        }

        protected override T UnpackFromCore(Unpacker unpacker)
        {
            if (_nullableOf != null)
            {
                return (T)OwnerContext.GetSerializer(_nullableOf).UnpackObject(unpacker);
            }
            if (_isScalar)
            {
                return (T)unpacker.LastReadData.As(_type);
            }
            if (_type == typeof(DateTime))
            {
                return (T)(object)_epoch.AddMilliseconds((long)unpacker.LastReadData.As(typeof(long)));
            }
            var count = UnpackHelpers.GetItemsCount(unpacker);
            if (_isDictionary)
            {
                var arguments = _type.GetGenericArguments();
                var dictionary = (IDictionary)Activator.CreateInstance(_type);
                for (var i = 0; i < count; i++)
                {
                    var key = ReadItem(unpacker, arguments[0], i);
                    dictionary[key] = ReadItem(unpacker, arguments[1], i);
                }
                return (T)dictionary;
            }
            if (_itemType != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(_itemType));
                for (var i = 0; i < count; i++)
                {
                    list.Add(ReadItem(unpacker, _itemType, i));
                }
                if (_isList)
                {
                    return (T)list;
                }
                var array = Array.CreateInstance(_itemType, count);
                list.CopyTo(array, 0);
                return (T)(object)array;
            }
            var result = Activator.CreateInstance(_type, true);
            var isArray = unpacker.IsArrayHeader;
            for (var i = 0; i < count; i++)
            {
                var member = isArray ? (i < Members.Count ? Members[i] : null) : FindMember((string)ReadItem(unpacker, typeof(string), i));
                var value = ReadItem(unpacker, member == null ? null : TypeOf(member), i);
                if (value != null)
                {
                    SetValue(member, result, value);
                }
            }
            return (T)result;
        }

        private static Type TypeOf(MemberInfo member)
        {
            var property = member as PropertyInfo;
            return property != null ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        private static object GetValue(MemberInfo member, object target)
        {
            var property = member as PropertyInfo;
            return property != null ? property.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
        }

        // A property without a setter is left as it is.
        private static void SetValue(MemberInfo member, object target, object value)
        {
            var property = member as PropertyInfo;
            if (property == null) ((FieldInfo)member).SetValue(target, value);
            else if (property.GetSetMethod(true) != null) property.SetValue(target, value, null);
        }

        private MemberInfo FindMember(string name)
        {
            var found = Members.Find(m => m.Name == name);
            return found ?? Members.Find(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        // Reads the next entry as the given type; with no type, skips it.
        private object ReadItem(Unpacker unpacker, Type type, int index)
        {
            if (!unpacker.Read())
            {
                throw SerializationExceptions.NewMissingItem(index);
            }
            if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
            {
                return type == null ? null : OwnerContext.GetSerializer(type).UnpackObject(unpacker);
            }
            using (var subtree = unpacker.ReadSubtree())
            {
                return type == null ? null : OwnerContext.GetSerializer(type).UnpackObject(subtree);
            }
        }
    }
}
