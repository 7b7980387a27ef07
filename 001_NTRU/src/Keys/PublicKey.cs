namespace NTRU.Keys
{
    /// <summary>
    /// NTRU javni ključ
    /// </summary>
    /// <remarks>
    /// Ključ se može kreirati generiranjem ili prenošenjem javnog ključa kao rezultata enkripcije
    /// </remarks>
    public class PublicKey
    {
        /// <summary>
        /// Polinom h koji predstavlja javni ključ
        /// </summary>
        private Polynomial.TruncatedPolynomial h;

        /// <summary>
        /// Kreira novi javni ključ
        /// </summary>
        /// <param name="h">h je polinom javnog ključa</param>
        public PublicKey(Polynomial.TruncatedPolynomial h)
        {
            // Takes a copy, so the caller may reuse or change h afterwards.
            this.h = new Polynomial.TruncatedPolynomial(h);
        }

        /// <summary>
        /// Vraća polinom H iz javnog ključa
        /// </summary>
        public Polynomial.TruncatedPolynomial H
        {
            get { return this.h; }
        }
    }
}
