/*
 * xUnit tests for the NTRU library as the GUI and the example use it. They cover key files in the
 * datoteke and data folders beside the test assembly, encrypted-file records and the record
 * format. They also cover standard parameter lookups and argument checks. Each round trip must
 * give back exactly the original text.
 */
using System;
using System.IO;
using System.Text;
using NTRU;
using NTRU.IO;
using NTRU.Keys;
using NTRU.NTRUEncrypt;
using NTRU.Parameters;
using Xunit;

namespace Tests
{
    public class NtruTests
    {
        /// <summary>
        /// Sample key and text files are looked up next to the test assembly, not in the working
        /// directory.
        /// </summary>
        private static readonly string Datoteke = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datoteke");

        [Fact]
        public void SampleKeysEncryptAndDecryptTheSampleFileAsTheFileWindowDoes()
        {
            PublicKey publicKey = null;
            int n = 0, q = 0;
            // This LoadPublicKey overload also returns N and Q from the key file, and the
            // encryption parameters are looked up by that pair.
            Assert.True(IOHelper.LoadPublicKey(Path.Combine(Datoteke, "kljuc167-3.npu"), ref publicKey, ref n, ref q));
            string plainText = File.ReadAllText(Path.Combine(Datoteke, "plainText.txt"), Encoding.UTF8);
            string encryptedFile = Path.GetTempFileName();
            // The ciphertext is a string saved under the record label "NTRU", and
            // LoadEncryptedFile must be given the same label.
            string encrypted = new NtruStringCipher(ParameterGenerator.GetParametersByNQ(n, q)).Encrypt(plainText, Encoding.UTF8, publicKey);
            Assert.True(IOHelper.SaveEncryptedFile(encryptedFile, "NTRU", encrypted));

            string loaded = "";
            PrivateKey privateKey = null;
            string p = null;
            Assert.True(IOHelper.LoadEncryptedFile(encryptedFile, "NTRU", ref loaded));
            // The private key file yields P as a string, together with N. Decryption looks
            // parameters up by N and P, so both lookups must land on the same standard set.
            Assert.True(IOHelper.LoadPrivateKey(Path.Combine(Datoteke, "kljuc167-3.npr"), ref privateKey, ref p, ref n));
            NtruParameters parametri = ParameterGenerator.GetParametersByNP(n, Convert.ToInt32(p));

            Assert.Equal(plainText, new NtruStringCipher(parametri).Decrypt(loaded, Encoding.UTF8, privateKey));
        }

        [Fact]
        public void KeyFilesThatAreMissingThrowAndFilesOfAnotherKindAreRefused()
        {
            PublicKey publicKey = null;
            PrivateKey privateKey = null;
            int n = 0, q = 0;
            string p = null, data = null;
            string publicKeyFile = Path.Combine(Datoteke, "kljuc167-3.npu");
            string privateKeyFile = Path.Combine(Datoteke, "kljuc167-3.npr");

            // A missing file throws exactly Exception, since Assert.Throws does not accept
            // subtypes. An existing file of the wrong kind only returns false.
            Assert.Throws<Exception>(() => IOHelper.LoadPublicKey(Path.Combine(Datoteke, "nema.npu"), ref publicKey, ref n, ref q));
            Assert.Throws<Exception>(() => IOHelper.LoadPrivateKey(Path.Combine(Datoteke, "nema.npr"), ref privateKey, ref p, ref n));
            Assert.False(IOHelper.LoadPublicKey(privateKeyFile, ref publicKey, ref n, ref q));
            Assert.False(IOHelper.LoadPrivateKey(publicKeyFile, ref privateKey, ref p, ref n));
            // A public key file is refused as an encrypted file as well.
            Assert.False(IOHelper.LoadEncryptedFile(publicKeyFile, "NTRU", ref data));
        }

        [Fact]
        public void EntriesAddedTwiceAreLoadedBackSeparatelyAndLongOnesWhole()
        {
            string file = Path.GetTempFileName();
            string opis = new string('o', 100);
            // The calls are static, so the record being built lives in FormatiZapisa itself, and
            // NewFile must come first.
            FormatiZapisa.NewFile();
            // Each kind is added twice. The getters must return the first value of each kind, and
            // the 100-character description must come back whole.
            FormatiZapisa.AddDescription(opis);
            FormatiZapisa.AddDescription("Public key");
            FormatiZapisa.AddN(167);
            FormatiZapisa.AddN(251);
            FormatiZapisa.AddQ(128);
            FormatiZapisa.AddQ(2048);
            Assert.True(FormatiZapisa.SaveData(file));

            Assert.True(FormatiZapisa.LoadFile(file));
            Assert.Equal(opis, FormatiZapisa.GetDescription());
            Assert.Equal(167, FormatiZapisa.GetN());
            Assert.Equal(128, FormatiZapisa.GetQ());
        }

