// Stand-in for the big-integer class that 002_NTRUGUI/src/RSA/RSA.cs and frmNTRUvsRSA were
// written against; no served package holds it under these calls. It has only the members they
// call and hands the arithmetic on to System.Numerics.BigInteger.
using System;
using Big = System.Numerics.BigInteger;

public class BigInteger
{
    private readonly Big value;

    private BigInteger(Big value)
    {
        this.value = value;
    }

    public BigInteger()
    {
    }

    public BigInteger(string digits, int radix)
    {
        foreach (char c in digits.ToLowerInvariant())
        {
            int digit = "0123456789abcdefghijklmnopqrstuvwxyz".IndexOf(c);
            if (digit < 0 || digit >= radix)
                throw new FormatException("'" + c + "' is not a digit in radix " + radix);
            value = value * radix + digit;
        }
    }

    /// <summary>An unsigned big-endian number.</summary>
    public BigInteger(byte[] data)
    {
        byte[] littleEndian = new byte[data.Length + 1];
        for (int i = 0; i < data.Length; i++)
            littleEndian[i] = data[data.Length - 1 - i];
        value = new Big(littleEndian);
    }

    public static implicit operator BigInteger(long value)
    {
        return new BigInteger(new Big(value));
    }

    public static BigInteger operator *(BigInteger a, BigInteger b)
    {
        return new BigInteger(a.value * b.value);
    }

    public static BigInteger operator -(BigInteger a, BigInteger b)
    {
        return new BigInteger(a.value - b.value);
    }

    /// <summary>The number of bits of the absolute value, without leading zeros.</summary>
    public int bitCount()
    {
        int bits = 0;
        for (Big v = Big.Abs(value); v > 0; v >>= 1)
            bits++;
        return bits;
    }

    public BigInteger modPow(BigInteger exponent, BigInteger modulus)
    {
        return new BigInteger(Big.ModPow(value, exponent.value, modulus.value));
    }

    public BigInteger modInverse(BigInteger modulus)
    {
        // Extended Euclid: t0 * value = r0 (mod modulus) holds throughout.
        Big r0 = modulus.value, r1 = Mod(value, modulus.value), t0 = 0, t1 = 1;
        while (r1 != 0)
        {
            Big q = r0 / r1, r = r0 - q * r1, t = t0 - q * t1;
            r0 = r1; r1 = r;
            t0 = t1; t1 = t;
        }
        if (r0 != 1)
            throw new ArithmeticException("No inverse exists");
        return new BigInteger(Mod(t0, modulus.value));
    }

    /// <summary>A random number of the given bits that shares no factor with this one.</summary>
    public BigInteger genCoPrime(int bits, Random rand)
    {
        while (true)
        {
            Big candidate = RandomBits(bits, rand);
            if (Big.GreatestCommonDivisor(candidate, value) == 1)
                return new BigInteger(candidate);
        }
    }

    /// <summary>A random odd number of the given bits that passes confidence Miller-Rabin rounds.</summary>
    public static BigInteger genPseudoPrime(int bits, int confidence, Random rand)
    {
        while (true)
        {
            Big candidate = RandomBits(bits, rand) | 1;
            if (IsProbablePrime(candidate, bits, confidence, rand))
                return new BigInteger(candidate);
        }
    }

    private static bool IsProbablePrime(Big n, int bits, int confidence, Random rand)
    {
        if (n < 4)
            return n > 1;
        Big d = n - 1;
        int s = 0;
        for (; d.IsEven; s++)
            d >>= 1;
        for (int round = 0; round < confidence; round++)
        {
            Big x = Big.ModPow(2 + Mod(RandomBits(bits, rand), n - 3), d, n);
            if (x == 1)
                continue;
            // Squaring past 1 stays 1, so a witness never reaches n - 1.
            for (int i = 1; i < s && x != n - 1; i++)
                x = x * x % n;
            if (x != n - 1)
                return false;
        }
        return true;
    }

    /// <summary>A random number of exactly the given bits: the top one is set.</summary>
    private static Big RandomBits(int bits, Random rand)
    {
        byte[] bytes = new byte[(bits + 7) / 8 + 1];
        rand.NextBytes(bytes);
        bytes[bytes.Length - 1] = 0;
        return (new Big(bytes) & ((Big.One << bits) - 1)) | (Big.One << (bits - 1));
    }

    private static Big Mod(Big a, Big m)
    {
        return (a % m + m) % m;
    }
}
