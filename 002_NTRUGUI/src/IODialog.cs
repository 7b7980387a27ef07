using System.Windows.Forms;

namespace NTRU.GUI
{
    /// <summary>
    /// Dijalozi za odabir datoteka. Vraćaju odabranu putanju ili prazan string ako je odabir
    /// prekinut.
    /// </summary>
    public static class IODialog
    {
        private const string TekstFilter = "Tekstualne datoteke (*.txt)|*.txt|Sve datoteke (*.*)|*.*";
        private const string KriptiraniFilter = "Kriptirane datoteke (*.nenc)|*.nenc|Sve datoteke (*.*)|*.*";

        public static string OpenFile(string title)
        {
            return OpenFile(title, false);
        }

        /// <param name="kriptirana">true za kriptiranu datoteku (*.nenc), false za tekstualnu</param>
        public static string OpenFile(string title, bool kriptirana)
        {
            return Prikazi(new OpenFileDialog(), title, kriptirana ? KriptiraniFilter : TekstFilter);
        }

        /// <param name="javni">true za javni ključ (*.npu), false za privatni ključ (*.npr)</param>
        public static string OpenKeyFile(string title, bool javni)
        {
            return Prikazi(new OpenFileDialog(), title, javni ? "Javni ključ (*.npu)|*.npu" : "Privatni ključ (*.npr)|*.npr");
        }

        public static string SaveFile(string title)
        {
            return SaveFile(title, false);
        }

        /// <param name="kriptirana">true za kriptiranu datoteku (*.nenc), false za tekstualnu</param>
        public static string SaveFile(string title, bool kriptirana)
        {
            return Prikazi(new SaveFileDialog(), title, kriptirana ? KriptiraniFilter : TekstFilter);
        }

        private static string Prikazi(FileDialog dijalog, string title, string filter)
        {
            using (dijalog)
            {
                dijalog.Title = title;
                dijalog.Filter = filter;
                return dijalog.ShowDialog() == DialogResult.OK ? dijalog.FileName : "";
            }
        }
    }
}
