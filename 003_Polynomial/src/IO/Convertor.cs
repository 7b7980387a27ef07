using System;
using System.Numerics;

namespace Polynomial.IO
{
    //Convertor polinoma u string znamenki i obratno
    //Konvertira se bez da se koristi oktetno pravlje
    //To jest unaprijed se zna da svaki koeficijent treba zapisati sa ceil(log_2(q)) bita
    public static class Convertor
    {
        //funkcija koja pretvara TruncPoly u string bitova
        //prvo pretvara svaki broj u iscrpan oblik sa bitString_w bitova, te joj nadodaje bitString_n broj na početku
        //onda tom bitStringu dodaje bitove da bude možda višekratnik 8
        public static string PublicKeyTohexString(TruncatedPolynomial input,int Q)
        {
            // Each coefficient takes w = ceil(log2(Q)) bits, so Q = 2048 gives w = 11 and every
            // coefficient must lie in 0..Q-1; negatives or values at or above 2^w make
            // IntegerToBitString throw.
            int w = System.Convert.ToInt32(Math.Ceiling(Math.Log(Q, 2)));

            string bitString = "";

            for (int i = 0; i < input.N; i++)
            {
                bitString += IntegerToBitString(input.poly[i], w);
            }

            // The 3-bit trailer counts toward the total, so padding makes (bits + padding + 3) a
            // multiple of 8; e.g. 11 coefficients of 11 bits give 121 bits, 124 with the trailer,
            // so 4 zero bits are added for 128.
            int numBits = (bitString.Length + 3) % 8;
            if (numBits > 0)
                numBits = 8 - numBits;


            for(int i=0;i<numBits;i++)
            {
                bitString += "0";
            }

            // The last 3 bits hold the padding count, 0..7, which is how the reader finds where
            // coefficient data ends.
            bitString += IntegerToBitString(numBits, 3);

            string hexString = "";
            // The total is a multiple of 8, so the division by 4 leaves no remainder and the hex
            // string always has even length.
            for(int i=0;i<bitString.Length/4;i++)
            {
                hexString += BitStringToHex(bitString.Substring(i * 4, 4));
            }

            return hexString;
        }
        //funkcija koja pretvara bitString u TruncPoly
        public static TruncatedPolynomial HexStringToPublicKey(string hexString,int Q)
        {
            string bitString = "";

            // Only even-length strings are accepted, matching the whole bytes the writer always
            // produces.
            if (hexString.Length % 2 != 0)
                throw new Exception("String sa heksadecimalnim znamenkama nije ispravan!");

            // HexToBitString knows only lowercase digits, so uppercase hex input throws here.
            for (int i = 0; i < hexString.Length ; i++)
            {
                bitString += HexToBitString(hexString.Substring(i,1));
                    
            }
                

            // Reads the 3-bit trailer written by PublicKeyTohexString as a number 0..7 of padding
            // bits.
            int numBits = 4 * System.Convert.ToInt32(bitString.Substring(bitString.Length - 3, 1)) +
                            2 * System.Convert.ToInt32(bitString.Substring(bitString.Length - 2, 1)) +
                                System.Convert.ToInt32(bitString.Substring(bitString.Length - 1));


            int w = System.Convert.ToInt32(Math.Ceiling(Math.Log(Q, 2)));

            //N je ovdje maksimalan N, ispostavit će se da se može izračunati i bez ove vrijednosti
            //POREDAK PODATAKA: - od početka se u bitString pišu N via w bita - dakle dist(bitString,N) % w = 0
            //                  - onda slijedi potencijalni višak bitova
            //                  - onda slijedi telomer od tri zadnja bita u kojem piše koliko je bilo viška
            //                  - DAKLE distance(bitString,telomer) % w = 0!!
            int N =(bitString.Length - 3 - numBits)/w;

            TruncatedPolynomial polynomial = new TruncatedPolynomial();

            // The coefficient count comes from the string length, not from a stored N.
            polynomial.n = N;

            for (int i = 0; i < N ; i++)
            {
                polynomial.poly.Add(BitStringToInteger(bitString.Substring(i * w, w)));
            }

            return polynomial;


        }
        //enkriptirani polinom je string parova bitova zadnji par govori koliko je nadodano dodatnih bitova
        public static string EncryptedPolyToBase64String(TruncatedPolynomial[] input, int Q)
        {
            int w = System.Convert.ToInt32(Math.Ceiling(Math.Log(Q, 2)));

            string bitString = "";

            for (int i = 0; i < input.Length; i++)
            {
                // The inner loop takes its length from input[0], so every polynomial in the array
                // is assumed to have the same N as the first.
                for (int j = 0; j < input[0].N; j++)
                    bitString += IntegerToBitString(input[i].poly[j], w);
            }

            // Same padding rule as PublicKeyTohexString: data, zero padding, then a 3-bit count,
            // rounded up to whole bytes.
            int numBits = (bitString.Length + 3) % 8;
            if (numBits > 0)
                numBits = 8 - numBits;


            for (int i = 0; i < numBits; i++)
            {
                bitString += "0";
            }

            bitString += IntegerToBitString(numBits, 3);

            byte[] bytes = new byte[bitString.Length/8];

            for (int i = 0; i < bitString.Length / 8; i++)
                bytes[i] = (byte)(BitStringToInteger(bitString.Substring(i * 8, 8)));

            return Convert.ToBase64String(bytes);

        }
        /// <summary>
        /// N must match the N used when encoding; Base64 carries no count, so the number of
        /// polynomials is worked out from the data length divided by w*N.
        /// </summary>
        public static TruncatedPolynomial[] EncryptedBase64StringToPoly(string input,int Q, int N)
        {
            int w = System.Convert.ToInt32(Math.Ceiling(Math.Log(Q, 2)));

            byte[] bytes = Convert.FromBase64String(input);
            string bitString = "";

            for (int i = 0; i < bytes.Length; i++)
                bitString += IntegerToBitString(bytes[i], 8);

            int numBits = 4 * System.Convert.ToInt32(bitString.Substring(bitString.Length - 3, 1)) +
                2 * System.Convert.ToInt32(bitString.Substring(bitString.Length - 2, 1)) +
                    System.Convert.ToInt32(bitString.Substring(bitString.Length - 1));

            // Drops the trailer and padding so only whole w-bit coefficients remain.
            bitString = bitString.Substring(0, bitString.Length - 3 - numBits);

            int numPoly = bitString.Length / (w * N);

            TruncatedPolynomial[] polynomial = new TruncatedPolynomial[numPoly];

            // startpoint counts coefficients across all polynomials, so polynomial i starts at bit
            // i*N*w.
            int startpoint = 0;
            for (int i = 0; i < numPoly; i++)
            {
                polynomial[i] = new TruncatedPolynomial();
                polynomial[i].n = N;
                for (int j = 0; j < N; j++)
                {
                    polynomial[i].poly.Add(BitStringToInteger(bitString.Substring(startpoint * w, w)));
                    startpoint++;
                }
            }

            return polynomial;

        }

