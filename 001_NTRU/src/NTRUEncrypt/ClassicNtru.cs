using System;
using Polynomial;
using NTRU.Parameters;
using NTRU.Keys;

namespace NTRU.NTRUEncrypt
{
    /// <summary>
    /// Stateful encryptor: ImportParameters must be called before key generation, encryption or
    /// decryption, otherwise they throw.
    /// </summary>
    public class ClassicNtru : INtruEncrypt
    {
        /// <summary>
        /// Parametri s kojima radi algoritam
        /// </summary>
        private NtruParameters parameters = null;

        /// <summary>
        /// Kreira instancu na NTRU enkriptor
        /// </summary>
        public ClassicNtru()
        {
            parameters = null;
        }

        /// <summary>
        /// Enkripcija NTRU algoritama
        /// </summary>
        /// <param name="input">Polinom koji se enkriptira</param>
        /// <param name="output">Izlazni polinom enkripcije</param>
        /// <param name="publicKey">Javni ključ korišten za enkripciju</param>
        public void Encrypt(TruncatedPolynomial input, out TruncatedPolynomial output, PublicKey publicKey)
        {
            output = Encryption(input, publicKey);
        }

        /// <summary>
        /// Enkripcija NTRU algoritama
        /// </summary>
        /// <param name="input">Polinom koji se enkriptira</param>
        /// <param name="publicKey">Javni ključ korišten za enkripciju</param>
        /// <returns>Polinom enkripcije</returns>
        public TruncatedPolynomial Encrypt(TruncatedPolynomial input, PublicKey publicKey)
        {
            return Encryption(input, publicKey);
        }

        /// <summary>
        /// Dekriptira poslani polinom
        /// </summary>
        /// <param name="input">Polinom za dekriptirati</param>
        /// <param name="output">Izlazni polinom dekriptiranja</param>
        /// <param name="privateKey">Privatni ključ korišten za dekripciju</param>
        public void Decrypt(TruncatedPolynomial input, out TruncatedPolynomial output, PrivateKey privateKey)
        {
            output = Decryption(input, privateKey);
        }

        /// <summary>
        /// Dekriptira poslani polinom
        /// </summary>
        /// <param name="input">Polinom za dekriptirati</param>
        /// <param name="privateKey">Privatni ključ korišten za dekripciju</param>
        /// <returns>Polinom dekripcije</returns>
        public TruncatedPolynomial Decrypt(TruncatedPolynomial input, PrivateKey privateKey)
        {
            return Decryption(input, privateKey);
        }

        /// <summary>
        /// Metoda za generiranje ključeva
        /// </summary>
        /// <param name="publicKey">Generirani javni ključ</param>
        /// <param name="privateKey">Generirani privatni ključ</param>
        /// <exception cref="ArgumentNullException">Izbacuje grešku kada nisu postavljeni parametri NTRU algoritma</exception>
        /// <exception cref="ArgumentNullException">Izbacuje grešku kada nisu postavljeni parametri df i dg</exception>
        /// <exception cref="ArgumentException">Izbacuje se kada je parametar q potencija broja 2</exception>
        public void GenerateKeys(out PublicKey publicKey, out PrivateKey privateKey)
        {
            if (parameters == null)
                throw new ArgumentNullException("Parametri kriptosustava nisu definirani!");
            if (!parameters.dF.HasValue || !parameters.dG.HasValue)
                throw new ArgumentNullException("Parametri dF i dG nisu definirani!");

            TruncatedPolynomial f;
            TruncatedPolynomial fp;
            TruncatedPolynomial fq;
            TruncatedPolynomial g;

            if (parameters.P == 3)
            {
                int k;
                // k is log2(Q) rounded to an integer; for Q = 2048, k = 11 and 2^11 = 2048 passes
                // the check, while Q = 2047 would fail.
                k = Convert.ToInt32(Math.Log(parameters.Q, 2.0));
                if (Math.Pow(2, k) != parameters.Q)
                    throw new ArgumentException("Parametar q nije potencija broja 2!");
                // Draws new f until it is invertible both mod 3 and mod 2^k; there is no retry
                // limit, so parameters that never yield an invertible f loop forever.
                while (true)
                {
                    // f gets dF coefficients of one sign and dF - 1 of the other, so the two
                    // counts are never equal.
                    f = PolynomialGenerator.GenerateSmallPolynomial(parameters.dF.Value, parameters.dF.Value - 1, parameters.N);
                    if (PolynomialOperator.InvMod3(f, out fp))
                    {
                        if (PolynomialOperator.InvMod2naR(f, k, out fq))
                            break;
                    }
                }
                g = PolynomialGenerator.GenerateSmallPolynomial(parameters.dG.Value, parameters.dG.Value, parameters.N);
                // The key is h = g * (P * fq) mod Q.
                publicKey = new PublicKey(PolynomialOperator.NormalMultModQ(g, fq * parameters.P, parameters.Q));
                privateKey = new PrivateKey(f, fp);
            }
            else
            {
                while (true)
                {
                    // For P = 2, f has dF nonzero coefficients of a single sign only.
                    f = PolynomialGenerator.GenerateSmallPolynomial(parameters.dF.Value, 0, parameters.N);
                    if (PolynomialOperator.InvMod2(f, out fp))
                    {
                        if (PolynomialOperator.InvModP(f, parameters.Q, out fq))
                            break;
                    }
                }
                g = PolynomialGenerator.GenerateSmallPolynomial(parameters.dG.Value, 0, parameters.N);
                publicKey = new PublicKey(PolynomialOperator.NormalMultModP(g, fq * parameters.P, parameters.Q));
                privateKey = new PrivateKey(f, fp);
            }
        }

