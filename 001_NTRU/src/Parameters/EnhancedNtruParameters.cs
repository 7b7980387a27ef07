using Polynomial;

namespace NTRU.Parameters
{
    /// <summary>
    /// Klasa za parametre unaprijeđenog NTRU algoritmima
    /// </summary>
    public class EnhancedNtruParameters : Parameter
    {
        /// <summary>
        /// For this set, p is the polynomial 2 + x of length N rather than an integer.
        /// </summary>
        TruncatedPolynomial p;

        /// <summary>
        /// Kreira novi skup unaprijeđenih NTRU parametara
        /// </summary>
        /// <param name="n">Parametar N koji određuje veličinu prostora u kojem algoritam djeluje</param>
        /// <param name="q">Parametar q koji određuje mdul za client</param>
        /// <param name="dr">Parametar dR koji određuje veličinu polinoma za enkripciju</param>
        /// <param name="df">Parametar dF koji određuje veličinu polinoma za enkripciju</param>
        /// <param name="dg">Parametar dG koji određuje veličinu polinoma za enkripciju</param>
        public EnhancedNtruParameters(int q, int n, int dr, int? df, int? dg)
            : base(n, q, dr, df, dg)
        {
            p = new TruncatedPolynomial(n);
            p.SetValue(2, 0);
            p.SetValue(1, 1);
        }

        /// <summary>
        /// Kopirajući konstruktor u unaprijeđene NTRU parametre
        /// </summary>
        /// <param name="copy">Kopirajući objekt tipa EnhancedNtruParameters</param>
        public EnhancedNtruParameters(EnhancedNtruParameters copy)
            : base(copy.N, copy.Q, copy.dR, copy.dF, copy.dG)
        {
            // p is always rebuilt as 2 + x, never copied from the source.
            p = new TruncatedPolynomial(copy.N);
            p.SetValue(2, 0);
            p.SetValue(1, 1);
        }

        /// <summary>
        /// Kopirajući konstruktor iz NtruParameters u EnhancedNtruParameters klase
        /// </summary>
        /// <param name="copy">Kopirajući objekt tipa NtruParameters</param>
        public EnhancedNtruParameters(NtruParameters copy)
            : base(copy.N, copy.Q, copy.dR, copy.dF, copy.dG)
        {
            p = new TruncatedPolynomial(copy.N);
            p.SetValue(2, 0);
            p.SetValue(1, 1);
        }

        /// <summary>
        /// Polinom p unaprijeđenog NTRU algoritma
        /// </summary>
        public TruncatedPolynomial P { get { return p; } }
    }
}
