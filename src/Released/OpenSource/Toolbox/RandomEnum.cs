/*
 * Returns a random member of enum T; a positive seed makes the pick repeatable, while zero or a
 * negative seed uses an unseeded Random.
 */
using System;

namespace Torrarex.Toolbox
{
    
    public class RandomEnum
    {
        public static T GetRandomEnum<T>(int seed = -1)
        {
            T[] values = (T[])Enum.GetValues(typeof(T));

            Random random = null;

            if (seed > 0)
            {
                random = new Random(seed);
            }
            else
            {
                random = new Random();
            }

            return values[random.Next(0, values.Length)];
        }
    }
}
