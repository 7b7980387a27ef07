/*
 * xUnit tests that drive the real main window. Menu clicks must open child windows as MDI
 * children, and log lines must reach lbLOG wrapped to 48 characters. Work started by a button must
 * finish with every button and log change made on the test's own thread. Parallel runs are turned
 * off for the assembly, so no two tests run at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NTRU.GUI;
using NTRU.GUI.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Creates forms, so runs under xvfb-run.</summary>
    public class GuiTests
    {
        [Fact]
        public void MenuOpensWindowInsideMainAndItsLogLinesLandInLbLog()
        {
            using (var main = new frmMain())
            {
                main.Show();
                // Items[0] is the file menu item; clicking it must leave frmFileEncryption as the
                // single MDI child.
                main.MainMenuStrip.Items[0].PerformClick();
                Form child = Assert.IsType<frmFileEncryption>(Assert.Single(main.MdiChildren));

                string message = "Datoteka s ulaznim tekstom je učitana i spremna za kriptiranje javnim ključem iz odabrane datoteke";
                LogHelper.UpdateLog(message, child.MdiParent);

                List<string> lines = main.lbLOG.Items.Cast<string>().ToList();
                // The message is too long for one line and splits into at least three. Each
                // continuation line is indented by exactly ten spaces, with text starting at index
                // 10.
                Assert.True(lines.Count > 2);
                Assert.True(lines[0].Length <= 48);
                Assert.All(lines.Skip(1), l => Assert.True(l.StartsWith("          ") && l.Length <= 48 && l[10] != ' '));
                // Joining the trimmed lines with spaces rebuilds the entry, which ends with " : "
                // and the message, so no word was lost or cut.
                Assert.EndsWith(" : " + message, string.Join(" ", lines.Select(l => l.Trim())));
            }
        }

        [Fact]
        public void BreakLinesKeepsAFullLineAndAnOverlongWordWhole()
        {
            // Exactly 48 characters still fit on one line. A 60-character word longer than a line
            // stays whole on its own line between its neighbours.
            string full = new string('a', 48);
            Assert.Equal(new[] { full }, LogHelper.BreakLines(full));

            string word = new string('b', 60);
            Assert.Equal(new[] { "kratko", word, "kraj" }, LogHelper.BreakLines("kratko " + word + " kraj"));
        }

        [Fact]
        public void StartRunsOneIterationOfBothCryptosystemsAndLogsTheEnd()
        {
            using (var main = new frmMain())
            {
                main.Show();
                main.MainMenuStrip.Items[1].PerformClick();
                var form = Assert.IsType<frmNTRUvsRSA>(Assert.Single(main.MdiChildren));
                ((NumericUpDown)form.Controls.Find("nudIteracije", true)[0]).Value = 1;
                var start = (Button)form.Controls.Find("bStart", true)[0];
                var threads = new List<int>();
                // Records the thread of each enable change and each log repaint, to show that
                // results from the work thread are applied on the window's thread.
                start.EnabledChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
                main.lbLOG.Invalidated += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);

                start.PerformClick();
                DateTime deadline = DateTime.Now.AddMinutes(3);
                // bStart stays disabled while the run lasts. DoEvents lets updates posted to the
                // window run while waiting, for up to three minutes.
                while (!start.Enabled && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // One iteration must leave exactly one timing in each of the six private
                // measurement lists, read by reflection.
                foreach (string list in new[] { "rsaKeyGen", "rsaEncrypt", "rsaDecrypt", "ntruKeyGen", "ntruEncrypt", "ntruDecrypt" })
                    Assert.Single((List<double>)typeof(frmNTRUvsRSA).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                List<string> log = main.lbLOG.Items.Cast<string>().ToList();
                // The iteration and end messages are the third- and second-to-last log lines; the
                // last line is not checked.
                Assert.EndsWith("Završena iteracija 1", log[log.Count - 3]);
                Assert.EndsWith("Simulacija završena", log[log.Count - 2]);
                Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            }
        }

        [Fact]
        public void DecryptionOfAMissingFileIsLoggedAndResetsTheButtonFromTheWindowsThread()
        {
            using (var main = new frmMain())
            {
                main.Show();
                main.MainMenuStrip.Items[0].PerformClick();
                var form = Assert.IsType<frmFileEncryption>(Assert.Single(main.MdiChildren));
                string datoteke = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datoteke");
                form.Controls.Find("tbPrivateKey", true)[0].Text = Path.Combine(datoteke, "kljuc167-3.npr");
                form.Controls.Find("tbEncryptedFile2", true)[0].Text = Path.Combine(datoteke, "nema.nenc");
                var decrypt = (Button)form.Controls.Find("bDecrypt", true)[0];
                var threads = new List<int>();
                decrypt.TextChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
                main.lbLOG.Invalidated += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);

                decrypt.PerformClick();
                // The worker thread is read from the private field dretva after the click. The
                // loop waits on that thread rather than on the button.
                var worker = (Thread)typeof(frmFileEncryption).GetField("dretva", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                DateTime deadline = DateTime.Now.AddMinutes(1);
                while (worker.IsAlive && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // One more DoEvents runs the UI calls the worker posted just before it ended.
                Application.DoEvents();

                Assert.Equal("Dekriptiraj", decrypt.Text);
                Assert.EndsWith("Greška prilikom čitanja kriptirane datoteke", string.Join(" ", main.lbLOG.Items.Cast<string>().Select(l => l.Trim())));
                Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            }
        }
    }
}
