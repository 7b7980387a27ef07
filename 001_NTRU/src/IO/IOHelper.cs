using System;
using NTRU.Keys;
using NTRU.Parameters;

namespace NTRU.IO
{
    /// <summary>
    /// Thin layer over FormatiZapisa. Every method resets or reloads FormatiZapisa's shared static
    /// state, so calls must not overlap across threads.
    /// </summary>
    public static class IOHelper
    {
        /// <summary>
        /// Sprema javni ključ u datoteku
        /// </summary>
        /// <param name="fileName">Datoteka u koju se sprema javni ključ</param>
        /// <param name="publicKey">Javni ključ koji se sprema</param>
        /// <param name="param">Parametri korišteni za generiranje ključa</param>
        /// <returns>true u slučaju uspjeha, false ako nema uspjeha</returns>
        public static bool SavePublicKey(string fileName, PublicKey publicKey, Parameter param)
        {
            // The public key hex encoding depends on Q, and the loader decodes it with the Q
            // stored in the same file, so both must be written together.
            string publicKeyH = Polynomial.IO.Convertor.PublicKeyTohexString(publicKey.H, param.Q);

            // Clears any state left by an earlier save or load; without it keys from a previous
            // file would be written again.
            FormatiZapisa.NewFile();
            FormatiZapisa.AddDescription("Public key");
            FormatiZapisa.AddMethod("NTRU");
            FormatiZapisa.AddN(param.N);
            FormatiZapisa.AddQ(param.Q);
            // Fields are written in insertion order, so the file lists Description, Method, N, Q,
            // then H.
            FormatiZapisa.AddPublicKey(publicKeyH);

            return FormatiZapisa.SaveData(fileName);
        }

        /// <summary>
        /// Učitava javni ključ iz datoteke
        /// </summary>
        /// <param name="fileName">Datoteka iz koje se učitava javni ključ</param>
        /// <param name="publicKey">Učitan javni ključ</param>
        /// <returns>true ako je operacija uspješna</returns>
        public static bool LoadPublicKey(string fileName, ref PublicKey publicKey)
        {
            // A missing file throws, while a file with the wrong content makes the method return
            // false; callers must handle both.
            if (!System.IO.File.Exists(fileName))
                throw new System.Exception("Greška prilikom čitanja javnog ključa! Datoteka " + fileName + " ne postoji!");

            FormatiZapisa.LoadFile(fileName);
            // Unlike the overload below, a wrong description here throws instead of returning
            // false.
            if (FormatiZapisa.GetDescription() != "Public key")
                throw new System.Exception("Greška prilikom čitanja javnog ključa! Datoteka " + fileName + " nije ispravnog formata!");

            System.Collections.Generic.List<string> metode = FormatiZapisa.GetMethods();
            if (metode == null)
                return false;
            if (metode.Count == 0)
                return false;
            if (metode[0] != "NTRU")
                return false;
            // May still be null if the file has no Q or no H entry; the method returns true in
            // that case.
            publicKey = FormatiZapisa.GetPublicKey();

            return true;
        }

        /// <summary>
        /// Učitava javni ključ iz datoteke
        /// </summary>
        /// <param name="fileName">Datoteka iz koje se učitava javni ključ</param>
        /// <param name="publicKey">Učitan javni ključ</param>
        /// <param name="N">Koeficijent N parametara korištenih za generiranje učitanog javnog ključa</param>
        /// <param name="Q">Koeficijenat Q parametara korištenih za generiranje učitanog javnog ključa</param>
        /// <returns>true ako je učitavanje uspjelo, false ako nije uspjelo</returns>
        public static bool LoadPublicKey(string fileName, ref PublicKey publicKey, ref int N, ref int Q)
        {
            if (!System.IO.File.Exists(fileName))
                throw new System.Exception("Greška prilikom čitanja javnog ključa! Datoteka " + fileName + " ne postoji!");

            FormatiZapisa.LoadFile(fileName);
            if (FormatiZapisa.GetDescription() != "Public key")
                return false;
            System.Collections.Generic.List<string> metode = FormatiZapisa.GetMethods();
            if (metode == null)
                return false;
            if (metode.Count == 0)
                return false;
            if (metode[0] != "NTRU")
                return false;
            publicKey = FormatiZapisa.GetPublicKey();
            N = FormatiZapisa.GetN();
            Q = FormatiZapisa.GetQ();
            // GetN and GetQ return -1 when the field is absent, which is how a missing N or Q is
            // detected here.
            if (N == -1 || Q == -1)
                return false;
            return true;
        }

