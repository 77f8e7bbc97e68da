/*
 * Prints sample results from the toolbox: four interpolation curves between 10 and 20 at several
 * alphas, a pool of capacity 2 that is popped past its size and then given an item back, two enum
 * picks from the same seed, and draws from one seeded generator.
 */
using System;
using Torrarex.Toolbox;

namespace Torrarex.Toolbox.Example
{
    public class Item : IPoolable
    {
        /// <summary>
        /// Counts calls to Initialize, so the printed output shows how many times this instance was
        /// initialized.
        /// </summary>
        public int Initialized;

        public void Initialize()
        {
            this.Initialized++;
        }
    }

    public enum Color
    {
        Red,
        Green,
        Blue
    }

    public class Program
    {
        public static void Main()
        {
            foreach (float alpha in new float[] { 0f, 0.25f, 0.5f, 1f })
            {
                Console.WriteLine("alpha " + alpha + ": Linear " + Interpolation.Linear(10, 20, alpha)
                    + ", EaseIn " + Interpolation.EaseIn(10, 20, alpha)
                    + ", EaseOut " + Interpolation.EaseOut(10, 20, alpha)
                    + ", EaseInOut " + Interpolation.EaseInOut(10, 20, alpha));
            }

            Pool<Item> pool = new Pool<Item>(2);
            Item first = pool.Pop();
            pool.Pop();
            // This third pop goes past the capacity given to the constructor.
            pool.Pop();
            pool.Add(first);
            Console.WriteLine("given back and popped again: " + ReferenceEquals(first, pool.Pop()) + ", initialized " + first.Initialized + " times");

            Console.WriteLine("RandomEnum with seed 42: " + RandomEnum.GetRandomEnum<Color>(42) + ", " + RandomEnum.GetRandomEnum<Color>(42));

            PseudoRandom random = new PseudoRandom(12345);
            Console.WriteLine("GetNext32(100): " + random.GetNext32(100) + ", " + random.GetNext32(100) + ", " + random.GetNext32(100));
            Console.WriteLine("GetNextRandomBytes(4): " + string.Join(", ", random.GetNextRandomBytes(4)));
        }
    }
}
