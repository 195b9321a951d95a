/*
 * Type-keyed locator: SetFactory registers how to build a T, and Get builds it on first request
 * and caches that one instance until Clear.
 */
using System;
using System.Collections.Generic;

namespace Elsavio
{
    public class Container
    {
        Dictionary<Type, Func<object>> _factories;
        Dictionary<Type, object> _instances;

        public Container()
        {
        	_factories = new Dictionary<Type, Func<object>> ();
        	_instances = new Dictionary<Type, object> ();
        }

        public void SetFactory<T>(Func<T> factory)
        {
            if (_factories.ContainsKey (typeof(T))) {
                _factories.Remove (typeof(T));	
            }
            _factories.Add (typeof(T), () => factory ());
        }

        /// <summary>
        /// True only after Get&lt;T&gt; has built an instance; a registered factory alone does not
        /// count.
        /// </summary>
        public bool Contains<T>()
        {
            return _instances.ContainsKey (typeof(T));
        }

        /// <summary>
        /// Once cached, later SetFactory calls for T do not replace the object; with no factory,
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public T Get<T>()
        {
            if (!_instances.ContainsKey (typeof(T))) {
                _instances.Add(typeof(T), _factories[typeof(T)]());
            } 
            return (T)_instances[typeof(T)];
        }

        public void Clear()
        {
            _factories.Clear ();
            _instances.Clear ();
        }
    }
}
