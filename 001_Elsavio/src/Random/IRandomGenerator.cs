/*
 * Declares random draws: bounded integers and floats, a probability check, and picking one element
 * from a sequence.
 */
using System.Collections.Generic;

namespace Elsavio.Random
{
    public interface IRandomGenerator
    {
        int GenerateInt(int max);
        float GenerateFloat(int max = 1);
        float GenerateFloat(float max);
        bool Lot(float probability);
        T Lot<T>(IEnumerable<T> targets);
    }
}
