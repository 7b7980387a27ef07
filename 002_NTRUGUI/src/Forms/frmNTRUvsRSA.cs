/*
 * Benchmarks NTRU against RSA: a worker thread runs a chosen number of iterations, each timing key
 * generation, encryption and decryption for both schemes in microseconds, and the results are
 * plotted with ZedGraph. The security-level combo box sets both the RSA key length and the NTRU
 * parameters from one index. Start resets the timing lists through Pripremi and launches Test on a
 * new thread. Test appends one x value and one value per timing list each iteration, then hands
 * the redraw and control re-enabling back to the window thread. Stop and Close abort the thread,
 * and the checkboxes choose which of the three graphs are drawn.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NTRU.GUI.RSA;
namespace NTRU.GUI.Forms
{
    partial class frmNTRUvsRSA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Variable Declaration

        /// <summary>
        /// Shared NTRU instance. comboBox1_SelectedIndexChanged imports its parameters, so it must
        /// run before the first iteration; the constructor ensures this by setting SelectedIndex.
        /// </summary>
        private NTRUEncrypt.ClassicNtru ntru = new NTRUEncrypt.ClassicNtru();
        /// <summary>
        /// Supplies the random bytes that become the RSA plaintext in each iteration.
        /// </summary>
        private System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();
        /// <summary>
        /// Iteration numbers (1, 2, 3, ...) used as the shared x axis. Each of the six timing lists
        /// below gains exactly one entry per iteration, so they stay the same length as this list
        /// for plotting.
        /// </summary>
        private System.Collections.Generic.List<double> xOs = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> rsaKeyGen = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> rsaEncrypt = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> rsaDecrypt = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> ntruKeyGen = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> ntruEncrypt = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> ntruDecrypt = new System.Collections.Generic.List<double>();
        #endregion

        #region Constructor and Methods

        /// <summary>
        /// Pripremi runs before SelectedIndex is set, so the empty chart and lists exist before the
        /// combo-box handler loads parameters.
        /// </summary>
        public frmNTRUvsRSA()
        {
            this.InitializeComponent();

            Pripremi();
            this.comboBox1.SelectedIndex = 0;
        }

        private void NTRUIteration()
        {
            // The plaintext polynomial is built from the current parameter N before t1 is taken,
            // so its creation is left out of the measured times.
            var data = Polynomial.PolynomialGenerator.GenerateRandomPolynomial(ntru.ExportParameters().N) % 3;
            var t1 = DateTime.Now;
            var t2 = DateTime.Now;
            NTRU.Keys.PublicKey publicKey;
            NTRU.Keys.PrivateKey privateKey;

            ntru.GenerateKeys(out publicKey, out privateKey);
            t2 = DateTime.Now;
            // Ticks are 100 ns units, so dividing by 10 gives microseconds. The integer division
            // truncates before conversion, e.g. 12345 ticks is recorded as 1234 us. t1 is then
            // reset so the next step is timed on its own.
            ntruKeyGen.Add(Convert.ToDouble((t2 - t1).Ticks / 10)); t1 = DateTime.Now;

            var encryptedData = ntru.Encrypt(data, publicKey);
            t2 = DateTime.Now;
            ntruEncrypt.Add(Convert.ToDouble((t2 - t1).Ticks / 10)); t1 = DateTime.Now;

            var decryptedData = ntru.Decrypt(encryptedData, privateKey);
            t2 = DateTime.Now;
            ntruDecrypt.Add(Convert.ToDouble((t2 - t1).Ticks / 10));
        }

        private void RSAIteration()
        {
            var t1 = DateTime.Now;
            var t2 = DateTime.Now;

            // Constructing the RSA object with the key length and Miller-Rabin iteration count is
            // the step recorded as RSA key generation.
            RSA.RSA keyGenerator = new RSA.RSA(rsaKeyLength, millerRabin);

            t2 = DateTime.Now;
            rsaKeyGen.Add(Convert.ToDouble((t2 - t1).Ticks / 10));

            byte[] rnd = new byte[40];
            rng.GetBytes(rnd);
            BigInteger data = new BigInteger(rnd);

            t1 = DateTime.Now;
            var encryptedData = keyGenerator.Encrypt(data);
            t2 = DateTime.Now;
            rsaEncrypt.Add(Convert.ToDouble((t2 - t1).Ticks / 10)); t1 = DateTime.Now;

            var decryptedData = keyGenerator.Decrypt(encryptedData);
            t2 = DateTime.Now;
            rsaDecrypt.Add(Convert.ToDouble((t2 - t1).Ticks / 10));
        }

        /// <summary>
        /// Runs on the worker thread. Iterations run strictly one after another, each measuring
        /// NTRU first and then RSA.
        /// </summary>
        private void Test()
        {
            for (int i = 0; i < iteracije; i++)
            {
                // Appended before the measurements, so if the thread is aborted mid-iteration, xOs
                // can hold one more entry than some timing lists.
                xOs.Add(i + 1);
                NTRUIteration();
                RSAIteration();

                LogHelper.UpdateLog("Završena iteracija " + (i + 1), base.MdiParent);
            }
            LogHelper.UpdateLog("Simulacija završena", base.MdiParent);

            //Graf i kontrole mijenja dretva prozora
            BeginInvoke((MethodInvoker)delegate
            {
                // Executed through BeginInvoke because only the window thread may touch the chart
                // and controls. This restores the controls that bStart_Click disabled.
                RefreshGraph();

                bStart.Enabled = true;
                bStop.Enabled = false;
                cbKljucevi.Enabled = true;
                cbDekript.Enabled = true;
                cbKript.Enabled = true;

                comboBox1.Enabled = true;
                nudIteracije.Enabled = true;
                nudMillerRabin.Enabled = true;
            });
        }

        /// <summary>
        /// Rebuilds the chart from scratch: existing panes are cleared and one pane per true flag
        /// is added, in the order key generation, encryption, decryption. When all flags are false,
        /// only the titled, filled background remains.
        /// </summary>
        private void DrawChart(bool kljuc, bool kript, bool dekript)
        {
            ZedGraph.MasterPane myMaster = zedGraphControl1.MasterPane;
            myMaster.PaneList.Clear();

            //Nazivi grafova
            myMaster.Title.Text = "Usporedba brzine RSA i NTRU kriptosustava";
            myMaster.Title.IsVisible = true;

            //Pozadina
            myMaster.Fill = new ZedGraph.Fill(Color.LightGray, Color.Gray, 45.0f);

            myMaster.Margin.All = 10;
            myMaster.InnerPaneGap = 10;
            myMaster.Legend.IsVisible = false;

            if (kljuc)
            {
                ZedGraph.GraphPane myPaneKljuc = new ZedGraph.GraphPane();
                myPaneKljuc.Title.Text = "Generiranje ključeva";
                myPaneKljuc.XAxis.Title.Text = "Iteracija";
                myPaneKljuc.YAxis.Title.Text = "Trajanje [us]";
                myPaneKljuc.Fill = new ZedGraph.Fill(Color.White, Color.LightYellow, 45.0f);
                myPaneKljuc.BaseDimension = 6;

                myPaneKljuc.AddCurve("RSA", xOs.ToArray(), rsaKeyGen.ToArray(), Color.Red, ZedGraph.SymbolType.Square);
                myPaneKljuc.AddCurve("NTRU", xOs.ToArray(), ntruKeyGen.ToArray(), Color.Blue, ZedGraph.SymbolType.Diamond);

                myMaster.Add(myPaneKljuc);
            }

            if (kript)
            {
                ZedGraph.GraphPane myPaneKript = new ZedGraph.GraphPane();
                myPaneKript.Title.Text = "Kriptiranje";
                myPaneKript.XAxis.Title.Text = "Iteracija";
                myPaneKript.YAxis.Title.Text = "Trajanje [us]";
                myPaneKript.Fill = new ZedGraph.Fill(Color.White, Color.LightYellow, 45.0f);
                myPaneKript.BaseDimension = 6;

                myPaneKript.AddCurve("RSA", xOs.ToArray(), rsaEncrypt.ToArray(), Color.Red, ZedGraph.SymbolType.Square);
                myPaneKript.AddCurve("NTRU", xOs.ToArray(), ntruEncrypt.ToArray(), Color.Blue, ZedGraph.SymbolType.Diamond);

                myMaster.Add(myPaneKript);
            }

            if (dekript)
            {
                ZedGraph.GraphPane myPaneDekript = new ZedGraph.GraphPane();
                myPaneDekript.Title.Text = "Dekriptiranje";
                myPaneDekript.XAxis.Title.Text = "Iteracija";
                myPaneDekript.YAxis.Title.Text = "Trajanje [us]";
                myPaneDekript.Fill = new ZedGraph.Fill(Color.White, Color.LightYellow, 45.0f);
                myPaneDekript.BaseDimension = 6;

                myPaneDekript.AddCurve("RSA", xOs.ToArray(), rsaDecrypt.ToArray(), Color.Red, ZedGraph.SymbolType.Square);
                myPaneDekript.AddCurve("NTRU", xOs.ToArray(), ntruDecrypt.ToArray(), Color.Blue, ZedGraph.SymbolType.Diamond);

                myMaster.Add(myPaneDekript);
            }

            using (Graphics g = CreateGraphics())
            {
                // Stacks the added panes vertically. AxisChange then rescales the axes to the new
                // data before the control repaints.
                myMaster.SetLayout(g, ZedGraph.PaneLayout.SingleColumn);

                zedGraphControl1.AxisChange();
                zedGraphControl1.IsShowPointValues = true;
            }
            zedGraphControl1.Refresh();
        }

        /// <summary>
        /// Resets the chart and the run settings. The timing lists are replaced with fresh
        /// instances rather than cleared, so each run plots only its own data.
        /// </summary>
        private void Pripremi()
        {
            DrawChart(false, false, false);

            iteracije = Convert.ToInt32(this.nudIteracije.Value);
            millerRabin = Convert.ToInt32(this.nudMillerRabin.Value);

            xOs = new System.Collections.Generic.List<double>();
            rsaDecrypt = new System.Collections.Generic.List<double>();
            rsaEncrypt = new System.Collections.Generic.List<double>();
            rsaKeyGen = new System.Collections.Generic.List<double>();
            ntruDecrypt = new System.Collections.Generic.List<double>();
            ntruEncrypt = new System.Collections.Generic.List<double>();
            ntruKeyGen = new System.Collections.Generic.List<double>();
        }

        private void RefreshGraph()
        {
            try
            {
                DrawChart(cbKljucevi.Checked, cbKript.Checked, cbDekript.Checked);
                LogHelper.UpdateLog("Graf je osvježen", base.MdiParent);
            }
            catch (Exception greska)
            {
                //Graf se osvjezava na dretvi prozora pa ga "Stop" ne prekida; ova se iznimka ne ispisuje kao pogreska
                if (greska is ThreadAbortException)
                    return;
                else
                {
                    LogHelper.UpdateLog("Greška prilikom osvježivanja grafa", base.MdiParent);
                    MessageBox.Show(greska.ToString(), "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Every input and graph checkbox is disabled while the worker runs, so the settings and
        /// displayed panes cannot change mid-run. Only Stop stays usable.
        /// </summary>
        private void bStart_Click(object sender, EventArgs e)
        {
            iteracije = Convert.ToInt32(nudIteracije.Value);

            comboBox1.Enabled = false;
            nudIteracije.Enabled = false;
            nudMillerRabin.Enabled = false;
            bStart.Enabled = false;
            bStop.Enabled = true;
            cbKript.Enabled = false;
            cbDekript.Enabled = false;
            cbKljucevi.Enabled = false;

            Pripremi();

            dretva = new System.Threading.Thread(Test);

            LogHelper.UpdateLog("Početak simulacije", base.MdiParent);

            dretva.Start();
        }

        /// <summary>
        /// Aborts a running simulation, then redraws whatever iterations finished and re-enables
        /// the controls that Test would otherwise restore.
        /// </summary>
        private void bStop_Click(object sender, EventArgs e)
        {
            if (dretva != null && dretva.IsAlive)
            {
                try
                {
                    dretva.Abort();
                    LogHelper.UpdateLog("Simulacija prekinuta", base.MdiParent);
                    RefreshGraph();

                    bStart.Enabled = true;
                    bStop.Enabled = false;
                    cbKljucevi.Enabled = true;
                    cbDekript.Enabled = true;
                    cbKript.Enabled = true;

                    comboBox1.Enabled = true;
                    nudIteracije.Enabled = true;
                    nudMillerRabin.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Confirmation is asked only while a simulation is alive. Answering No leaves both the
        /// form and the thread running.
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            if (dretva != null && dretva.IsAlive)
            {
                if (MessageBox.Show("Zatvaranje prozora rezultirat će prekidom simulacije. \n\tZatvoriti prozor?", "Informacija", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    this.bStop.Enabled = false;
                    this.bStart.Enabled = true;

                    dretva.Abort();
                    LogHelper.UpdateLog("Simulacija prekinuta", base.MdiParent);
                    LogHelper.UpdateLog("Zatvaranje prozora za usporedbu NTRU i RSA kriptosustava", base.MdiParent);
                    Close();
                }
            }
            else
            {
                LogHelper.UpdateLog("Zatvaranje prozora za usporedbu NTRU i RSA kriptosustava", base.MdiParent);
                Close();
            }
        }

        /// <summary>
        /// One index selects both schemes' settings, so RSA and NTRU are always compared at the
        /// same chosen security level (index 0, 1, 2 for the three listed levels). The parameter
        /// box shows N, P and Q separated by commas.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.rsaKeyLength = RSABitSecurity.GetKeyLengthByIndex(this.comboBox1.SelectedIndex);

            param = NTRU.Parameters.ParameterGenerator.GetParametersBySecurityIndex(this.comboBox1.SelectedIndex);
            ntru.ImportParameters(param);

            this.tbRsaKey.Text = this.rsaKeyLength.ToString();
            this.tbNtruParam.Text = param.N + ", " + param.P + ", " + param.Q;
        }

        /// <summary>
        /// Redraws from the stored timings without rerunning the test. This handler and the two
        /// below are disabled during a run.
        /// </summary>
        private void cbKljucevi_CheckedChanged(object sender, EventArgs e)
        {
            DrawChart(cbKljucevi.Checked, cbKript.Checked, cbDekript.Checked);
        }

        private void cbKript_CheckedChanged(object sender, EventArgs e)
        {
            DrawChart(cbKljucevi.Checked, cbKript.Checked, cbDekript.Checked);
        }

        private void cbDekript_CheckedChanged(object sender, EventArgs e)
        {
            DrawChart(cbKljucevi.Checked, cbKript.Checked, cbDekript.Checked);
        }
        #endregion
    }
}
