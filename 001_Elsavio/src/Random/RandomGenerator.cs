/*
 * Wraps one System.Random that every member shares, giving bounded integers, scaled floats,
 * probability checks and a uniform pick from a sequence.
 */
using System;
using System.Collections.Generic;
using UniLinq;
namespace Elsavio.Random
{
    public class RandomGenerator : IRandomGenerator
    {
        private System.Random _random;

        public RandomGenerator()
        {
            this._random = new System.Random();
        }

        public int GenerateInt(int max)
        {
            return this._random.Next(max);
        }

        public float GenerateFloat(int max = 1)
        {
            return (float)(this._random.NextDouble() * max);
        }

        public float GenerateFloat(float max)
        {
            return (float)(this._random.NextDouble() * max);
        }

        /// <summary>
        /// NextDouble lies in [0, 1), so 0.25 passes about a quarter of calls, 0 never passes, and
        /// 1 always passes.
        /// </summary>
        public bool Lot(float probability)
        {
            return GenerateFloat(1) < probability;
        }

        /// <summary>
        /// Arrays are used as they are and other sequences are copied once; an empty sequence gives
        /// index 0 and the access throws.
        /// </summary>
        public T Lot<T>(IEnumerable<T> targets)
        {
            T[] array = (targets as T[] ?? targets.ToArray<T>());
            int num = _random.Next(array.Length);
            return array[num];
        }
    }
}
