/*
 * Holds an RSA key pair and applies it to big integers. The constructors either generate new
 * primes for a requested bit length, derive n, fi, e and d from given hex primes, or load n, e and
 * d directly from hex strings or bytes. Each constructor sets keyLength and then derives the block
 * lengths from it. Encrypt and Decrypt raise a value to e or d modulo n, and a shared
 * cryptographic random source feeds prime and exponent generation.
 */
using System;
using System.Security.Cryptography;

namespace NTRU.GUI.RSA {
    public class RSA {
        public int keyLength, inBlockLength, outBlockLength;
        private BigInteger p, q, fi;
        public BigInteger n, e, d;

        private static readonly Random random = new CryptoRandom();

        /// <summary>
        /// The block lengths come from the requested length, not from the bit count of the n that
        /// is later generated.
        /// </summary>
        public RSA(int _keyLength, int confidence) {
            keyLength = _keyLength;
            GenBlockLength();
            p = new BigInteger();
            q = new BigInteger();
            n = new BigInteger();
            fi = new BigInteger();
            e = new BigInteger();
            d = new BigInteger();
            KeyGeneration(confidence);
        }

        public RSA(string _p, string _q) {
            p = new BigInteger(_p, 16);
            q = new BigInteger(_q, 16);
            n = p*q;
            fi = (p - 1)*(q - 1);
            keyLength = n.bitCount();
            GenBlockLength();
            e = fi.genCoPrime(keyLength/2, random);
            // d is the inverse of e modulo fi, so Decrypt undoes Encrypt for inputs below n.
            d = e.modInverse(fi);
        }

        public RSA(string _n, string _e, string _d) {
            n = new BigInteger(_n, 16);
            e = new BigInteger(_e, 16);
            d = new BigInteger(_d, 16);
            keyLength = n.bitCount();
            GenBlockLength();
        }

        public RSA(byte[] _n, byte[] _e, byte[] _d) {
            n = new BigInteger(_n);
            e = new BigInteger(_e);
            d = new BigInteger(_d);
            keyLength = n.bitCount();
            GenBlockLength();
        }

        private void KeyGeneration(int confidence) {
            p = BigInteger.genPseudoPrime(keyLength/2, confidence, random);
            q = BigInteger.genPseudoPrime(keyLength/2, confidence, random);
            fi = (p - 1)*(q - 1);
            n = p*q;
            e = fi.genCoPrime(keyLength/2, random);
            d = e.modInverse(fi);
        }

        /// <summary>
        /// Lengths are in bits. For example, 1024 gives 1016 in and 1024 out, and 1020 (remainder
        /// 4) gives 1016 in and 1024 out, so the output is rounded up to whole bytes.
        /// </summary>
        private void GenBlockLength() {
            if (keyLength%8 == 0) {
                inBlockLength = keyLength - 8;
                outBlockLength = keyLength;
            }
            else {
                inBlockLength = keyLength - keyLength%8;
                outBlockLength = keyLength + (8 - keyLength%8);
            }
        }

        public BigInteger Encrypt(BigInteger input) {
            return input.modPow(e, n);
        }

        public BigInteger Decrypt(BigInteger input) {
            return input.modPow(d, n);
        }

        private sealed class CryptoRandom : Random {
            private readonly RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();

            protected override double Sample() {
                var bytes = new byte[8];
                provider.GetBytes(bytes);
                // Keeps the top 53 of the 64 random bits and divides by 2^53, giving a double in
                // [0, 1).
                return (BitConverter.ToUInt64(bytes, 0) >> 11)/(double) (1UL << 53);
            }

            public override int Next() {
                // Because Sample stays below 1, the truncated result runs from 0 to int.MaxValue -
                // 1.
                return (int) (Sample()*int.MaxValue);
            }

            public override void NextBytes(byte[] buffer) {
                provider.GetBytes(buffer);
            }
        }
    }
}