        /// <summary>
        /// Metoda za postavljanje parametara kriptosustava
        /// </summary>
        /// <param name="parameters">Klasa čiji će svojstva podesiti parametre kriptosustava</param>
        public void ImportParameters(NTRU.Parameters.Parameter parameters)
        {
            // Stores a copy, so later changes to the caller's object do not affect this instance.
            if (parameters is NtruParameters)
                this.parameters = new NtruParameters(parameters);
            else
                throw new ArgumentException("Parametri nisu standardni NTRU parametri!");
        }

        /// <summary>
        /// Metoda koja vraća trenutne parametre kriptosustava
        /// </summary>
        /// <returns>Trenutni parametri kriptosustava</returns>
        public NTRU.Parameters.Parameter ExportParameters()
        {
            return parameters;
        }

        /// <summary>
        /// Metoda koji radi enkripciju NTRU algoritmom
        /// </summary>
        /// <param name="input">Polinom koji se enkriptira</param>
        /// <param name="publicKey">Javni ključ za enkripciju</param>
        /// <returns>Polinom koji sadrži enkriptirajuće podatke</returns>
        /// <exception cref="ArgumentNullException">Ako parametri nisu definirani</exception>
        /// <exception cref="ArgumentException">Ako analgoritam je nepoznat</exception>
        private TruncatedPolynomial Encryption(TruncatedPolynomial input, PublicKey publicKey)
        {
            if (parameters == null)
                throw new ArgumentNullException("Parametri kriptosustava nisu definirani!");
            if (parameters.P == 2)
            {
                // The random blinding polynomial r is drawn fresh on every call, so encrypting the
                // same input twice gives different outputs.
                return ((PolynomialGenerator.GenerateSmallPolynomial(parameters.dR, 0, parameters.N) * publicKey.H) + input).ModPositiv(parameters.Q);
            }
            else if (parameters.P == 3)
            {
                return ((PolynomialGenerator.GenerateSmallPolynomial(parameters.dR, parameters.dR, parameters.N) * publicKey.H) + input).ModPositiv(parameters.Q);
            }
            else
                throw new ArgumentException("Parametar p je pogrešan! P može biti samo 2 ili 3");
        }

