using System;
using System.Collections.Generic;
using System.Text;
using Polynomial;
using Polynomial.IO;
using NTRU.Keys;

namespace NTRU.IO
{
    /// <summary>
    /// Klasa koja sadrži formate zapisa za spremanje
    /// </summary>
    public static class FormatiZapisa
    {

        /// <summary>
        /// Single shared store for the file being written or read; every Add or Get works on
        /// whatever NewFile or LoadFile last set up.
        /// </summary>
        private static Dictionary<string, List<string>> podaci = null;

        /// <summary>
        /// Privatna metoda koja prekida dugačke linije spremanja na više kraćih
        /// </summary>
        /// <param name="line">Linija koju je potrebno prekinuti</param>
        /// <returns>Kraće linije</returns>
        private static List<string> BreakLongLines(string line)
        {
            // Splits a value into 60-character pieces. An empty string yields one empty piece; a
            // 120-character value gives 60 + 60, as the loop ends once no more than 60 remain.
            StringBuilder buffer = new StringBuilder(line);
            List<string> result = new List<string>();

            int start = 0;
            int end = 0;

            do
            {
                end = buffer.Length - start;
                result.Add(buffer.ToString(start, end > 60 ? 60 : end));
                start += 60;
            }
            while (end > 60);

            return result;
            
        }

