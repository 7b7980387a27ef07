namespace NTRU.Keys
{
    /// <summary>
    /// NTRU privatni ključ
    /// </summary>
    /// <remarks>
    /// Kreira se generiranjem
    /// </remarks>
    public class PrivateKey
    {
        /// <summary>
        /// Both polynomials are private copies taken at construction, so later changes to the
        /// caller's polynomials do not alter the key.
        /// </summary>
        private Polynomial.TruncatedPolynomial f;
        private Polynomial.TruncatedPolynomial fp;

        /// <summary>
        /// Kreira novi privatni ključ
        /// </summary>
        /// <param name="f">Polinom F koji je dio privatnog ključa</param>
        /// <param name="fp">Polinom F p koji je dio privatnog ključa</param>
        public PrivateKey(Polynomial.TruncatedPolynomial f, Polynomial.TruncatedPolynomial fp)
        {
            this.f = new Polynomial.TruncatedPolynomial(f);
            this.fp = new Polynomial.TruncatedPolynomial(fp);
        }

        /// <summary>
        /// Kreira novi privatni ključ
        /// </summary>
        /// <param name="f">Polinom F koji je dio privatnog ključa</param>
        public PrivateKey(Polynomial.TruncatedPolynomial f)
        {
            // With only F, Fp stays null; decryption with P = 3 then falls back to reducing mod P
            // directly.
            this.f = new Polynomial.TruncatedPolynomial(f);
            this.fp = null;
        }

        /// <summary>
        /// Polinom F privatnog ključa
        /// </summary>
        public Polynomial.TruncatedPolynomial F { get { return f; } }

        /// <summary>
        /// Polinom F p privatnog ključa
        /// </summary>
        public Polynomial.TruncatedPolynomial Fp { get { return fp; } }
    }
}