        /// <summary>
        /// Metoda za dekripciju NTRU algoritamom
        /// </summary>
        /// <param name="input">Polinom koji se dekriptira</param>
        /// <param name="privateKey">Privatni ključ potreban za dekripciju</param>
        /// <returns>Polinom koji sadrži dekriptirane podatke</returns>
        /// <exception cref="ArgumentNullException">Ako parametri nisu podešeni</exception>
        /// <exception cref="ArgumentException">Ako algoritam je nepoznat</exception>
        private TruncatedPolynomial Decryption(TruncatedPolynomial input, PrivateKey privateKey)
        {
            TruncatedPolynomial a;

            if (parameters == null)
                throw new ArgumentNullException("Parametri kriptosustava nisu definirani!");

            if (parameters.P == 2)
            {
                // For P = 2, a = F * e is reduced mod Q and then moved into the window computed by
                // Center before multiplying by Fp mod P.
                a = PolynomialOperator.NormalMultModPCentered(privateKey.F, input, parameters.Q);
                a = Center(a, privateKey);
                a = PolynomialOperator.NormalMultModQCentered(privateKey.Fp, a, parameters.P);
                return a;
            }
            else if (parameters.P == 3)
            {
                a = PolynomialOperator.NormalMultModQCentered(privateKey.F, input, parameters.Q);
                // A key loaded without Fp still decrypts for P = 3 by reducing a directly into the
                // centered range mod P.
                if (privateKey.Fp != null)
                    a = PolynomialOperator.NormalMultModPCentered(privateKey.Fp, a, parameters.P);
                else
                    a = a.ModNegPos(parameters.P);
                return a;
            }
            else
                throw new ArgumentException("Parametar p je pogrešan! P može biti samo 2 ili 3");
        }

        /// <summary>
        /// Metoda koja reskalira vrijednosti polinoma u centralnom intervalu
        /// </summary>
        /// <param name="a">Polinom kojega je potrebno skalirati</param>
        /// <param name="privateKey">Privatni ključ potreban za skaliranje</param>
        /// <returns>Polinom nakon što mu se vrijednost reskaliraju u centralni interval</returns>
        /// <exception cref="Exception">Ako parametri d f i d g nisu definirani</exception>
        /// <exception cref="Exception">Ako f_q nije moguće izračunati</exception>
        /// <exception cref="Exception">Ako je greška u izračunu centraliziranih vrijednosti</exception>
        private TruncatedPolynomial Center(TruncatedPolynomial a, PrivateKey privateKey)
        {
            // Chooses a length-Q window of representatives for the coefficients of a from the
            // coefficient sums of fq and a and from dR, dG and dF.
            int q1, q2;
            int tg;
            double m;
            TruncatedPolynomial fq;
            double coef1, coef2;
            int coef1_int, coef2_int;
            int r, n;

            if (!parameters.dG.HasValue || !parameters.dF.HasValue)
                throw new Exception("Nisu definirani df i dg!");
            // fq is recomputed from F on every decryption because the private key stores only F
            // and Fp.
            if (!PolynomialOperator.InvModP(privateKey.F, parameters.Q, out fq))
                throw new Exception("Nema Fq!");

            q1 = 0;
            q2 = 0;

            for (n = 0; n < fq.N; n++)
            {
                q1 += fq.GetValue(n);
                q2 += a.GetValue(n);
            }

            // The product is taken in long, as q1 can run into millions; the C# % operator keeps
            // the sign of the dividend, so a negative remainder is moved into 0..Q-1.
            q2 = (int)(((long)q1 * (q2 - (parameters.P * parameters.dR * parameters.dG.Value))) % parameters.Q);
            if (q2 < 0)
                q2 += parameters.Q;
            tg = parameters.P * parameters.dR * parameters.dG.Value;

            // m is the expected average coefficient; the window is [ceil(m - Q/2), ceil(m + Q/2)].
            m = tg + (q2 * parameters.dF.Value);
            m /= parameters.N;

            coef2 = m + parameters.Q / 2.0;
            coef1 = m - parameters.Q / 2.0;

            coef1_int = Convert.ToInt32(Math.Ceiling(coef1));
            coef2_int = Convert.ToInt32(Math.Ceiling(coef2));

            // The window must span exactly Q integers; rounding of a fractional m could otherwise
            // give Q - 1 or Q + 1.
            if (coef2_int - coef1_int != parameters.Q)
                throw new Exception("Centriranje nije dalo interval duljine Q brojeva");

            TruncatedPolynomial result = new TruncatedPolynomial(a);

            for (r = 0; r < result.N; r++)
            {
                // Each coefficient is shifted by a single Q at most, so values more than one Q
                // outside the window stay outside.
                if (result.GetValue(r) < coef1_int)
                    result.SetValue((result.GetValue(r) + parameters.Q), r);
                else if (result.GetValue(r) > coef2_int)
                    result.SetValue((result.GetValue(r) - parameters.Q), r);
            }

            return result;
        }
    }
}
