/*
 * xUnit tests that pin down the toolbox's behaviour: interpolation endpoints and midpoints, pool
 * reuse and growth, repeatable seeded enum picks, and the range, coverage, repeatability and
 * ordering of the pseudo-random generator. Each test builds its own objects, so the tests share no
 * state except the console output stream, which the pool test redirects and then restores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Torrarex.Toolbox.Tests
{
    public class ToolboxTests
    {
        public class Item : IPoolable
        {
            /// <summary>
            /// Counts Initialize calls, so tests can check when the pool reinitializes an item.
            /// </summary>
            public int Initialized;

            public void Initialize()
            {
                this.Initialized++;
            }
        }

        public enum Three
        {
            First,
            Second,
            Third
        }

        [Fact]
        public void InterpolationCurvesMeetTheEndsAndFollowTheirFormulas()
        {
            Interpolation.Interp[] curves = { Interpolation.Linear, Interpolation.EaseIn, Interpolation.EaseOut, Interpolation.EaseInOut };
            // Expected values at alpha 0.5, in the same order as curves; every curve must also
            // return 10 at alpha 0 and 20 at alpha 1, to three decimal places.
            float[] halfway = { 15f, 17.071f, 12.929f, 15f };

            for (int i = 0; i < curves.Length; i++)
            {
                Assert.Equal(10f, curves[i](10f, 20f, 0f), 3);
                Assert.Equal(20f, curves[i](10f, 20f, 1f), 3);
                Assert.Equal(halfway[i], curves[i](10f, 20f, 0.5f), 3);
            }
        }

        [Fact]
        public void PoolHandsOutItsItemsThenGrowsWithAWarningAndTakesItemsBack()
        {
            Pool<Item> pool = new Pool<Item>(2);
            Item first = pool.Pop();
            Item second = pool.Pop();
            Assert.NotSame(first, second);
            Assert.Equal(1, first.Initialized);
            Assert.Equal(1, second.Initialized);

            // The third pop exceeds capacity 2 and writes a warning to standard output; the writer
            // is swapped to capture it and restored in finally, so a failing pop still leaves the
            // console intact.
            TextWriter previous = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Item grown;
            try
            {
                grown = pool.Pop();
            }
            finally
            {
                Console.SetOut(previous);
            }
            Assert.NotSame(first, grown);
            Assert.NotSame(second, grown);
            Assert.Equal(1, grown.Initialized);
            Assert.Equal("WARNING: " + typeof(Item) + " pool forced to grow" + Environment.NewLine, output.ToString());

            // Returning an item makes the next pop hand back that same instance, with Initialize
            // run a second time.
            pool.Add(first);
            Assert.Same(first, pool.Pop());
            Assert.Equal(2, first.Initialized);
        }

        [Fact]
        public void RandomEnumRepeatsForASeedAndReachesEveryMember()
        {
            Assert.Equal(RandomEnum.GetRandomEnum<Three>(7), RandomEnum.GetRandomEnum<Three>(7));

            HashSet<Three> seen = new HashSet<Three>();
            // Two hundred seeds must between them yield all three members.
            for (int seed = 1; seed <= 200; seed++)
            {
                seen.Add(RandomEnum.GetRandomEnum<Three>(seed));
            }
            Assert.Equal(3, seen.Count);

            Assert.True(Enum.IsDefined(typeof(Three), RandomEnum.GetRandomEnum<Three>()));
        }

        [Fact]
        public void PseudoRandomRepeatsForASeedStaysBelowItsMaximumAndReachesEveryValue()
        {
            PseudoRandom random = new PseudoRandom(12345);
            HashSet<uint> seen = new HashSet<uint>();
            // A thousand draws below 10 must hit all ten values.
            for (int i = 0; i < 1000; i++)
            {
                uint value = random.GetNext32(10);
                Assert.True(value < 10);
                seen.Add(value);
            }
            Assert.Equal(10, seen.Count);

            PseudoRandom again = new PseudoRandom(12345);
            PseudoRandom other = new PseudoRandom(12345);
            // Two generators built from the same seed must produce the same sequence.
            for (int i = 0; i < 100; i++)
            {
                Assert.Equal(again.GetNext32(uint.MaxValue), other.GetNext32(uint.MaxValue));
            }
        }

        [Fact]
        public void PseudoRandomBytesAdvanceTheGeneratorByTheirFirstValueOnly()
        {
            PseudoRandom random = new PseudoRandom(12345);
            uint[] bytes = random.GetNextRandomBytes(4);

            // After the bytes call, the next three full-range draws equal the returned values in
            // reverse order, from index 2 down to 0.
            Assert.Equal(bytes[2], random.GetNext32(uint.MaxValue));
            Assert.Equal(bytes[1], random.GetNext32(uint.MaxValue));
            Assert.Equal(bytes[0], random.GetNext32(uint.MaxValue));
        }
    }
}
