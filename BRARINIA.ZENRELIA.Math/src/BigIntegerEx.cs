/*
 * Extension helpers for BigInteger: the digit sum and the digit count both work on the decimal
 * string, and Rand builds a random value one decimal digit at a time.
 */
using System;
using System.Numerics;

namespace BRARINIA.ZENRELIA.Math
{
    public static class BigIntegerEx
    {
        public static BigInteger SumOfDigits(this BigInteger b)
        {
            var s = BigInteger.Abs(b).ToString();

            BigInteger res = 0;
            foreach (var c in s)
            {
                // Abs removed the sign, so every character is a digit; for example, -123 gives
                // 1+2+3 = 6.
                res += (c - '0');
            }

            return res;
        }

        public static BigInteger Length(this BigInteger b)
        {
            return b.ToString().Length;
        }

        public static BigInteger Rand(int digits)
        {
            var rnd = new Random();
            BigInteger res = rnd.Next(10);
            for (var i = 1; i < digits; ++i)
            {
                res = 10 * res + rnd.Next(10);
            }

            return res;
        }
    }
}
