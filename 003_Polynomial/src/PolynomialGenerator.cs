/*
 * Builds random polynomials of length N from a cryptographic random number generator, reading two
 * bytes at a time as a signed 16-bit value. The three methods use that value in different ways: as
 * a position for placing a fixed count of -1 and +1 coefficients, as the coefficient itself, or
 * reduced into 0 to modulus-1.
 */
using System;
using System.Text;

namespace Polynomial
{
    public static class PolynomialGenerator
    {
        /// <summary>
        /// A sampled position is accepted only if its value is still 0; otherwise i-- repeats the
        /// draw. This puts the -1 and +1 coefficients on distinct positions, and the length check
        /// leaves enough free positions for the loops to finish.
        /// </summary>
        public static TruncatedPolynomial GenerateSmallPolynomial (int numOnes, int numNoOnes, int N)
        {
            if (numNoOnes + numOnes > N) throw new ArgumentException("Broj koeficijenata jednakih +1 i -1 je veći od ukupne duljine polinoma!");

            var rng = System.Security.Cryptography.RandomNumberGenerator.Create();

            TruncatedPolynomial result = new TruncatedPolynomial(N);
            byte[] b = new byte[2];
            int temp;
            for (int i = 0; i < numNoOnes; i++)
            {
                rng.GetBytes(b);
                temp = BitConverter.ToInt16(b, 0);
                // % keeps the sign of the Int16, which gives -(N-1) to N-1; negating the negative
                // results maps the value into 0 to N-1.
                temp %= N;
                if (temp < 0) temp *= -1;
                if (result.GetValue(temp) == 0)
                    result.SetValue(-1, temp);
                else i--;
            }

            for (int i = 0; i < numOnes; i++)
            {
                rng.GetBytes(b);
                temp = BitConverter.ToInt16(b, 0);
                temp %= N;
                if (temp < 0) temp *= -1;
                if (result.GetValue(temp) == 0)
                    result.SetValue(1, temp);
                else i--;
            }

            return result;
        }

        public static TruncatedPolynomial GenerateRandomPolynomial(int N)
        {
            var rng = System.Security.Cryptography.RandomNumberGenerator.Create();

            TruncatedPolynomial result = new TruncatedPolynomial(N);
            byte[] b = new byte[2];
            int temp;

            for (int i = 0; i < N; i++)
            {
                rng.GetBytes(b);
                // Coefficients are raw values from -32768 to 32767, with no reduction.
                temp = BitConverter.ToInt16(b, 0);
                result.SetValue(temp, i);
            }

            return result;
        }
        public static TruncatedPolynomial GeneratePolynomial(int N, int modulus)
        {
            var rng = System.Security.Cryptography.RandomNumberGenerator.Create();

            TruncatedPolynomial result = new TruncatedPolynomial(N);
            byte[] b = new byte[2];
            int temp;

            for (int i = 0; i < N; i++)
            {
                rng.GetBytes(b);
                temp = BitConverter.ToInt16(b, 0);
                // C# % can return a negative value, so adding modulus moves for example -5 % 3 =
                // -2 to 1.
                temp %= modulus;
                if (temp < 0) temp += modulus;
                result.SetValue(temp, i);
            }

            return result;
        }
    }
}
