namespace NTRU.Parameters
{
    /// <summary>
    /// Abstraktna klasa za svojstva NTRU standardnih parametara
    /// </summary>
    /// <remarks>
    /// Nasljeđuje od nje klase NtruParameters i EnhancedNtruParameters
    /// </remarks>
    public abstract class Parameter
    {
        /// <summary>
        /// df and dg are nullable because some sets may leave them out; key generation and Center
        /// require both to be set.
        /// </summary>
        private int q;
        private int dr;
        private int n;
        private int? df;
        private int? dg;

        /// <summary>
        /// Kreira novi skup parametara
        /// </summary>
        /// <param name="n">Parametar N koji određuje veličinu prostora u kojem algoritam djeluje</param>
        /// <param name="velikiMod">Parametar q koji određuje mdul za client</param>
        /// <param name="dr">Parametar dR koji određuje veličinu polinoma za enkripciju</param>
        /// <param name="df">Parametar dF koji određuje veličinu polinoma za enkripciju</param>
        /// <param name="dg">Parametar dG koji određuje veličinu polinoma za enkripciju</param>
        public Parameter(int n, int velikiMod, int dr, int? df, int? dg)
        {
            q = velikiMod;
            this.n = n;
            this.dr = dr;
            this.dg = dg;
            this.df = df;
        }

        /// <summary>
        /// Kopirajuči konstruktor u Parameter klasu
        /// </summary>
        /// <param name="copy">Objekt koji se kopira u novostvareni objekt</param>
        public Parameter(Parameter copy)
        {
            // Copies every field, so a copy never shares state with the source.
            df = copy.df;
            dg = copy.dg;
            dr = copy.dr;
            n = copy.n;
            q = copy.q;
        }

        /// <summary>
        /// Parametar q koji određuje mdul za client
        /// </summary>
        public int Q { get { return q; } }

        /// <summary>
        /// Parametar N koji određuje veličinu prostora u kojem algoritam djeluje
        /// </summary>
        public int N { get { return n; } }

        /// <summary>
        /// Parametar dR koji određuje veličinu polinoma za enkripciju
        /// </summary>
        public int dR { get { return dr; } }

        /// <summary>
        /// Parametar dF koji određuje veličinu polinoma za enkripciju
        /// </summary>
        public int? dF { get { return df; } }

        /// <summary>
        /// Parametar dG koji određuje veličinu polinoma za enkripciju
        /// </summary>
        public int? dG { get { return dg; } }
    }
}