        [Fact]
        public void KeysGeneratedSavedAndLoadedBackDecryptTextAsTheExampleDoes()
        {
            NtruParameters parametri = ParameterGenerator.GetParametersByNP(167, 2);
            var ntru = new ClassicNtru();
            ntru.ImportParameters(parametri);
            PublicKey publicKey;
            PrivateKey privateKey;
            ntru.GenerateKeys(out publicKey, out privateKey);
            string file = Path.GetTempFileName();
            Assert.True(IOHelper.SavePublicKey(file + ".npu", publicKey, parametri));
            Assert.True(IOHelper.SavePrivateKey(file + ".npr", privateKey, parametri));
            publicKey = null;
            privateKey = null;
            // These overloads take no N, Q or P. They are the same calls the example program
            // makes.
            Assert.True(IOHelper.LoadPublicKey(file + ".npu", ref publicKey));
            Assert.True(IOHelper.LoadPrivateKey(file + ".npr", ref privateKey));

            var cipher = new NtruStringCipher(parametri);
            string text = "Kriptiranje NTRU kriptosustavom: čćđšž ČĆĐŠŽ";
            Assert.Equal(text, cipher.Decrypt(cipher.Encrypt(text, Encoding.UTF8, publicKey), Encoding.UTF8, privateKey));
        }

        /// <summary>
        /// The P = 2 path of the 503/2 set (binary converter and Center) once garbled a block of
        /// this text with these keys, made by the library example.
        /// </summary>
        [Fact]
        public void TextComesBackWithThe503And2Set()
        {
            // The 503/2 key pair is read from the data folder rather than generated, so every run
            // uses the same keys.
            string keys = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "kljuc503-2");
            PublicKey publicKey = null;
            PrivateKey privateKey = null;
            Assert.True(IOHelper.LoadPublicKey(keys + ".npu", ref publicKey));
            Assert.True(IOHelper.LoadPrivateKey(keys + ".npr", ref privateKey));

            string text = "Tekst od sto i devet bajtova: čćđšž ČĆĐŠŽ, kriptiran i dekriptiran NTRU parametrima N = 503, P = 2.";
            var cipher = new NtruStringCipher(ParameterGenerator.GetParametersByNP(503, 2));
            Assert.Equal(text, cipher.Decrypt(cipher.Encrypt(text, Encoding.UTF8, publicKey), Encoding.UTF8, privateKey));
        }

        [Fact]
        public void LookupsByNQAndByNPGiveTheSameStandardSetsAndRefuseOthers()
        {
            // Indices 0 to 5 give six standard sets. Each must be found again by its N and Q and
            // by its N and P, with all six fields equal.
            for (int i = 0; i < 6; i++)
            {
                NtruParameters set = ParameterGenerator.GetStandardParameters(i);
                NtruParameters byNQ = ParameterGenerator.GetParametersByNQ(set.N, set.Q);
                NtruParameters byNP = ParameterGenerator.GetParametersByNP(set.N, set.P);
                foreach (NtruParameters found in new[] { byNQ, byNP })
                    Assert.Equal(new int?[] { set.P, set.Q, set.N, set.dR, set.dF, set.dG }, new int?[] { found.P, found.Q, found.N, found.dR, found.dF, found.dG });
            }
            // Pairs outside the standard sets throw, and security index 5 throws
            // NotImplementedException.
            Assert.Throws<Exception>(() => ParameterGenerator.GetParametersByNQ(167, 256));
            Assert.Throws<Exception>(() => ParameterGenerator.GetParametersByNP(167, 5));
            Assert.Throws<NotImplementedException>(() => ParameterGenerator.GetParametersBySecurityIndex(5));
        }

        [Fact]
        public void CiphersRefuseMissingOrForeignParameters()
        {
            PublicKey publicKey;
            PrivateKey privateKey;
            var ntru = new ClassicNtru();
            // GenerateKeys throws ArgumentNullException with no parameters imported, and again
            // after importing a set built by this four-argument constructor.
            Assert.Throws<ArgumentNullException>(() => ntru.GenerateKeys(out publicKey, out privateKey));
            ntru.ImportParameters(new NtruParameters(3, 128, 167, 18));
            Assert.Throws<ArgumentNullException>(() => ntru.GenerateKeys(out publicKey, out privateKey));

            var enhanced = new EnhancedNtruParameters(128, 167, 18, 61, 20);
            // Enhanced parameters are refused by ClassicNtru with ArgumentException and by
            // NtruStringCipher with a plain Exception.
            Assert.Throws<ArgumentException>(() => ntru.ImportParameters(enhanced));
            Assert.Throws<Exception>(() => new NtruStringCipher(enhanced));
        }
    }
}