        public static bool SavePrivateKey(string fileName, PrivateKey privateKey, Parameter param)
        {
            // Only NtruParameters can be saved; any other Parameter subtype reaches the
            // NotImplementedException below.
            if (param is NtruParameters)
            {
                FormatiZapisa.NewFile();
                FormatiZapisa.AddDescription("Private key");
                FormatiZapisa.AddMethod("NTRU");
                FormatiZapisa.AddN(param.N);
                FormatiZapisa.AddQ(param.Q);

                string f;
                string fp;
                // P selects the polynomial encoding, and the written "02" or "03" tag is what
                // GetPrivateKey later uses to pick the matching decoder.
                if (((NtruParameters)param).P == 2)
                {
                    f = Polynomial.IO.BinaryPolyConverter.PolyToHexString(privateKey.F);
                    fp = Polynomial.IO.BinaryPolyConverter.PolyToHexString(privateKey.Fp);
                    FormatiZapisa.AddP("02");
                }
                else if (((NtruParameters)param).P == 3)
                {
                    f = Polynomial.IO.TernaryPolyConverter.PolyToHexString(privateKey.F);
                    fp = Polynomial.IO.TernaryPolyConverter.PolyToHexString(privateKey.Fp);
                    FormatiZapisa.AddP("03");
                }
                else
                    return false;

                // True stores the value under "F", false under "Fp"; both are required by the
                // loader for P = 2 and P = 3.
                FormatiZapisa.AddPrivateKey(f, true);
                FormatiZapisa.AddPrivateKey(fp, false);

                return FormatiZapisa.SaveData(fileName);
            }
            else
            {
                throw new NotImplementedException("Nije implementirano spremanje ključeva za enhanced ntru");
            }
        }

        public static bool LoadPrivateKey(string fileName, ref PrivateKey privateKey)
        {
            if (!System.IO.File.Exists(fileName))
                throw new System.Exception("Greška prilikom čitanja privatnog ključa! Datoteka " + fileName + " ne postoji!");

            FormatiZapisa.LoadFile(fileName);
            if (FormatiZapisa.GetDescription() != "Private key")
                return false;
            System.Collections.Generic.List<string> metode = FormatiZapisa.GetMethods();
            if (metode == null)
                return false;
            if (metode.Count == 0)
                return false;
            if (metode[0] != "NTRU")
                return false;
            // Returns true even when GetPrivateKey yields null, for example when the P or Fp field
            // is absent.
            privateKey = FormatiZapisa.GetPrivateKey();

            return true;
        }

        public static bool LoadPrivateKey(string fileName, ref PrivateKey privateKey, ref string P, ref int N)
        {
            if (!System.IO.File.Exists(fileName))
                throw new System.Exception("Greška prilikom čitanja privatnog ključa! Datoteka " + fileName + " ne postoji!");

            FormatiZapisa.LoadFile(fileName);
            if (FormatiZapisa.GetDescription() != "Private key")
                return false;
            System.Collections.Generic.List<string> metode = FormatiZapisa.GetMethods();
            if (metode == null)
                return false;
            if (metode.Count == 0)
                return false;
            if (metode[0] != "NTRU")
                return false;
            privateKey = FormatiZapisa.GetPrivateKey();
            // P is returned as the two-character tag written by SavePrivateKey ("02" or "03"), not
            // as a number.
            P = FormatiZapisa.GetP();
            N = FormatiZapisa.GetN();
            if (privateKey == null)
                return false;

            return true;
        }

        /// <summary>
        /// Sprema šifriranu datoteku
        /// </summary>
        /// <param name="fileName">Datoteka u koju se sprema postupak</param>
        /// <param name="data">Podatci u hex formatu koje je potrebno spremiti</param>
        /// <returns>true ako je spremanje uspješno, false ako nije</returns>
        public static bool SaveEncryptedFile(string fileName, string algorithm, string data)
        {
            FormatiZapisa.NewFile();
            FormatiZapisa.AddDescription("Crypted file");
            // The algorithm name is free text; LoadEncryptedFile must be given the same string to
            // accept the file.
            FormatiZapisa.AddMethod(algorithm);
            FormatiZapisa.AddData(data);

            return FormatiZapisa.SaveData(fileName);
        }

        /// <summary>
        /// Čita šifriranu datoteku
        /// </summary>
        /// <param name="fileName">Datoteka iz koje se čita</param>
        /// <param name="data">Učitani podatci</param>
        /// <returns>true ako je učitavanje uspješno, false ako nije</returns>
        public static bool LoadEncryptedFile(string fileName, string algorithm, ref string data)
        {
            // No existence check here: a missing file makes LoadFile return false and the
            // description check then fails, assuming the previous state does not satisfy the
            // checks.
            FormatiZapisa.LoadFile(fileName);
            string opis = FormatiZapisa.GetDescription();
            if (opis != "Crypted file")
                return false;
            System.Collections.Generic.List<string> metode = FormatiZapisa.GetMethods();
            if (metode == null)
                return false;
            if (metode.Count == 0)
                return false;
            // Only the first Method entry is compared to the expected algorithm.
            if (metode[0] != algorithm)
                return false;
            data = FormatiZapisa.GetData();

            return true;
        }
    }
}
