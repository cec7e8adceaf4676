/*
 * Generates pseudo-random 32-bit values with a WELL512-style recurrence over a shared static
 * 16-word state, seeded once from System.Random using clock ticks; ranged overloads reduce the
 * output by modulo.
 */
using System;

public class Well512
{
	static uint[] state;
	static uint index;

	static Well512()
	{
		state = new uint[16];
		index = 0;
		Random rd = new Random ((int) DateTime.Now.Ticks);

		
		for (int i = 0; i < 16; ++i)
		{
			state[i] = (uint)rd.Next();

		}
	}

	internal static uint Next(int minValue, int maxValue)
	{
		return (uint) (Next () % (maxValue - minValue) + minValue);
	}

	public static uint Next(uint maxValue)
	{
		return Next() % maxValue;
	}

	public static uint Next()
	{
		
		uint a, b, c, d;
		a = state[index];
		c = state[(index + 13) & 15];
		b = a ^ c ^ (a << 16) ^ (c << 15);
		c = state[(index + 9) & 15];
		c ^= (c >> 11);
		a = state[index] = b ^ c;
		d = a ^ ((a << 5) & 0xda442d24U);
		// Adding 15 and masking with 15 steps the index back one slot, wrapping 0 to 15.
		index = (index + 15) & 15;
		a = state[index];
		state[index] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);
		return state[index];
	}
}
