using System;

namespace NTRU.Parameters
{
    /// <summary>
    /// Factory for fixed NTRU parameter sets. Every set is built in the argument order (P, Q, N,
    /// dR, dF, dG) as the constructor calls below show, so a table entry must keep that order.
    /// </summary>
    public static class ParameterGenerator
    {
        /// <summary>
        /// Vraća NTRU parametre prema definiranom indeksu razine sigurnosti
        /// </summary>
        /// <param name="index">Indeks razine sigurnosti. 0 - niska 4 - visoka</param>
        /// <returns>Parametri s izabranom razinom sigurnosti</returns>
        public static NtruParameters GetParametersBySecurityIndex(int index)
        {
            // Indices outside 0..4 throw NotImplementedException rather than falling back to a
            // default set.
            switch (index)
            {
                // All five security levels share Q = 2048 and P = 3; only N and the three d values
                // grow with the index.
                case 0: return new NtruParameters(3, 2048, 251, 50, 24, 16);
                case 1: return new NtruParameters(3, 2048, 401, 113, 133, 113);
                case 2: return new NtruParameters(3, 2048, 449, 134, 149, 134);
                case 3: return new NtruParameters(3, 2048, 653, 194, 268, 194);
                case 4: return new NtruParameters(3, 2048, 853, 268, 284, 268);
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Vraća tipične NTRU parametre za došljelu veličinu štdno u izabranim duljinama ključeva i niskom/srednjoj razini sigurnosti.
        /// </summary>
        /// <param name="index">Indeks veličine štdno polja. 0 - manji parametri 3. - veliki parametri</param>
        /// <returns>Standardni NTRU parametri</returns>
        public static NtruParameters GetStandardParameters(int index)
        {
            // Unlike the other lookups, any index other than 0..4 silently returns the last set (P
            // = 2, Q = 257, N = 503) instead of throwing.
            switch (index)
            {
                case 0: return new NtruParameters(3, 128, 167, 61, 20, 18);
                case 1: return new NtruParameters(3, 128, 251, 50, 24, 16);
                case 2: return new NtruParameters(3, 256, 503, 216, 72, 55);
                // The P = 2 sets use odd Q values (127, 257) and differ slightly in dR from the P
                // = 3 sets with the same N (51 vs 50, 215 vs 216).
                case 3: return new NtruParameters(2, 127, 167, 61, 20, 18);
                case 4: return new NtruParameters(2, 127, 251, 51, 24, 16);
                default: return new NtruParameters(2, 257, 503, 215, 72, 55);
            }
        }

        /// <summary>
        /// Vraća standardne parametrte prema vrijednostima n i q.
        /// </summary>
        /// <param name="N">Parametar N standardnih parametara</param>
        /// <param name="Q">Parametar Q standardnih paramatara</param>
        /// <returns>Standardne NTRU parametre</returns>
        public static NtruParameters GetParametersByNQ(int N, int Q)
        {
            //q=128
            if (Q == 128)
            {
                // Q alone selects the P value: 128 and 256 give P = 3 sets, 127 and 257 give P = 2
                // sets.
                if (N == 167) return new NtruParameters(3, 128, 167, 61, 20, 18);
                if (N == 251) return new NtruParameters(3, 128, 251, 50, 24, 16);
            }
            else if (Q == 256)
            {
                if (N == 503) return new NtruParameters(3, 256, 503, 216, 72, 55);
            }

            //Nepotpun skup standardnih parametara za NTRU
            else if (Q == 127)
            {
                if (N == 167) return new NtruParameters(2, 127, 167, 61, 20, 18);
                if (N == 251) return new NtruParameters(2, 127, 251, 51, 24, 16);
            }
            else if (Q == 257)
            {
                if (N == 503) return new NtruParameters(2, 257, 503, 215, 72, 55);
            }

            // Reached for any N and Q pair not listed above, including a known Q with an unknown
            // N.
            throw new System.Exception("Nepostojeći parametri!");
        }

        /// <summary>
        /// Vraća standardne parametrte prema vrijednostima n i p.
        /// </summary>
        /// <param name="N">Parametar N standardnih parametara</param>
        /// <param name="P">Parametar P standardnih paramatara</param>
        /// <returns>Standardne NTRU parametre</returns>
        public static NtruParameters GetParametersByNP(int N, int P)
        {
            // Must return the same tuples as GetParametersByNQ for the same N, so the two lookups
            // stay consistent when a file is read back.
            if (P == 2)
            {
                switch (N)
                {
                    case 167: return new NtruParameters(2, 127, 167, 61, 20, 18);
                    case 251: return new NtruParameters(2, 127, 251, 51, 24, 16);
                    case 503: return new NtruParameters(2, 257, 503, 215, 72, 55);
                    default: throw new System.Exception("Nepostojeći parametri!");
                }
            }
            else if (P == 3)
            {
                switch (N)
                {
                    case 167: return new NtruParameters(3, 128, 167, 61, 20, 18);
                    case 251: return new NtruParameters(3, 128, 251, 50, 24, 16);
                    case 503: return new NtruParameters(3, 256, 503, 216, 72, 55);
                    default: throw new System.Exception("Nepostojeći parametri!");
                }
            }
            else
                throw new System.Exception("Nepostojeći parametri!");
        }
    }
}