        /// <summary>
        /// Resetira objekt FormatiZapisa na nešto novo
        /// </summary>
        public static void NewFile()
        {
            podaci = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Dodaje novi javni ključ u podatke koji se spremaju
        /// </summary>
        /// <param name="publicKey">Javni ključ koje je u hexadecimalnom formatu</param>
        public static void AddPublicKey(string publicKey)
        {
            string key = "H";
            // H, F, Fp and Data keep only their latest value, while Method, Description, N, P and
            // Q accumulate, and readers use just the first entry.
            if (!podaci.ContainsKey(key))
                podaci.Add(key, new List<String>());
            podaci[key].Clear();
            podaci[key].Add(publicKey);
        }

        /// <summary>
        /// Dodaje privatni ključ u podatke koji se spremaju
        /// </summary>
        /// <param name="privateKey">Privatni ključ koji se sprema</param>
        /// <param name="isF">Je li to F dio privatnog ključa? (Fp dio privatnog ključa ne mora biti spremljen)</param>
        public static void AddPrivateKey(string privateKey, bool isF)
        {
            string key;
            if (isF)
                key = "F";
            else
                key = "Fp";

            if (!podaci.ContainsKey(key))
                podaci.Add(key, new List<String>());
            podaci[key].Clear();
            podaci[key].Add(privateKey);
        }

        /// <summary>
        /// Dodaje oznaku metode za koju se spremaju podatci
        /// </summary>
        /// <param name="value">Izvršena metoda koja se sprema u datatoeku</param>
        public static void AddMethod(string value)
        {
            if (!podaci.ContainsKey("Method"))
                podaci.Add("Method", new List<string>());

            podaci["Method"].Add(value);
        }

        /// <summary>
        /// Dodaje opis samo zapisa
        /// </summary>
        /// <param name="description">Opis spremljenih podataka</param>
        public static void AddDescription(string description)
        {
            if (!podaci.ContainsKey("Description"))
                podaci.Add("Description", new List<string>());
            podaci["Description"].Add(description);
        }

        /// <summary>
        /// Dodaje koeficijent n u idući zapis
        /// </summary>
        /// <param name="N">Koeficijent parametar N koji se sprema</param>
        public static void AddN(int N)
        {
            if (!podaci.ContainsKey("N"))
                podaci.Add("N", new List<string>());
            // Hex is padded to an even number of digits; N = 251 becomes "fb" and N = 167 becomes
            // "a7", and 503 becomes "01f7".
            string buff = N.ToString("x");
            if (buff.Length % 2 == 1)
                buff = "0" + buff;
            podaci["N"].Add(buff);
        }

        /// <summary>
        /// Dodaje koeficijent mod p u idući zaport
        /// </summary>
        /// <param name="p">Koeficijent mod p koji se sprema</param>
        public static void AddP(string p)
        {
            if (!podaci.ContainsKey("P"))
                podaci.Add("P", new List<string>());
            podaci["P"].Add(p);
        }

        /// <summary>
        /// Dodaje koeficijent q u idući zapis
        /// </summary>
        /// <param name="q">Koeficijent parametar Q koji se sprema</param>
        public static void AddQ(int q)
        {
            if (!podaci.ContainsKey("Q"))
                podaci.Add("Q", new List<string>());
            string buff = q.ToString("x");
            if (buff.Length % 2 == 1)
                buff = "0" + buff;
            podaci["Q"].Add(buff);
        }

        /// <summary>
        /// Dodaje poruku u idući zapis
        /// </summary>
        /// <param name="data">Poruka koja se sprema</param>
        public static void AddData(string data)
        {
            if (!podaci.ContainsKey("Data"))
                podaci.Add("Data", new List<string>());
            podaci["Data"].Clear();
            podaci["Data"].Add(data);
        }

        /// <summary>
        /// Sprema podatke u datoteku
        /// </summary>
        /// <param name="fileName">Datoteka u koju se sprema</param>
        /// <returns>Vraća true ako je spremanje uspješno, false ako spremanje nije uspješno</returns>
        public static bool SaveData(string fileName)
        {
            try
            {
                // The file is overwritten. On an exception the writer is not closed and false is
                // returned.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false);
                sw.WriteLine("----BEGIN NTRU CRYPTO DATA----");
                foreach (string key in podaci.Keys)
                {
                    // Each key line ends with ':', value lines are indented four spaces and a
                    // blank line ends each value; LoadFile depends on these to split them.
                    sw.WriteLine(key + ":");
                    List<string> values = podaci[key];
                    for (int i = 0; i < values.Count; i++)
                    {
                        List<string> kratke_linije = BreakLongLines(values[i]);
                        for (int j = 0; j < kratke_linije.Count; j++)
                        {
                            sw.WriteLine("    " + kratke_linije[j]);
                        }
                        sw.WriteLine();
                    }
                }
                sw.WriteLine("----END NTRU CRYPTO DATA----");
                sw.Close();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Učitava podatke iz datoteke
        /// </summary>
        /// <param name="fileName">Datoteka iz koje se učitavaju podatci</param>
        /// <returns>true ako je učitavanje uspješno, false ako nije uspješno</returns>
        public static bool LoadFile(string fileName)
        {
            System.IO.StreamReader sr = null;
            try
            {
                // Read as UTF-8, the encoding SaveData writes.
                sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8);
                podaci = new Dictionary<string, List<string>>();
                string key = "";
                bool isInside = false;
                StringBuilder buffer = new StringBuilder();

                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // A blank line ends the value being buffered, as does a new key line.
                    if (line.Length > 0)
                    {
                        if (!isInside)
                        {
                            if (line == "----BEGIN NTRU CRYPTO DATA----")
                                isInside = true;
                        }
                        else
                        {
                            if (line == "----END NTRU CRYPTO DATA----")
                                break;
                            else
                                if (line[0] != ' ')
                                {
                                    // When the next key starts, the lines buffered so far for a
                                    // multi-line value are joined and stored under the previous
                                    // key.
                                    if (key != null && key.Length > 0 && buffer.Length > 0)
                                    {
                                        podaci[key].Add(buffer.ToString());
                                        buffer = new StringBuilder();
                                    }
                                    // Removes the last character, which is assumed to be the ':'
                                    // written by SaveData.
                                    key = line.Substring(0, line.Length - 1);
                                    if (!podaci.ContainsKey(key))
                                        podaci.Add(key, new List<string>());
                                }
                                else
                                {
                                    switch (key)
                                    {
                                        // For Method and Key length, each indented line is a
                                        // separate entry; for every other key, consecutive lines
                                        // are joined into one value.
                                        case "Method":
                                        case "Key length":
                                            podaci[key].Add(line.Substring(4));
                                            break;
                                        default:
                                            buffer.Append(line.Substring(4));
                                            break;
                                    }
                                }
                        }
                    }
                    else if (key != null && key.Length > 0 && buffer.Length > 0)
                    {
                        podaci[key].Add(buffer.ToString());
                        buffer = new StringBuilder();
                    }
                }
                // Stores the value still being buffered when the end marker or end of file is
                // reached.
                if (key != null && key.Length > 0 && buffer.Length > 0)
                {
                    podaci[key].Add(buffer.ToString());
                }
                sr.Close();

                // A file without the begin marker produces no keys and returns false.
                return podaci.Keys.Count > 0;
            }
            catch { return false; }
            finally { if (sr != null) sr.Close(); }
        }

        /// <summary>
        /// Dohvaća koeficijent N
        /// </summary>
        public static int GetN()
        {
            if (!podaci.ContainsKey("N"))
                return -1;
            string buff = podaci["N"][0];
            // Parses the value written by AddN in hex, so "fb" gives 251.
            return Convert.ToInt32(buff, 16);
        }

        /// <summary>
        /// Dohvaća koeficijent Q
        /// </summary>
        /// <returns>Koeficijent Q u dekadskom obliku</returns>
        public static int GetQ()
        {
            if (!podaci.ContainsKey("Q"))
                return -1;
            string buff = podaci["Q"][0];
            return Convert.ToInt32(buff, 16);
        }

        /// <summary>
        /// Dohvaća koeficijent P
        /// </summary>
        /// <returns>Koeficijent P u hexadecimalnom obliku</returns>
        public static string GetP()
        {
            if (!podaci.ContainsKey("P"))
                return null;
            return podaci["P"][0];
        }

        /// <summary>
        /// Dohvaća javni ključ
        /// </summary>
        /// <returns>Učitani javni ključ</returns>
        public static PublicKey GetPublicKey()
        {
            string key = "H";
            int Q = GetQ();
            if (Q == -1)
                return null;
            if (!podaci.ContainsKey(key))
                return null;
            // The hex string is decoded with the Q from the same file, so H and Q must belong
            // together.
            return new PublicKey(Convertor.HexStringToPublicKey(podaci[key][0], Q));
        }

        /// <summary>
        /// Dohvaća privatni ključ
        /// </summary>
        /// <returns>Učitani privatni ključ</returns>
        public static PrivateKey GetPrivateKey()
        {
            int N = GetN();
            if (N == -1)
                return null;
            if (!podaci.ContainsKey("F"))
                return null;
            string P;
            TruncatedPolynomial f, fp;
            if (!podaci.ContainsKey("P"))
                return null;
            P = podaci["P"][0];
            // The P tag selects the decoder; any tag other than "02" or "03" throws.
            if (P == "02")
            {
                f = BinaryPolyConverter.HexStringToPoly(podaci["F"][0]);
                if (!podaci.ContainsKey("Fp"))
                    return null;
                fp = BinaryPolyConverter.HexStringToPoly(podaci["Fp"][0]);
                return new PrivateKey(f, fp);
            }
            else if (P == "03")
            {
                f = TernaryPolyConverter.HexStringToPoly(podaci["F"][0]);
                if (podaci.ContainsKey("Fp"))
                {
                    fp = TernaryPolyConverter.HexStringToPoly(podaci["Fp"][0]);
                    return new PrivateKey(f, fp);
                }
                else
                    return null;
            }
            else
            {
                throw new NotImplementedException("Čitanje ključeva za enhanced ntru nije implementiran");
            }
        }

        /// <summary>
        /// Dohvaća popis informacij u kojima su spremljeni podatci
        /// </summary>
        /// <returns>Popis metoda u kojima je izvršeno nešto spremljeno</returns>
        public static List<string> GetMethods()
        {
            if (!podaci.ContainsKey("Method"))
                return null;
            List<string> result = new List<string>();

            // Returns a copy, so callers can change the list without altering the loaded data.
            result.AddRange(podaci["Method"]);

            return result;
        }

        /// <summary>
        /// Dohvaća opis zapisa
        /// </summary>
        /// <returns>Opis zapisa</returns>
        public static string GetDescription()
        {
            if (!podaci.ContainsKey("Description"))
                return null;

            return podaci["Description"][0];
        }

        /// <summary>
        /// Dohvaća poruku iz datoteke
        /// </summary>
        /// <returns>Učitana poruka</returns>
        public static string GetData()
        {
            if (!podaci.ContainsKey("Data"))
                return null;

            return podaci["Data"][0];
        }
    }
}
