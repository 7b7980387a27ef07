using System;

namespace NTRU.GUI.RSA
{
    /// <summary>
    /// Duljine RSA ključeva za razine sigurnosti, s istim indeksima kao
    /// ParameterGenerator.GetParametersBySecurityIndex za NTRU
    /// </summary>
    public static class RSABitSecurity
    {
        /// <param name="index">Indeks razine sigurnosti: 0 - 80 bita, 1 - 112 bita, 2 - 128 bita</param>
        /// <returns>Duljina RSA ključa u bitovima</returns>
        public static int GetKeyLengthByIndex(int index)
        {
            switch (index)
            {
                case 0: return 1024;
                case 1: return 2048;
                case 2: return 3072;
                default: throw new NotImplementedException();
            }
        }
    }
}
