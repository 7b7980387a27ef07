/*
 * Extends Parameter with the small modulus P and passes N, Q, dR, dF and dG to the base. The
 * four-argument constructor leaves dF and dG null.
 */
namespace NTRU.Parameters
{
    public class NtruParameters : Parameter
    {
        private int p;

        public NtruParameters(int maliMod, int velikiMod, int N, int dr):base(N,velikiMod, dr, null, null)
        {
            p = maliMod;
        }
        public NtruParameters(int maliMod, int velikiMod, int N, int df, int dg, int dr):base(N, velikiMod, dr, df, dg)
        {
            p = maliMod;
        }

        public NtruParameters(NtruParameters copy) : base(copy.N, copy.Q, copy.dR, copy.dF, copy.dG)
        {
            p = copy.p;
        }

        /// <summary>
        /// Throws InvalidCastException unless the argument is an NtruParameters, because only that
        /// type holds P.
        /// </summary>
        public NtruParameters(Parameter copy):base(copy.N, copy.Q, copy.dR, copy.dF, copy.dG)
        {
            if (copy is NtruParameters)
                p = ((NtruParameters)copy).p;

            else
                throw new System.InvalidCastException("Ulazni parametri nisu tipa NtruParameters!");
        }

        public int P { get { return p; } }
    }
}
