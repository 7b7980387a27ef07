/*
 * Checks that the polynomial inverses used by key generation really invert: each product with the
 * original must equal 1 modulo the given modulus.
 */
using Polynomial;
using Xunit;

namespace Tests
{
    public class PolynomialTests
    {
        private static void AssertIsOne(TruncatedPolynomial product, int modulus)
        {
            var one = new TruncatedPolynomial(product.N);
            one.SetValue(1, 0);
            Assert.True(product.EqualsModP(one, modulus));
        }

        [Fact]
        public void InversesThatKeyGenerationFindsMultiplyBackToOne()
        {
            TruncatedPolynomial f = PolynomialGenerator.GenerateSmallPolynomial(61, 60, 167);
            TruncatedPolynomial fp, fq;
            // Random small polynomials are drawn until both inverses exist. InvMod2naR with 7
            // works modulo 2^7 = 128, which the second check confirms.
            while (!PolynomialOperator.InvMod3(f, out fp) || !PolynomialOperator.InvMod2naR(f, 7, out fq))
                f = PolynomialGenerator.GenerateSmallPolynomial(61, 60, 167);
            AssertIsOne(f * fp, 3);
            AssertIsOne(f * fq, 128);

            // g is checked with modulus 2 and the prime 127 instead.
            TruncatedPolynomial g = PolynomialGenerator.GenerateSmallPolynomial(61, 0, 167);
            while (!PolynomialOperator.InvMod2(g, out fp) || !PolynomialOperator.InvModP(g, 127, out fq))
                g = PolynomialGenerator.GenerateSmallPolynomial(61, 0, 167);
            AssertIsOne(g * fp, 2);
            AssertIsOne(g * fq, 127);
        }
    }
}
