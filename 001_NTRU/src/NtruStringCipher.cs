/*
 * Turns text into a Base64 ciphertext and back by spreading its bytes over polynomials and running
 * each one through a ClassicNtru instance. The constructor imports the parameters once, and
 * Encrypt and Decrypt then read N, Q and P from that instance. A round trip therefore needs the
 * same parameters and the same Encoding on both sides.
 */
using NTRU.NTRUEncrypt;
using NTRU.Parameters;
using Polynomial.IO;
using System;
using System.Text;

namespace NTRU
{
    public class NtruStringCipher

    {
        private ClassicNtru ntru = new ClassicNtru();

        public NtruStringCipher(Parameter parametri)
        {
            // Both methods cast the exported parameters to NtruParameters to read P, so any other
            // Parameter type is rejected here.
            if (parametri is NtruParameters)
                ntru.ImportParameters(parametri);

            else
                throw new Exception("Parametri nisu za običan ntru!");
        }

        public string Encrypt(string input, Encoding en, Keys.PublicKey javniKljuc)
        {
            //convert string to array of bytes
            var data = en.GetBytes(input);

            //convert bytes to polynomials

            Polynomial.TruncatedPolynomial[] inputPolys;
            // A P of 3 selects the ternary converter and any other P selects the binary one, so
            // Decrypt must make the same choice.
            if (((NtruParameters)ntru.ExportParameters()).P == 3)
                inputPolys = TernaryPolyConverter.BytesToPoly(data, ntru.ExportParameters().N);
            else
                inputPolys = BinaryPolyConverter.BytesToPoly(data, ntru.ExportParameters().N);

            //encrypt polynomials

            var resultingPolys = new Polynomial.TruncatedPolynomial[inputPolys.Length];
            // Each block is encrypted separately with the same key, and the output keeps the input
            // order.
            for (var i = 0; i < inputPolys.Length; i++)
            {
                resultingPolys[i] =  ntru.Encrypt(inputPolys[i], javniKljuc);
            }

            //return as Base64 string
            return Convertor.EncryptedPolyToBase64String(resultingPolys, ntru.ExportParameters().Q);
        }

        public string Decrypt(string input, Encoding en, Keys.PrivateKey privatniKljuc)
        {
            //convert string to encrypted polynomials

            var resultingPolys =  Convertor.EncryptedBase64StringToPoly(input, ntru.ExportParameters().Q, ntru.ExportParameters().N);

            //decrypt polynomials

            var inputPolys = new Polynomial.TruncatedPolynomial[resultingPolys.Length];
            for (var i = 0; i < resultingPolys.Length; i++)
            {
                inputPolys[i] = ntru.Decrypt(resultingPolys[i], privatniKljuc);
            }

            //convert polynomials to bytes
            var data = ((NtruParameters)ntru.ExportParameters()).P == 3 ? TernaryPolyConverter.PolyToBytes(inputPolys): BinaryPolyConverter.PolyToBytes(inputPolys);
           
            //convert bytes to string
            return en.GetString(data);
        }

    }
}
