/*
 * Console demo that takes one NTRU key pair through generation, saving to files, reloading and a
 * UTF-8 text round trip, then prints whether the decrypted text equals the original.
 */
using System;
using System.Text;
using NTRU;
using NTRU.IO;
using NTRU.Keys;
using NTRU.NTRUEncrypt;
using NTRU.Parameters;

namespace Primjer
{
    /// <summary>
    /// Primjer korištenja biblioteka: Primjer.exe [N P [datoteka]]. Za standardne parametre N i P
    /// (zadano 167 i 3) generira par ključeva, sprema ih u datoteka.npu i datoteka.npr (zadano
    /// kljucN-P), učitava ih natrag te njima kriptira i dekriptira tekst.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // N and P are read only when both are given, so a single argument is ignored:
            // "Primjer.exe 251" still uses 167 and 3 and the file name kljuc167-3.
            int n = args.Length > 1 ? int.Parse(args[0]) : 167;
            int p = args.Length > 1 ? int.Parse(args[1]) : 3;
            string datoteka = args.Length > 2 ? args[2] : "kljuc" + n + "-" + p;
            NtruParameters parametri = ParameterGenerator.GetParametersByNP(n, p);

            ClassicNtru ntru = new ClassicNtru();
            ntru.ImportParameters(parametri);
            PublicKey javniKljuc;
            PrivateKey privatniKljuc;
            ntru.GenerateKeys(out javniKljuc, out privatniKljuc);
            IOHelper.SavePublicKey(datoteka + ".npu", javniKljuc, parametri);
            IOHelper.SavePrivateKey(datoteka + ".npr", privatniKljuc, parametri);
            Console.WriteLine("Ključevi su spremljeni u " + datoteka + ".npu i " + datoteka + ".npr");

            // Clearing the keys makes the cipher below use only what LoadPublicKey and
            // LoadPrivateKey read back, so a faulty save or load shows up as differing texts.
            javniKljuc = null;
            privatniKljuc = null;
            IOHelper.LoadPublicKey(datoteka + ".npu", ref javniKljuc);
            IOHelper.LoadPrivateKey(datoteka + ".npr", ref privatniKljuc);

            string tekst = "Kriptiranje NTRU kriptosustavom: čćđšž ČĆĐŠŽ";
            NtruStringCipher cipher = new NtruStringCipher(parametri);
            // Encryption and decryption use the same parameter set the keys were generated with.
            string kriptirano = cipher.Encrypt(tekst, Encoding.UTF8, javniKljuc);
            string dekriptirano = cipher.Decrypt(kriptirano, Encoding.UTF8, privatniKljuc);
            Console.WriteLine("Izvorni tekst:      " + tekst);
            Console.WriteLine("Dekriptirani tekst: " + dekriptirano);
            Console.WriteLine(tekst == dekriptirano ? "Tekstovi su jednaki." : "Tekstovi se razlikuju!");
        }
    }
}
