using System;

namespace Torrarex.Toolbox
{
    /// <summary>
    /// A pseudorandom number generator based on Marsaglia's multiply-with-carry method.
    /// http://www.codeproject.com/KB/recipes/C____Random_Number.aspx
    /// </summary>
    /// <remarks>
    /// This generator uses George Marsaglia's MWC algorithm to produce an unsigned integer.
    /// </remarks>
    public class PseudoRandom :Random
    {
        /// <summary>
        /// Instantiates a new instance of the PseudoRandom class using the specified seed value
        /// as the starting point of the pseudorandom sequence.
        /// </summary>
        /// <param name="seed">The starting point of the pseudorandom sequence.</param>
        public PseudoRandom(UInt32 seed)
            : this(new UInt64[] { seed }, seed, 64, 987657110u)
        {
        }
        
        /// <summary>
        /// The base Random is seeded from the low 31 bits of carry and fills every seed slot past
        /// those given. r must be a power of two for the index mask; the public constructor passes
        /// 64.
        /// </summary>
        private PseudoRandom(UInt64[] seeds, UInt64 carry, UInt32 r, UInt64 multiplier)
            : base((int)(carry & Int32.MaxValue))
        {
            this.NumSeeds = r;
            this.Multiplier = multiplier;
            this.Seeds = new UInt64[r];

            if(null == seeds || seeds.Length == 0)
            {
                // ensures that Seeds[0] != 0, otherwise the algorithm breaks.
                seeds = new UInt64[] { (ulong)DateTime.Now.Millisecond };
            }

            // Carry stays below the multiplier, so with 987657110 the product in GetNext32 fits:
            // 987657110 * (2^32 - 1) + carry < 987657110 * 2^32 < 2^64.
            this.Carry = (carry & UInt32.MaxValue) % multiplier;

            for (UInt32 i = 0; i < r; ++i)
            {
                // Caller seeds come first: seed 5 gives Seeds[0] = 5 and Carry = 5.
                if (i < seeds.Length)
			    {
                    this.Seeds[i] = seeds[i] & UInt32.MaxValue;
                }
                else
                {
                    this.Seeds[i] = ((uint)base.Next()) & UInt32.MaxValue;
                }
        
                if (this.Seeds[i] == UInt32.MaxValue)
                {
                    // Seed[i] must not be 2^32-1, otherwise x[i]=(2^32-1) will in step i+1 cause
                    // the addition of an otherwise 0 carry wil cause overflow.
                    this.Seeds[i] = 1;
                }
            }
        }

        /// <summary>
        /// Gets a sequence of random values; only the first value advances the generator's state.
        /// </summary>
        /// <returns>An array of <paramref name="b"/> unsigned 32-bit random values.</returns>
        public UInt32[] GetNextRandomBytes(int b)
        {
            // b must be at least 1; with 0 the write to result[b - 1] throws.
            UInt32[] result = new UInt32[b];
            UInt32 savedN = 0;
            UInt64 carry = 0;
            UInt64[] seeds = new UInt64[NumSeeds];

            result[b - 1] = this.GetNext32(UInt32.MaxValue);

            // The snapshot is taken after the first draw, so only that draw persists. With b = 3
            // and draws x1, x2, x3, the result is [x3, x2, x1], and the next call starts with x2.
            carry = this.Carry;
            savedN = this.N;
            this.Seeds.CopyTo(seeds, 0);
      
            for (int i = b - 2; i >= 0; --i)
            {
                result[i] = this.GetNext32(UInt32.MaxValue);
            }

            this.Carry = carry;
            this.N = savedN;
            seeds.CopyTo(this.Seeds, 0);

            return result;
        }

        /// <summary>
        /// Returns a non-negative random number.
        /// </summary>
        /// <returns>A 32-bit unsigned integer greater than or equal to zero and less than <paramref name="maxValue"/>.</returns>
        public UInt32 GetNext32(UInt32 maxValue)
        {
            UInt64 product  = this.Multiplier * Seeds[N] + Carry;
            UInt64 carryPrevious = product >> 32;
            Carry = carryPrevious + (((product & UInt32.MaxValue) >= UInt32.MaxValue - carryPrevious) ? 1u: 0u);
            // Only the low 32 bits are kept, so each stored seed stays below 2^32 like those set
            // in the constructor.
            Seeds[N] = ((UInt32.MaxValue - 1u) - (product & UInt32.MaxValue) - ((UInt64)((Int64)Carry - (Int64)carryPrevious) << 32) - Carry) & UInt32.MaxValue;
            UInt64 r = Seeds[N];

            N = (N + 1) & (NumSeeds - 1);

            // maxValue must be nonzero or the modulo throws; with UInt32.MaxValue, that value
            // itself is never returned.
            return (uint)r % maxValue;
        }

