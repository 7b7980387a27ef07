/*
 * Declares an NTRU engine contract with paired out-parameter and returning forms of encryption and
 * decryption, public/private key pair generation, and import and export of a Parameter set.
 */
using Polynomial;
using NTRU.Keys;
using NTRU.Parameters;


namespace NTRU.NTRUEncrypt
{
    public interface INtruEncrypt
    {

        void Encrypt(TruncatedPolynomial input, out TruncatedPolynomial output, PublicKey publicKey);
        TruncatedPolynomial Encrypt(TruncatedPolynomial input, PublicKey publicKey);
        void Decrypt(TruncatedPolynomial input, out TruncatedPolynomial output, PrivateKey privateKey);
        TruncatedPolynomial Decrypt(TruncatedPolynomial input, PrivateKey privateKey);
        void GenerateKeys(out PublicKey publicKey, out PrivateKey privateKey);

        void ImportParameters(Parameter parameters);

        Parameter ExportParameters();
    }
}
