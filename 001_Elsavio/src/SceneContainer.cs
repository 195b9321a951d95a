/*
 * Holds one static Container for scene-scoped objects. Register stores a factory for a type, Get
 * and Contains look types up, and Clear swaps in an empty Container, which drops every earlier
 * registration.
 */
using System;

namespace Elsavio
{
    public class SceneContainer
    {
        static Container _container = new Container();

        /// <summary>
        /// 指定した型が登録されているかを返します。
        /// </summary>
        public static bool Contains<T>()
        {
            return _container.Contains<T>();
        }

        /// <summary>
        /// 指定した型のインスタンスを返します。
        /// </summary>
        public static T Get<T>()
        {
            return _container.Get<T>();
        }

        public static void Register<T>(Func<T> factory)
        {
            _container.SetFactory<T>(factory);
        }

        /// <summary>
        /// Both shortcuts look up by the interface type, so they find only what was registered
        /// under that exact interface.
        /// </summary>
        public static Elsavio.TimeUtil.ITimeHandler GetTimeHandler()
        {
            return Get<Elsavio.TimeUtil.ITimeHandler>();
        }

        public static Elsavio.WebApi.IWebApiRequester GetWebApiRequester()
        {
            return Get<Elsavio.WebApi.IWebApiRequester>();
        }

        public static void Clear()
        {
            // References already obtained through Get are not affected; only later lookups see the
            // empty container.
            _container = new Container();
        }
    }
}
