/*
 * Encrypts a UTF-8 text file with an NTRU public key, decrypts an encrypted file with a private
 * key, and opens any of the chosen files in Notepad. Encryption runs on the UI thread in
 * bEncrypt_Click: the public key load fills N and Q, which select the parameters, then the plain
 * text is encrypted to a string and saved under the "NTRU" tag. Decryption runs in Dekriptiranje
 * on the thread dretva, started by bDecrypt_Click; while it runs the same button aborts it, and
 * bClose_Click aborts it and waits for it before closing. The key fields and N, Q and P are shared
 * state, and each run reloads its key before reading them. The browse handlers enable the encrypt
 * or decrypt button when both of its path boxes hold text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using NTRU.IO;
using NTRU.Keys;
using NTRU.Parameters;
using Polynomial;
using System.Threading;

namespace NTRU.GUI.Forms
{
    public partial class frmFileEncryption : Form
    {
        /// <summary>
        /// Filled through ref arguments by the IOHelper load calls and then passed to the cipher,
        /// so each run loads its key before using these fields.
        /// </summary>
        PublicKey publicKey;
        PrivateKey privateKey;
        NtruParameters parametri;
        NtruStringCipher ntru;
        /// <summary>
        /// Both key loads write N. Encryption pairs it with Q from the public key, and decryption
        /// pairs it with P from the private key, so N always comes from the key of the current run.
        /// </summary>
        int N;
        int Q;
        /// <summary>
        /// Kept as text and converted with Convert.ToInt32 in Dekriptiranje. A value that is not a
        /// whole number throws there and is reported by that method's outer handler.
        /// </summary>
        string P;
        /// <summary>
        /// Null until the first decryption starts. bDecrypt_Click and bClose_Click check it for
        /// null and IsAlive before aborting it.
        /// </summary>
        Thread dretva;

        /// <summary>
        /// Setting Text directly runs no browse handler, so the Show, Encrypt and Decrypt buttons
        /// keep their designer enabled state for these prefilled paths.
        /// </summary>
        public frmFileEncryption()
        {
            InitializeComponent();
            tbPlainFile.Text = Application.StartupPath + "\\datoteke\\plainText.txt";
            tbPrivateKey.Text = Application.StartupPath + "\\datoteke\\kljuc167-3.npr";
            tbPublicKey.Text = Application.StartupPath + "\\datoteke\\kljuc167-3.npu";
            tbDecryptedFile.Text = Application.StartupPath + "\\datoteke\\dekript.txt";
            tbEncryptedFile.Text = Application.StartupPath + "\\datoteke\\crypted.nenc";
            tbEncryptedFile2.Text = Application.StartupPath + "\\datoteke\\crypted.nenc";

        }

        /// <summary>
        /// Opens an existing file in Notepad, started in the application folder. A path under that
        /// folder is shortened to a relative one by cutting the folder and the following separator,
        /// e.g. StartupPath + "\\datoteke\\a.txt" becomes "datoteke\\a.txt".
        /// </summary>
        private void Show(string filename)
        {
            // A missing file raises an exception instead of returning. Every Show caller catches
            // it and reports it in an error box.
            if (File.Exists(filename))
            {
                //Ako filename sadrži path aplikacije, maknuti ga

                string path = filename;
                if (path.Contains(Application.StartupPath))
                {
                    path = path.Replace(Application.StartupPath, "");
                    path = path.Substring(1);
                }

                try
                {
                    // The path is quoted so a name with spaces reaches Notepad as one argument,
                    // and the working directory lets the shortened relative path resolve. A
                    // failure to start the process is shown in a plain message box and is not
                    // rethrown.
                    Process.Start(new ProcessStartInfo("notepad.exe", "\"" + path + "\"") { WorkingDirectory = Application.StartupPath });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                throw new Exception("Datoteka ne postoji!");
            }
        }

        /// <summary>
        /// All six Show handlers follow this pattern, each passing the path from its own text box
        /// and turning any exception into an error box.
        /// </summary>
        private void bShowPlainFile_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbPlainFile.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bShowPublicKey_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbPublicKey.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bShowEncryptedFile_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbEncryptedFile.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bShowEncryptedFile2_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbEncryptedFile2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bShowPrivateKey_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbPrivateKey.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bShowDecryptedFile_Click(object sender, EventArgs e)
        {
            try
            {
                Show(tbDecryptedFile.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RefreshForm()
        {
        }

        /// <summary>
        /// Passes privateKey, P and N by reference so the load call can set these fields, which
        /// Dekriptiranje reads right after this returns.
        /// </summary>
        private void ReadPrivateKey(string path)
        {
            IOHelper.LoadPrivateKey(path,ref privateKey, ref P, ref N);
        }

        /// <summary>
        /// Passes publicKey, N and Q by reference. bEncrypt_Click needs N and Q from this call
        /// before it can look up parameters.
        /// </summary>
        private void ReadPublicKey(string path)
        {
            IOHelper.LoadPublicKey(path, ref publicKey,ref N, ref Q);
        }

        /// <summary>
        /// Runs synchronously on the UI thread, so the form does not respond until encryption and
        /// saving finish. The key must be read before parameters are chosen, because N and Q come
        /// from the key file.
        /// </summary>
        private void bEncrypt_Click(object sender, EventArgs e)
        {
            try 
            {
                LogHelper.UpdateLog("Početak kriptiranja", this.MdiParent);
                //Učitati javni ključ iz datoteke
                this.ReadPublicKey(this.tbPublicKey.Text);
                Parameter p = ParameterGenerator.GetParametersByNQ(N, Q);
                LogHelper.UpdateLog("Javni ključ je učitan", this.MdiParent);
                //Učitavanje parametara
                ntru = new NtruStringCipher(p);
                string plainText = "";
                //Učitavanje plana ciste datoteke
                StreamReader sr = new StreamReader(tbPlainFile.Text, Encoding.UTF8);
                plainText = sr.ReadToEnd();
                sr.Close();
                LogHelper.UpdateLog("Datoteka s ulaznim tekstom je učitana", this.MdiParent);
                //Izvršavanje kriptiranja
                DateTime s = DateTime.Now;
                string encryptedText = ntru.Encrypt(plainText, Encoding.UTF8, this.publicKey);
                DateTime e1 = DateTime.Now;
                LogHelper.UpdateLog("Kriptiranje završeno. Trajanje: " + (e1 - s).ToString(), this.MdiParent);
                //Kriptirani tekst se sprema u datoteku
                if (IOHelper.SaveEncryptedFile(tbEncryptedFile.Text, "NTRU", encryptedText))
                {
                    LogHelper.UpdateLog("Kriptirana datoteka je spremljena", this.MdiParent);
                    MessageBox.Show("Kriptiranje završeno! Kriptirana datoteka je spremljena.", 
                                    "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    bShowEncryptedFile.Enabled = true;
                }
                else
                {
                    LogHelper.UpdateLog("Greška prilikom spremanja kriptirane datoteke", this.MdiParent);
                }
            } 
            catch ( Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogHelper.UpdateLog("Greška prilikom kriptiranja.", this.MdiParent);
            }
        }

        /// <summary>
        /// Runs on dretva. Nested handlers separate failures in loading the key and parameters
        /// (outer), in decryption (middle) and in writing the output (inner). On every exit that
        /// resets the UI, the show button is enabled and the label is set to "Dekriptiraj" through
        /// BeginInvoke, which runs that change on the form's thread. When dretva is aborted, each
        /// handler returns without logging. On the .NET Framework a ThreadAbortException is raised
        /// again at the end of the catch block that handles it.
        /// </summary>
        private void Dekriptiranje()
        {
            try
            {
                LogHelper.UpdateLog("Početak dekriptiranja", this.MdiParent);
                //Učitava se privatni ključ
                this.ReadPrivateKey(this.tbPrivateKey.Text);
                LogHelper.UpdateLog("Privatni ključ je učitan", this.MdiParent);
                //Učitavaju se parametri kriptosistema
                NtruParameters parametri = ParameterGenerator.GetParametersByNP(N, Convert.ToInt32(P));
                ntru = new NtruStringCipher(parametri);
                LogHelper.UpdateLog("Parametri kriptosustava su učitani", this.MdiParent);
                string encryptedText = "";
                //Učitava se kriptirana datoteka
                if (IOHelper.LoadEncryptedFile(tbEncryptedFile2.Text, "NTRU", ref encryptedText))
                {
                    LogHelper.UpdateLog("Datoteka s ulaznim kriptiranim tekstom je učitana", this.MdiParent);
                    DateTime s = DateTime.Now;
                    try
                    {
                        //Izvršavanje dekriptiranja
                        string plainText = ntru.Decrypt(encryptedText, Encoding.UTF8, privateKey);
                        DateTime e = DateTime.Now;
                        LogHelper.UpdateLog("Dekriptiranje završeno. Trajanje: " + (e - s).ToString(), this.MdiParent);
                        try
                        {
                            //Sprema se dekriptirana datoteka
                            using (StreamWriter sw = new StreamWriter(tbDecryptedFile.Text, false, Encoding.UTF8))
                                sw.Write(plainText);
                            LogHelper.UpdateLog("Dekriptirana datoteka je spremljena", this.MdiParent);
                            MessageBox.Show("Dekriptiranje završeno! Dekriptirana datoteka je spremljena.", "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                bShowDecryptedFile.Enabled = true;
                                bDecrypt.Text = "Dekriptiraj";
                            });
                        }
                        catch (Exception ex)
                        {
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                bShowDecryptedFile.Enabled = true;
                                bDecrypt.Text = "Dekriptiraj";
                            });
                            // An abort during the write returns without logging. Any other write
                            // failure is only logged and shows no message box.
                            if (ex is ThreadAbortException)
                            {
                                return;
                            }
                            else
                                LogHelper.UpdateLog("Greška prilikom spremanja dekriptirane datoteke", this.MdiParent);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            bShowDecryptedFile.Enabled = true;
                            bDecrypt.Text = "Dekriptiraj";
                        });
                        if (ex is ThreadAbortException)
                        {
                            return;
                        }else
                        {
                            LogHelper.UpdateLog("Greška prilikom dekriptiranja", this.MdiParent);
                            MessageBox.Show("Greška prilikom dekriptiranja", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        bShowDecryptedFile.Enabled = true;
                        bDecrypt.Text = "Dekriptiraj";
                    });
                    LogHelper.UpdateLog("Greška prilikom čitanja kriptirane datoteke", this.MdiParent);
                }

            }
            catch (Exception ex)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    bShowDecryptedFile.Enabled = true;
                    bDecrypt.Text = "Dekriptiraj";
                });
                if (ex is ThreadAbortException)
                {
                    return;
                }else
                {
                    MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LogHelper.UpdateLog("Greška prilikom dekriptiranja", this.MdiParent);
                }
            }
        }

        private void bDecrypt_Click(object sender, EventArgs e)
        {
            // The button toggles on its label. "Dekriptiranje" (the designer text) or
            // "Dekriptiraj" (set when a run ends) starts a run, and any other label, which is
            // "Prekid" during a run, aborts it.
            if(bDecrypt.Text == "Dekriptiranje" || bDecrypt.Text == "Dekriptiraj")
            {
                bDecrypt.Text = "Prekid";
                // Decryption runs on its own thread so the form stays responsive and the run can
                // be aborted; Dekriptiranje hands its control changes to the form's thread.
                dretva = new Thread(Dekriptiranje);
                dretva.Start();
            }else
            {
                // The thread is aborted only if it exists and is still running. The label is reset
                // either way. An aborted run then sets it again to "Dekriptiraj" through its
                // handler. Both labels start a run, so the next click decrypts again.
                if (dretva != null)
                    if (dretva.IsAlive)
                    {
                        //Ubijanje threada, ako je Prekid kliknut
                        dretva.Abort();
                        LogHelper.UpdateLog("Dekriptiranje prekinuto", this.MdiParent);
                    }

                bDecrypt.Text = "Dekriptiranje";
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            // With no decryption thread, or one that has already ended, the form closes at once
            // without asking.
            if (dretva != null)
                if (dretva.IsAlive)
                {
                    if (MessageBox.Show("Zatvaranje prozora uzrokovati će prekid dekriptiranja.\n\tZatvaranje prozora?", "Informacija", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        
                        // The close only goes ahead on Yes; on No the form stays open and
                        // decryption keeps running. The aborted run hands its last control
                        // changes to this form, so it is awaited before the form closes.
                        dretva.Abort();
                        dretva.Join();
                        LogHelper.UpdateLog("Dekriptiranje prekinuto", this.MdiParent);
                        LogHelper.UpdateLog("Zatvaranje prozora za kriptiranje datoteka", this.MdiParent);
                        this.Close();
                    }
                }
                else
                    this.Close();
            else
                this.Close();
        }

        
        /// <summary>
        /// The box takes the dialog's return value as it is. An empty result disables both Encrypt
        /// and Show. Encrypt is enabled only if the public key box also holds text.
        /// </summary>
        private void bBrowsePlainFile_Click(object sender, EventArgs e)
        {
            tbPlainFile.Text = IODialog.OpenFile("Odabir datoteke za kriptiranje");
            if (tbPlainFile.Text.Length > 0)
            {
                LogHelper.UpdateLog("Odabrana je datoteka za kriptiranje", this.MdiParent);
                bShowPlainFile.Enabled = true;
                if (tbPublicKey.Text.Length > 0)
                    bEncrypt.Enabled = true;
                else
                    bEncrypt.Enabled = false;
            }else
            {
                bEncrypt.Enabled = false;
                bShowPlainFile.Enabled = false;
            }
        }

        /// <summary>
        /// Mirrors bBrowsePlainFile_Click. Encrypt needs both a plain file path and a public key
        /// path.
        /// </summary>
        private void bBrowsePublicKey_Click(object sender, EventArgs e)
        {
            tbPublicKey.Text = IODialog.OpenKeyFile("Odabir datoteke s javnim ključem", true);
            if (tbPublicKey.Text.Length > 0)
            {
                LogHelper.UpdateLog("Odabrana je datoteka s javnim ključem", this.MdiParent);
                bShowPublicKey.Enabled = true;
                if (tbPlainFile.Text.Length > 0)
                {
                    bEncrypt.Enabled = true;
                }
                else
                    bEncrypt.Enabled = false;
            }
            else
            {
                bShowPublicKey.Enabled = false;
                bEncrypt.Enabled = false;
            }
        }

        /// <summary>
        /// Only the path changes. No button state depends on the output box, so an empty result
        /// leaves Encrypt enabled.
        /// </summary>
        private void bSaveEncryptedFile_Click(object sender, EventArgs e)
        {
            tbEncryptedFile.Text = IODialog.SaveFile("Datoteka za spremanje kriptiranog teksta", true);
        }

        

        /// <summary>
        /// Decrypt is enabled only when both the encrypted file box and the private key box hold
        /// text. An empty result disables Decrypt and its Show button.
        /// </summary>
        private void bBrowseEncryptedFile_Click(object sender, EventArgs e)
        {

            tbEncryptedFile2.Text = IODialog.OpenFile("Odabir datoteke za dekriptiranje", true);
            if (tbEncryptedFile2.Text.Length > 0)
            {
                bShowEncryptedFile2.Enabled = true;
                if (tbPrivateKey.Text.Length > 0)
                    bDecrypt.Enabled = true;
                else
                    bDecrypt.Enabled = false;
            }
            else
            {
                bDecrypt.Enabled = false;
                bShowEncryptedFile2.Enabled = false;
            }
        }

        /// <summary>
        /// Mirrors bBrowseEncryptedFile_Click for the private key box, which also drives the
        /// private key Show button.
        /// </summary>
        private void bBrowsePrivateKey_Click(object sender, EventArgs e)
        {
            tbPrivateKey.Text = IODialog.OpenKeyFile("Datoteka s privatnim ključem", false);
            if (tbPrivateKey.Text.Length > 0)
            {
                bShowPrivateKey.Enabled = true;
                if (tbEncryptedFile2.Text.Length > 0)
                    bDecrypt.Enabled = true;
                else
                    bDecrypt.Enabled = false;
            }
            else
            {
                bShowPrivateKey.Enabled = false;
                bDecrypt.Enabled = false;
            }
        }

        /// <summary>
        /// Only sets the output path. The decrypted file is written there when decryption finishes,
        /// overwriting any existing file.
        /// </summary>
        private void bSaveDecryptedFile_Click(object sender, EventArgs e)
        {
            tbDecryptedFile.Text = IODialog.SaveFile("Dekriptirana datoteka");
        }
    }
}