        /// <summary>
        /// The current carry of the multiply-with-carry algorithm.
        /// </summary>
        private UInt64 Carry;

        /// <summary>
        /// The number of seed values stored in the Seeds array.
        /// </summary>
        private UInt32 NumSeeds;

        /// <summary>
        /// Intermediate storage for generated seed values.
        /// </summary>
        private UInt64[] Seeds;

        /// <summary>
        /// The multiplier to use for the next random number.
        /// </summary>
        private UInt64 Multiplier;

        /// <summary>
        /// The index of the next seed value to use.
        /// </summary>
        /// <remarks>
        /// The index wraps around by masking with NumSeeds - 1 instead of
        /// comparing against the length, so NumSeeds must be a power of two.
        /// </remarks>
        private UInt32 N;
    }

    internal class PseudoRandomOld
    {
        /// <summary>
        /// Initializes a new instance of the PseudoRandom class using the specified seed value as the starting point
        /// of the pseudorandom sequence.
        /// </summary>
        /// <param name="randomSeed">The starting point of the pseudorandom sequence.</param>
        public PseudoRandomOld(uint randomSeed)
        {
            this.Seed = new uint[8];
            this.Index = 0;

            for (uint i = 0; i < 8; ++i)
            {
                // Each slot is derived from the previous one, and adding i + 1 keeps a zero seed
                // from giving all zeros: seed 0 gives Seed[0] = 1.
                this.Seed[i] = randomSeed = (uint)(1812433253UL * (randomSeed ^ (randomSeed >> 30)) + i + 1U);
            }
        }

        /// <summary>
        /// Gets a sequence of random values; only the first value advances the generator's state.
        /// </summary>
        /// <returns>An array of <paramref name="b"/> unsigned 32-bit random values.</returns>
        public uint[] GetNextRandomBytes(int b)
        {
            uint savedIndex = 0;
            uint[] seed = new uint[8];
            uint[] result = new uint[b];

            // As in the newer class, b must be at least 1, and only this first draw stays in the
            // state.
            result[b - 1] = this.GetNext32(UInt32.MaxValue);

            savedIndex = this.Index;
            this.Seed.CopyTo(seed, 0);

            for (int i = b - 2; i >= 0; --i)
            {
                result[i] = this.GetNext32(UInt32.MaxValue);
            }

            this.Index = savedIndex;
            seed.CopyTo(this.Seed, 0);

            return result;
        }

        /// <summary>
        /// Returns a non-negative random number.
        /// </summary>
        /// <returns>A 32-bit unsigned integer greater than or equal to zero and less than <paramref name="maxValue"/>.</returns>
        public uint GetNext32(uint maxValue)
        {
            // Index walks the 8 slots through & 7. Each call reads Seed[Index] and then overwrites
            // only that slot.
            uint num = this.Seed[(Index + 7) & 7];
            num ^= num << 13;
            uint result = num ^ (num << 9);
            num = this.Seed[(Index + 4) & 7];
            result ^= num ^ (num << 7);
            num = this.Seed[(Index + 3) & 7];
            result ^= num ^ (num >> 3);
            num = this.Seed[(Index + 1) & 7];
            result ^= num ^ (num >> 10);
            num = this.Seed[Index];
            num ^= (num >> 7);
            result ^= num ^ (num << 24);
            this.Seed[Index] = result;
            this.Index = (this.Index + 1) & 7;

            // A maxValue of 0 throws on the modulo.
            return result % maxValue;
        }

        /// <summary>
        /// The index of the current position in the seed state.
        /// </summary>
        private uint Index;

        /// <summary>
        /// Contains the state values used to generate a new pseudorandom number.
        /// </summary>
        private uint[] Seed;

    }
}
