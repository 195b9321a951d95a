/*
 * Finds every concrete type in this assembly that shares this class's namespace and derives from a
 * closed MessagePackSerializer<T>. It builds each one with the given context and registers it for
 * T. Each such type must have a public constructor that takes the SerializationContext, or
 * Activator.CreateInstance throws.
 */
using System;
using MsgPack.Serialization;

namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    /// 生成済みシリアライザを全てコンテキストに登録する。起動時に一度だけ呼ぶ。
    /// </summary>
    public static class SerializerRegistration
    {
        public static void RegisterAll(SerializationContext context)
        {
            foreach (var type in typeof(SerializerRegistration).Assembly.GetTypes())
            {
                if (type.Namespace != typeof(SerializerRegistration).Namespace || type.IsAbstract)
                {
                    continue;
                }
                // Walks up the inheritance chain, so a serializer that derives from
                // MessagePackSerializer<T> through intermediate classes is still found.
                for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                {
                    if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(MessagePackSerializer<>))
                    {
                        context.Serializers.Register(baseType.GetGenericArguments()[0], (MessagePackSerializer)Activator.CreateInstance(type, context));
                        // Stops at the first generic serializer base, so each type is registered
                        // at most once.
                        break;
                    }
                }
            }
        }
    }
}