        //POMOĆNE FUNKCIJE za konverziju bin<-->dec
        //funkcija koja prima int i vraća njegov prikaz u bitStringu duljine length
        static string IntegerToBitString(int input,int length)
        {
            // Rejects values that need more than length bits; negative values are not rejected
            // here and come out as a string of zeros.
            if (input >= Convert.ToInt32(Math.Pow(2,length)))  //ako ne stane broj u zadani binarni oblik
                                                            //onda nije dobro zadana konkatenacija i negdje se desi greška
                                                            //pa ovdje izbacujemo grešku
                throw new Exception("Ulazni broj je prevelik za " + length.ToString() + "-bitni string");

            string bits = "";
            // Builds the bits most significant first by inserting each remainder at the front;
            // zero gives an empty string that the next loop pads out.
            while(input>0)
            {
                bits = bits.Insert(0, (input % 2).ToString());
                input /= 2;
            }

            while (bits.Length < length)
                bits = bits.Insert(0, "0");

            return bits;

           

        }
        //obratna funkcija gornjoj
        static int BitStringToInteger(string bitString)
        {
            int output = 0;

            // Reads the string most significant bit first, the inverse of IntegerToBitString.
            for(int i=0;i<bitString.Length;i++)
            {
                output += Convert.ToInt32(Math.Pow(2, bitString.Length - 1 - i) * Convert.ToInt32(bitString.Substring(i,1)));
            }

            return output;
        }
        static string HexToBitString(string input)
        {

            if (input == "0")
                return "0000";
            if (input == "1")
                return "0001";
            if (input == "2")
                return "0010";
            if (input == "3")
                return "0011";
            if (input == "4")
                return "0100";
            if (input == "5")
                return "0101";
            if (input == "6")
                return "0110";
            if (input == "7")
                return "0111";
            if (input == "8")
                return "1000";
            if (input == "9")
                return "1001";
            if (input == "a")
                return "1010";
            if (input == "b")
                return "1011";
            if (input == "c")
                return "1100";
            if (input == "d")
                return "1101";
            if (input == "e")
                return "1110";
            if (input == "f")
                return "1111";

            else
                throw new ArgumentException("Ulazni string nije jedna hex znamenka!");
        }
        static string BitStringToHex(string input)
        {
            if (input == "0000")
                return "0";
            if (input == "0001")
                return "1";
            if (input == "0010")
                return "2";
            if (input == "0011")
                return "3";
            if (input == "0100")
                return "4";
            if (input == "0101")
                return "5";
            if (input == "0110")
                return "6";
            if (input == "0111")
                return "7";
            if (input == "1000")
                return "8";
            if (input == "1001")
                return "9";
            if (input == "1010")
                return "a";
            if (input == "1011")
                return "b";
            if (input == "1100")
                return "c";
            if (input == "1101")
                return "d";
            if (input == "1110")
                return "e";
            if (input == "1111")
                return "f";
            else
                throw new ArgumentException("Ulazni niz nije binarni niz duljine 4 bita!");
        }
    }
}
