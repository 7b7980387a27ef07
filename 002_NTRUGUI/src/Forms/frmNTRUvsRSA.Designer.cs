using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using NTRU.GUI.RSA;
using Polynomial;
using NTRU.Keys;
using NTRU.Parameters;
using NTRU.NTRUEncrypt;
using ZedGraph;

namespace NTRU.GUI.Forms
{
    public partial class frmNTRUvsRSA : Form
    {
        /// <summary>
        /// Runs Test off the UI thread. Stop and Close abort it only while IsAlive, so a finished
        /// run is never aborted.
        /// </summary>
        Thread dretva;
        /// <summary>
        /// Set whenever the security level changes, imported into ntru and shown as N, P, Q. The
        /// constructor selects index 0, so it is filled before any run.
        /// </summary>
        NtruParameters param;

        /// <summary>
        /// Number of timed iterations, read from nudIteracije when a run starts (1 to 40).
        /// </summary>
        int iteracije;
        /// <summary>
        /// Set from the same security index as param, so the RSA and NTRU levels stay matched.
        /// </summary>
        int rsaKeyLength;
        /// <summary>
        /// Prime-test rounds passed to every RSA key generation, read in Pripremi (1 to 40, default
        /// 12).
        /// </summary>
        int millerRabin;

        #region Form Management

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDonji = new System.Windows.Forms.Panel();
            this.panelDonjiDesni = new System.Windows.Forms.Panel();
            this.bClose = new System.Windows.Forms.Button();
            this.panelCijeli = new System.Windows.Forms.Panel();
            this.panelDesni = new System.Windows.Forms.Panel();
            this.panelDesniGraf = new System.Windows.Forms.Panel();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.panelDesniGornji = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbDekript = new System.Windows.Forms.CheckBox();
            this.cbKript = new System.Windows.Forms.CheckBox();
            this.cbKljucevi = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelLijevi = new System.Windows.Forms.Panel();
            this.panelLijeviDonji = new System.Windows.Forms.Panel();
            this.bStop = new System.Windows.Forms.Button();
            this.bStart = new System.Windows.Forms.Button();
            this.panelLijeviGornji = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbRsaKey = new System.Windows.Forms.TextBox();
            this.tbNtruParam = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.nudIteracije = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudMillerRabin = new System.Windows.Forms.NumericUpDown();
            this.panelDonji.SuspendLayout();
            this.panelDonjiDesni.SuspendLayout();
            this.panelCijeli.SuspendLayout();
            this.panelDesni.SuspendLayout();
            this.panelDesniGraf.SuspendLayout();
            this.panelDesniGornji.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelLijevi.SuspendLayout();
            this.panelLijeviDonji.SuspendLayout();
            this.panelLijeviGornji.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIteracije)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMillerRabin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDonji
            // 
            this.panelDonji.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDonji.Controls.Add(this.panelDonjiDesni);
            this.panelDonji.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDonji.Location = new System.Drawing.Point(0, 365);
            this.panelDonji.Name = "panelDonji";
            this.panelDonji.Size = new System.Drawing.Size(609, 43);
            this.panelDonji.TabIndex = 0;
            // 
            // panelDonjiDesni
            // 
            this.panelDonjiDesni.Controls.Add(this.bClose);
            this.panelDonjiDesni.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDonjiDesni.Location = new System.Drawing.Point(504, 0);
            this.panelDonjiDesni.Name = "panelDonjiDesni";
            this.panelDonjiDesni.Size = new System.Drawing.Size(103, 41);
            this.panelDonjiDesni.TabIndex = 0;
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(16, 8);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 1;
            this.bClose.Text = "Izlaz";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // panelCijeli
            // 
            this.panelCijeli.Controls.Add(this.panelDesni);
            this.panelCijeli.Controls.Add(this.panelLijevi);
            this.panelCijeli.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCijeli.Location = new System.Drawing.Point(0, 0);
            this.panelCijeli.Name = "panelCijeli";
            this.panelCijeli.Size = new System.Drawing.Size(609, 365);
            this.panelCijeli.TabIndex = 1;
            // 
            // panelDesni
            // 
            this.panelDesni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDesni.Controls.Add(this.panelDesniGraf);
            this.panelDesni.Controls.Add(this.panelDesniGornji);
            this.panelDesni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDesni.Location = new System.Drawing.Point(229, 0);
            this.panelDesni.Name = "panelDesni";
            this.panelDesni.Size = new System.Drawing.Size(380, 365);
            this.panelDesni.TabIndex = 1;
            // 
            // panelDesniGraf
            // 
            this.panelDesniGraf.Controls.Add(this.zedGraphControl1);
            this.panelDesniGraf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDesniGraf.Location = new System.Drawing.Point(0, 87);
            this.panelDesniGraf.Name = "panelDesniGraf";
            this.panelDesniGraf.Size = new System.Drawing.Size(378, 276);
            this.panelDesniGraf.TabIndex = 1;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(378, 276);
            this.zedGraphControl1.TabIndex = 1;
            // 
            // panelDesniGornji
            // 
            this.panelDesniGornji.Controls.Add(this.groupBox3);
            this.panelDesniGornji.Controls.Add(this.label6);
            this.panelDesniGornji.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesniGornji.Location = new System.Drawing.Point(0, 0);
            this.panelDesniGornji.Name = "panelDesniGornji";
            this.panelDesniGornji.Size = new System.Drawing.Size(378, 87);
            this.panelDesniGornji.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbDekript);
            this.groupBox3.Controls.Add(this.cbKript);
            this.groupBox3.Controls.Add(this.cbKljucevi);
            this.groupBox3.Location = new System.Drawing.Point(9, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(359, 48);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Grafički prikaz";
            // 
            // cbDekript
            // 
            this.cbDekript.AutoSize = true;
            this.cbDekript.Checked = true;
            this.cbDekript.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDekript.Location = new System.Drawing.Point(214, 19);
            this.cbDekript.Name = "cbDekript";
            this.cbDekript.Size = new System.Drawing.Size(85, 17);
            this.cbDekript.TabIndex = 2;
            this.cbDekript.Text = "Dekriptiranje";
            this.cbDekript.UseVisualStyleBackColor = true;
            this.cbDekript.CheckedChanged += new System.EventHandler(this.cbDekript_CheckedChanged);
            // 
            // cbKript
            // 
            this.cbKript.AutoSize = true;
            this.cbKript.Checked = true;
            this.cbKript.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKript.Location = new System.Drawing.Point(136, 20);
            this.cbKript.Name = "cbKript";
            this.cbKript.Size = new System.Drawing.Size(72, 17);
            this.cbKript.TabIndex = 1;
            this.cbKript.Text = "Kriptiranje";
            this.cbKript.UseVisualStyleBackColor = true;
            this.cbKript.CheckedChanged += new System.EventHandler(this.cbKript_CheckedChanged);
            // 
            // cbKljucevi
            // 
            this.cbKljucevi.AutoSize = true;
            this.cbKljucevi.Checked = true;
            this.cbKljucevi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKljucevi.Location = new System.Drawing.Point(7, 20);
            this.cbKljucevi.Name = "cbKljucevi";
            this.cbKljucevi.Size = new System.Drawing.Size(123, 17);
            this.cbKljucevi.TabIndex = 0;
            this.cbKljucevi.Text = "Generiranje ključeva";
            this.cbKljucevi.UseVisualStyleBackColor = true;
            this.cbKljucevi.CheckedChanged += new System.EventHandler(this.cbKljucevi_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(139, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "REZULTATI  TESTIRANJA";
            // 
            // panelLijevi
            // 
            this.panelLijevi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLijevi.Controls.Add(this.panelLijeviDonji);
            this.panelLijevi.Controls.Add(this.panelLijeviGornji);
            this.panelLijevi.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLijevi.Location = new System.Drawing.Point(0, 0);
            this.panelLijevi.Name = "panelLijevi";
            this.panelLijevi.Size = new System.Drawing.Size(229, 365);
            this.panelLijevi.TabIndex = 0;
            // 
            // panelLijeviDonji
            // 
            this.panelLijeviDonji.Controls.Add(this.bStop);
            this.panelLijeviDonji.Controls.Add(this.bStart);
            this.panelLijeviDonji.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLijeviDonji.Location = new System.Drawing.Point(0, 225);
            this.panelLijeviDonji.Name = "panelLijeviDonji";
            this.panelLijeviDonji.Size = new System.Drawing.Size(227, 138);
            this.panelLijeviDonji.TabIndex = 1;
            // 
            // bStop
            // 
            this.bStop.Enabled = false;
            this.bStop.Location = new System.Drawing.Point(116, 6);
            this.bStop.Name = "bStop";
            this.bStop.Size = new System.Drawing.Size(75, 23);
            this.bStop.TabIndex = 11;
            this.bStop.Text = "Stop";
            this.bStop.UseVisualStyleBackColor = true;
            this.bStop.Click += new System.EventHandler(this.bStop_Click);
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(36, 6);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(75, 23);
            this.bStart.TabIndex = 10;
            this.bStart.Text = "Start";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // panelLijeviGornji
            // 
            this.panelLijeviGornji.Controls.Add(this.groupBox1);
            this.panelLijeviGornji.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLijeviGornji.Location = new System.Drawing.Point(0, 0);
            this.panelLijeviGornji.Name = "panelLijeviGornji";
            this.panelLijeviGornji.Size = new System.Drawing.Size(227, 225);
            this.panelLijeviGornji.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.nudIteracije);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudMillerRabin);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 204);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Definiranje parametara testiranja";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbRsaKey);
            this.groupBox2.Controls.Add(this.tbNtruParam);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(6, 75);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 87);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Detalji";
            // 
            // tbRsaKey
            // 
            this.tbRsaKey.Location = new System.Drawing.Point(59, 47);
            this.tbRsaKey.Name = "tbRsaKey";
            this.tbRsaKey.ReadOnly = true;
            this.tbRsaKey.Size = new System.Drawing.Size(58, 20);
            this.tbRsaKey.TabIndex = 4;
            // 
            // tbNtruParam
            // 
            this.tbNtruParam.Location = new System.Drawing.Point(59, 21);
            this.tbNtruParam.Name = "tbNtruParam";
            this.tbNtruParam.ReadOnly = true;
            this.tbNtruParam.Size = new System.Drawing.Size(137, 20);
            this.tbNtruParam.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "RSA:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "NTRU:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Razina sigurnosti:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "80 - bitna",
            "112 - bitna",
            "128 - bitna"});
            this.comboBox1.Location = new System.Drawing.Point(118, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(84, 21);
            this.comboBox1.TabIndex = 9;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // nudIteracije
            // 
            this.nudIteracije.Location = new System.Drawing.Point(161, 171);
            this.nudIteracije.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudIteracije.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIteracije.Name = "nudIteracije";
            this.nudIteracije.Size = new System.Drawing.Size(41, 20);
            this.nudIteracije.TabIndex = 13;
            this.nudIteracije.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Broj iteracija testa prostosti:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Broj iteracija kriptosustava:";
            // 
            // nudMillerRabin
            // 
            this.nudMillerRabin.Location = new System.Drawing.Point(163, 49);
            this.nudMillerRabin.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudMillerRabin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMillerRabin.Name = "nudMillerRabin";
            this.nudMillerRabin.Size = new System.Drawing.Size(39, 20);
            this.nudMillerRabin.TabIndex = 11;
            this.nudMillerRabin.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // frmNTRUvsRSA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 408);
            this.Controls.Add(this.panelCijeli);
            this.Controls.Add(this.panelDonji);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmNTRUvsRSA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Usporedba NTRU i RSA kriptosustava";
            this.panelDonji.ResumeLayout(false);
            this.panelDonjiDesni.ResumeLayout(false);
            this.panelCijeli.ResumeLayout(false);
            this.panelDesni.ResumeLayout(false);
            this.panelDesniGraf.ResumeLayout(false);
            this.panelDesniGornji.ResumeLayout(false);
            this.panelDesniGornji.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelLijevi.ResumeLayout(false);
            this.panelLijeviDonji.ResumeLayout(false);
            this.panelLijeviGornji.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIteracije)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMillerRabin)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelDonji;
        private System.Windows.Forms.Panel panelDonjiDesni;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Panel panelCijeli;
        private System.Windows.Forms.Panel panelDesni;
        private System.Windows.Forms.Panel panelDesniGraf;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.Panel panelDesniGornji;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbDekript;
        private System.Windows.Forms.CheckBox cbKript;
        private System.Windows.Forms.CheckBox cbKljucevi;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelLijevi;
        private System.Windows.Forms.Panel panelLijeviDonji;
        private System.Windows.Forms.Button bStop;
        private System.Windows.Forms.Button bStart;
        private System.Windows.Forms.Panel panelLijeviGornji;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbRsaKey;
        private System.Windows.Forms.TextBox tbNtruParam;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.NumericUpDown nudIteracije;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudMillerRabin;
        #endregion
    }
}
