/*
 * Tests the MessagePack serializers the game generates. Sample builds a value of any type with
 * non-default members by reflection, and Describe flattens a value into comparable text. RoundTrip
 * packs and unpacks a value through whichever serializer the default context holds. After StartUp
 * has registered the generated serializers, one test runs each of them through these three
 * helpers. Another checks that a map-layout payload and the array layout the serializer writes
 * give the same object, and the last drives debug requesters against the Harness.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Elsavio.Core.WebApi.Response.Error;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.MessagePackSerializers;
using MsgPack;
using MsgPack.Serialization;
using UniRx;
using Xunit;

namespace Elsavio.Tests
{
    public class SerializerTests
    {
        /// <summary>A value of the type with every member set to something other than its default.</summary>
        private static object Sample(Type type, int depth)
        {
            // Nullable wrappers are unwrapped, so an int? gets the same sample as an int rather
            // than null.
            var nullable = Nullable.GetUnderlyingType(type);
            if (nullable != null) return Sample(nullable, depth);
            if (type == typeof(string)) return "s" + depth;
            if (type == typeof(bool)) return true;
            if (type.IsEnum)
            {
                var values = Enum.GetValues(type);
                // Takes the last declared value; an enum with no declared values falls back to
                // zero.
                return values.Length == 0 ? Enum.ToObject(type, 0) : values.GetValue(values.Length - 1);
            }
            // Numbers are depth + 3 and so never zero: an int member of the root (depth 1) gets 4,
            // and one nested a level deeper gets 5.
            if (type.IsPrimitive) return Convert.ChangeType(depth + 3, type);
            if (type.IsArray)
            {
                // Arrays hold one element down to depth 2 and none deeper, which stops recursion
                // through types that contain themselves.
                var array = Array.CreateInstance(type.GetElementType(), depth > 2 ? 0 : 1);
                if (array.Length > 0) array.SetValue(Sample(type.GetElementType(), depth + 1), 0);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                if (depth <= 2) list.Add(Sample(type.GetGenericArguments()[0], depth + 1));
                return list;
            }
            // && binds before ||, so abstract types and reference types without a parameterless
            // constructor get null, while structs are always created.
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null && !type.IsValueType) return null;
            var value = Activator.CreateInstance(type);
            // Properties with non-public setters are filled too, since GetSetMethod(true) finds
            // them; indexers are skipped.
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0))
            {
                // Past depth 3, members keep their defaults, which bounds the object graph.
                if (depth <= 3) property.SetValue(value, Sample(property.PropertyType, depth + 1), null);
            }
            return value;
        }

        /// <summary>Every readable member, as text, so two values can be compared whole.</summary>
        private static string Describe(object value)
        {
            if (value == null) return "null";
            var type = value.GetType();
            // The type name goes in with the value, so an int 4 and a long 4 describe differently.
            if (value is string || type.IsPrimitive || type.IsEnum) return type.Name + ":" + value;
            // Strings were handled above, so only collections reach here; their elements are
            // described in order.
            if (value is IEnumerable) return "[" + string.Join(",", ((IEnumerable)value).Cast<object>().Select(Describe)) + "]";
            // Properties are sorted by name so the text does not depend on reflection order.
            return "{" + string.Join(",", type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.Name).Select(p => p.Name + "=" + Describe(p.GetValue(value, null)))) + "}";
        }

        private static object RoundTrip(Type type, object value)
        {
            // GetSerializer(Type) returns the non-generic base, so the typed UnpackSingleObject is
            // found on MessagePackSerializer<T> by reflection and invoked on the same instance
            // with the packed bytes.
            var serializer = SerializationContext.Default.GetSerializer(type);
            var stream = new MemoryStream();
            serializer.Pack(stream, value);
            var generic = typeof(MessagePackSerializer<>).MakeGenericType(type);
            return generic.GetMethod("UnpackSingleObject").Invoke(serializer, new object[] { stream.ToArray() });
        }

        /// <summary>The game's start-up (GlobalContainer's first use) registers the generated serializers.</summary>
        private static void StartUp()
        {
            // A static constructor runs at most once per AppDomain, so later calls do nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GlobalContainer).TypeHandle);
        }

        [Fact]
        public void EveryGeneratedSerializerRoundTripsItsType()
        {
            StartUp();
            var count = 0;
            foreach (var serializer in typeof(SerializerRegistration).Assembly.GetTypes().Where(t => t.Namespace == typeof(SerializerRegistration).Namespace && !t.IsAbstract))
            {
                var baseType = serializer.BaseType;
                while (baseType != null && !(baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(MessagePackSerializer<>))) baseType = baseType.BaseType;
                if (baseType == null) continue;
                var type = baseType.GetGenericArguments()[0];
                // The default context must hand back this generated class itself, not a serializer
                // it builds on its own.
                Assert.IsType(serializer, SerializationContext.Default.GetSerializer(type));
                var value = Sample(type, 0);
                Assert.Equal(Describe(value), Describe(RoundTrip(type, value)));
                count++;
            }
            // Requiring more than 50 keeps the test from passing when the namespace filter matches
            // nothing.
            Assert.True(count > 50, count + " generated serializers");
        }

        [Fact]
        public void ArrayAndMapLayoutsGiveTheSameObject()
        {
            StartUp();
            var error = new MemoryStream();
            // A map with named keys, written by hand; members absent from it stay at their
            // defaults.
            Packer.Create(error).PackMapHeader(3).PackString("UnderMaintenance").Pack(true).PackString("MaintenanceClosedAt").Pack(60L).PackString("OfficialWebsiteUrl").PackString("u");
            var fromMap = SerializationContext.Default.GetSerializer<GlobalError>().UnpackSingleObject(error.ToArray());
            var array = new MemoryStream();
            SerializationContext.Default.GetSerializer<GlobalError>().Pack(array, fromMap);
            // Re-packing writes a MessagePack fixarray header rather than a map header, so the
            // serializer packs by position while it still reads by key.
            Assert.Equal(0x9a, array.ToArray()[0]);
            Assert.Equal(Describe(fromMap), Describe(SerializationContext.Default.GetSerializer<GlobalError>().UnpackSingleObject(array.ToArray())));
            Assert.True(fromMap.UnderMaintenance);
            // The signed 60 written into the map reads back as an unsigned 60.
            Assert.Equal(60u, fromMap.MaintenanceClosedAt);
        }

        [Fact]
        public void TheDebugRequestersPostTheirFieldsAndTheDebugTimeReads()
        {
            using (var h = new Harness())
            {
                foreach (var path in new[] { "PlayerCharacterDebug/ChangeLevel", "PlayerCharacterDebug/ChangeActionLevel", "ArenaEventDebug/ArenaEventUpdteOwnRanking" })
                {
                    // Each debug post is answered with an empty object, because only the request
                    // fields are checked.
                    h.Answer(path, "{}");
                }
                h.Answer("TimeDebug/Get", "{'ServerTime': 1500000000000, 'DebugServerTime': 1500086400000, 'ModifyTime': 86400}");
                var server = h.Server;
                var done = new List<object>();
                ElsavioDebug.DebugCharacter.WebApiRequester.ChangeLevel(11, 40).Subscribe(done.Add);
                ElsavioDebug.DebugCharacter.WebApiRequester.ChangeActionLevel(11, 2, 7).Subscribe(done.Add);
                ElsavioDebug.DebugEvent.WebApiRequester.ArenaEventUpdteOwnRanking(3, 1, 9).Subscribe(done.Add);
                new ElsavioDebug.TimeDebug.TimeDebugRepository().Get().Subscribe(done.Add);
                // Waits for one emission from each of the four observables.
                Harness.RunUntil(() => done.Count == 4);

                var time = done.OfType<Core.WebApi.Response.Debug.TimeDebug>().Single();
                Assert.Equal(new DateTime(2017, 7, 15, 2, 40, 0, DateTimeKind.Utc), time.DebugServerTime);

                // ChangeLevel(11, 40) posts PlayerCharacterID 11 and Level 40 as text fields.
                var level = h.Requests("PlayerCharacterDebug/ChangeLevel").Single();
                Assert.Equal(new[] { "11", "40" }, new[] { level.Field("PlayerCharacterID"), level.Field("Level") });
                // ChangeActionLevel posts one field per argument, three in all.
                Assert.Equal(3, h.Requests("PlayerCharacterDebug/ChangeActionLevel").Single().Fields.Count);
                Assert.Equal("9", h.Requests("ArenaEventDebug/ArenaEventUpdteOwnRanking").Single().Field("Rank"));
            }
        }
    }
}
