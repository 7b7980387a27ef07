namespace NTRU.GUI.Forms
{
    partial class frmFileEncryption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bShowEncryptedFile = new System.Windows.Forms.Button();
            this.bShowPublicKey = new System.Windows.Forms.Button();
            this.bShowPlainFile = new System.Windows.Forms.Button();
            this.bSaveEncryptedFile = new System.Windows.Forms.Button();
            this.bBrowsePublicKey = new System.Windows.Forms.Button();
            this.bBrowsePlainFile = new System.Windows.Forms.Button();
            this.bEncrypt = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbEncryptedFile = new System.Windows.Forms.TextBox();
            this.tbPublicKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPlainFile = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bSaveDecryptedFile = new System.Windows.Forms.Button();
            this.bBrowsePrivateKey = new System.Windows.Forms.Button();
            this.bBrowseEncryptedFile = new System.Windows.Forms.Button();
            this.tbDecryptedFile = new System.Windows.Forms.TextBox();
            this.tbPrivateKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbEncryptedFile2 = new System.Windows.Forms.TextBox();
            this.bShowEncryptedFile2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bShowDecryptedFile = new System.Windows.Forms.Button();
            this.bShowPrivateKey = new System.Windows.Forms.Button();
            this.bDecrypt = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bShowEncryptedFile);
            this.groupBox1.Controls.Add(this.bShowPublicKey);
            this.groupBox1.Controls.Add(this.bShowPlainFile);
            this.groupBox1.Controls.Add(this.bSaveEncryptedFile);
            this.groupBox1.Controls.Add(this.bBrowsePublicKey);
            this.groupBox1.Controls.Add(this.bBrowsePlainFile);
            this.groupBox1.Controls.Add(this.bEncrypt);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbEncryptedFile);
            this.groupBox1.Controls.Add(this.tbPublicKey);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbPlainFile);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(461, 167);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kriptiranje datoteke";
            // 
            // bShowEncryptedFile
            // 
            this.bShowEncryptedFile.Location = new System.Drawing.Point(373, 109);
            this.bShowEncryptedFile.Name = "bShowEncryptedFile";
            this.bShowEncryptedFile.Size = new System.Drawing.Size(75, 23);
            this.bShowEncryptedFile.TabIndex = 12;
            this.bShowEncryptedFile.Text = "Pregled";
            this.bShowEncryptedFile.UseVisualStyleBackColor = true;
            this.bShowEncryptedFile.Click += new System.EventHandler(this.bShowEncryptedFile_Click);
            // 
            // bShowPublicKey
            // 
            this.bShowPublicKey.Location = new System.Drawing.Point(373, 73);
            this.bShowPublicKey.Name = "bShowPublicKey";
            this.bShowPublicKey.Size = new System.Drawing.Size(75, 23);
            this.bShowPublicKey.TabIndex = 11;
            this.bShowPublicKey.Text = "Pregled";
            this.bShowPublicKey.UseVisualStyleBackColor = true;
            this.bShowPublicKey.Click += new System.EventHandler(this.bShowPublicKey_Click);
            // 
            // bShowPlainFile
            // 
            this.bShowPlainFile.Location = new System.Drawing.Point(373, 31);
            this.bShowPlainFile.Name = "bShowPlainFile";
            this.bShowPlainFile.Size = new System.Drawing.Size(75, 23);
            this.bShowPlainFile.TabIndex = 10;
            this.bShowPlainFile.Text = "Pregled";
            this.bShowPlainFile.UseVisualStyleBackColor = true;
            this.bShowPlainFile.Click += new System.EventHandler(this.bShowPlainFile_Click);
            // 
            // bSaveEncryptedFile
            // 
            this.bSaveEncryptedFile.Location = new System.Drawing.Point(334, 109);
            this.bSaveEncryptedFile.Name = "bSaveEncryptedFile";
            this.bSaveEncryptedFile.Size = new System.Drawing.Size(26, 23);
            this.bSaveEncryptedFile.TabIndex = 9;
            this.bSaveEncryptedFile.Text = "...";
            this.bSaveEncryptedFile.UseVisualStyleBackColor = true;
            this.bSaveEncryptedFile.Click += new System.EventHandler(this.bSaveEncryptedFile_Click);
            // 
            // bBrowsePublicKey
            // 
            this.bBrowsePublicKey.Location = new System.Drawing.Point(334, 73);
            this.bBrowsePublicKey.Name = "bBrowsePublicKey";
            this.bBrowsePublicKey.Size = new System.Drawing.Size(26, 23);
            this.bBrowsePublicKey.TabIndex = 8;
            this.bBrowsePublicKey.Text = "...";
            this.bBrowsePublicKey.UseVisualStyleBackColor = true;
            this.bBrowsePublicKey.Click += new System.EventHandler(this.bBrowsePublicKey_Click);
            // 
            // bBrowsePlainFile
            // 
            this.bBrowsePlainFile.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.bBrowsePlainFile.Location = new System.Drawing.Point(334, 31);
            this.bBrowsePlainFile.Name = "bBrowsePlainFile";
            this.bBrowsePlainFile.Size = new System.Drawing.Size(26, 23);
            this.bBrowsePlainFile.TabIndex = 7;
            this.bBrowsePlainFile.Text = "...";
            this.bBrowsePlainFile.UseVisualStyleBackColor = true;
            this.bBrowsePlainFile.Click += new System.EventHandler(this.bBrowsePlainFile_Click);
            // 
            // bEncrypt
            // 
            this.bEncrypt.Location = new System.Drawing.Point(27, 136);
            this.bEncrypt.Name = "bEncrypt";
            this.bEncrypt.Size = new System.Drawing.Size(75, 23);
            this.bEncrypt.TabIndex = 6;
            this.bEncrypt.Text = "Kriptiranje";
            this.bEncrypt.UseVisualStyleBackColor = true;
            this.bEncrypt.Click += new System.EventHandler(this.bEncrypt_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(210, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Datoteka za spremanje kriptirane datoteke:";
            // 
            // tbEncryptedFile
            // 
            this.tbEncryptedFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbEncryptedFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbEncryptedFile.Location = new System.Drawing.Point(24, 112);
            this.tbEncryptedFile.Name = "tbEncryptedFile";
            this.tbEncryptedFile.Size = new System.Drawing.Size(304, 20);
            this.tbEncryptedFile.TabIndex = 4;
            // 
            // tbPublicKey
            // 
            this.tbPublicKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPublicKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbPublicKey.Location = new System.Drawing.Point(24, 73);
            this.tbPublicKey.Name = "tbPublicKey";
            this.tbPublicKey.Size = new System.Drawing.Size(304, 20);
            this.tbPublicKey.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Datoteka s javnim ključem:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Datoteka za kriptiranje:";
            // 
            // tbPlainFile
            // 
            this.tbPlainFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPlainFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbPlainFile.Location = new System.Drawing.Point(24, 34);
            this.tbPlainFile.Name = "tbPlainFile";
            this.tbPlainFile.Size = new System.Drawing.Size(304, 20);
            this.tbPlainFile.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(222, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Datoteka za spremanje dekriptirane datoteke:";
            // 
            // bSaveDecryptedFile
            // 
            this.bSaveDecryptedFile.Location = new System.Drawing.Point(335, 111);
            this.bSaveDecryptedFile.Name = "bSaveDecryptedFile";
            this.bSaveDecryptedFile.Size = new System.Drawing.Size(26, 23);
            this.bSaveDecryptedFile.TabIndex = 12;
            this.bSaveDecryptedFile.Text = "...";
            this.bSaveDecryptedFile.UseVisualStyleBackColor = true;
            this.bSaveDecryptedFile.Click += new System.EventHandler(this.bSaveDecryptedFile_Click);
            // 
            // bBrowsePrivateKey
            // 
            this.bBrowsePrivateKey.Location = new System.Drawing.Point(335, 74);
            this.bBrowsePrivateKey.Name = "bBrowsePrivateKey";
            this.bBrowsePrivateKey.Size = new System.Drawing.Size(26, 23);
            this.bBrowsePrivateKey.TabIndex = 11;
            this.bBrowsePrivateKey.Text = "...";
            this.bBrowsePrivateKey.UseVisualStyleBackColor = true;
            this.bBrowsePrivateKey.Click += new System.EventHandler(this.bBrowsePrivateKey_Click);
            // 
            // bBrowseEncryptedFile
            // 
            this.bBrowseEncryptedFile.Location = new System.Drawing.Point(335, 33);
            this.bBrowseEncryptedFile.Name = "bBrowseEncryptedFile";
            this.bBrowseEncryptedFile.Size = new System.Drawing.Size(26, 23);
            this.bBrowseEncryptedFile.TabIndex = 10;
            this.bBrowseEncryptedFile.Text = "...";
            this.bBrowseEncryptedFile.UseVisualStyleBackColor = true;
            this.bBrowseEncryptedFile.Click += new System.EventHandler(this.bBrowseEncryptedFile_Click);
            // 
            // tbDecryptedFile
            // 
            this.tbDecryptedFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbDecryptedFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbDecryptedFile.Location = new System.Drawing.Point(24, 113);
            this.tbDecryptedFile.Name = "tbDecryptedFile";
            this.tbDecryptedFile.Size = new System.Drawing.Size(304, 20);
            this.tbDecryptedFile.TabIndex = 12;
            // 
            // tbPrivateKey
            // 
            this.tbPrivateKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPrivateKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbPrivateKey.Location = new System.Drawing.Point(24, 74);
            this.tbPrivateKey.Name = "tbPrivateKey";
            this.tbPrivateKey.Size = new System.Drawing.Size(304, 20);
            this.tbPrivateKey.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(146, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Datoteka s privatnim ključem:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Datoteka za dekriptiranje:";
            // 
            // tbEncryptedFile2
            // 
            this.tbEncryptedFile2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbEncryptedFile2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.tbEncryptedFile2.Location = new System.Drawing.Point(24, 35);
            this.tbEncryptedFile2.Name = "tbEncryptedFile2";
            this.tbEncryptedFile2.Size = new System.Drawing.Size(304, 20);
            this.tbEncryptedFile2.TabIndex = 8;
            // 
            // bShowEncryptedFile2
            // 
            this.bShowEncryptedFile2.Location = new System.Drawing.Point(373, 33);
            this.bShowEncryptedFile2.Name = "bShowEncryptedFile2";
            this.bShowEncryptedFile2.Size = new System.Drawing.Size(75, 23);
            this.bShowEncryptedFile2.TabIndex = 14;
            this.bShowEncryptedFile2.Text = "Pregled";
            this.bShowEncryptedFile2.UseVisualStyleBackColor = true;
            this.bShowEncryptedFile2.Click += new System.EventHandler(this.bShowEncryptedFile2_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(461, 348);
            this.panel2.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(461, 348);
            this.splitContainer1.SplitterDistance = 167;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bShowDecryptedFile);
            this.groupBox2.Controls.Add(this.bShowPrivateKey);
            this.groupBox2.Controls.Add(this.bShowEncryptedFile2);
            this.groupBox2.Controls.Add(this.bBrowseEncryptedFile);
            this.groupBox2.Controls.Add(this.bBrowsePrivateKey);
            this.groupBox2.Controls.Add(this.bSaveDecryptedFile);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbDecryptedFile);
            this.groupBox2.Controls.Add(this.tbPrivateKey);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbEncryptedFile2);
            this.groupBox2.Controls.Add(this.bDecrypt);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(461, 177);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dekriptiranje datoteke";
            // 
            // bShowDecryptedFile
            // 
            this.bShowDecryptedFile.Location = new System.Drawing.Point(373, 111);
            this.bShowDecryptedFile.Name = "bShowDecryptedFile";
            this.bShowDecryptedFile.Size = new System.Drawing.Size(75, 23);
            this.bShowDecryptedFile.TabIndex = 16;
            this.bShowDecryptedFile.Text = "Pregled";
            this.bShowDecryptedFile.UseVisualStyleBackColor = true;
            this.bShowDecryptedFile.Click += new System.EventHandler(this.bShowDecryptedFile_Click);
            // 
            // bShowPrivateKey
            // 
            this.bShowPrivateKey.Location = new System.Drawing.Point(373, 74);
            this.bShowPrivateKey.Name = "bShowPrivateKey";
            this.bShowPrivateKey.Size = new System.Drawing.Size(75, 23);
            this.bShowPrivateKey.TabIndex = 15;
            this.bShowPrivateKey.Text = "Pregled";
            this.bShowPrivateKey.UseVisualStyleBackColor = true;
            this.bShowPrivateKey.Click += new System.EventHandler(this.bShowPrivateKey_Click);
            // 
            // bDecrypt
            // 
            this.bDecrypt.Location = new System.Drawing.Point(27, 138);
            this.bDecrypt.Name = "bDecrypt";
            this.bDecrypt.Size = new System.Drawing.Size(75, 23);
            this.bDecrypt.TabIndex = 7;
            this.bDecrypt.Text = "Dekriptiranje";
            this.bDecrypt.UseVisualStyleBackColor = true;
            this.bDecrypt.Click += new System.EventHandler(this.bDecrypt_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(373, 6);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 8;
            this.bClose.Text = "Izlaz";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 348);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(461, 40);
            this.panel1.TabIndex = 2;
            // 
            // frmFileEncryption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 388);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmFileEncryption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rad s datotekama";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bShowEncryptedFile;
        private System.Windows.Forms.Button bShowPublicKey;
        private System.Windows.Forms.Button bShowPlainFile;
        private System.Windows.Forms.Button bSaveEncryptedFile;
        private System.Windows.Forms.Button bBrowsePublicKey;
        private System.Windows.Forms.Button bBrowsePlainFile;
        private System.Windows.Forms.Button bEncrypt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbEncryptedFile;
        private System.Windows.Forms.TextBox tbPublicKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPlainFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bSaveDecryptedFile;
        private System.Windows.Forms.Button bBrowsePrivateKey;
        private System.Windows.Forms.Button bBrowseEncryptedFile;
        private System.Windows.Forms.TextBox tbDecryptedFile;
        private System.Windows.Forms.TextBox tbPrivateKey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbEncryptedFile2;
        private System.Windows.Forms.Button bShowEncryptedFile2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bShowDecryptedFile;
        private System.Windows.Forms.Button bShowPrivateKey;
        private System.Windows.Forms.Button bDecrypt;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Panel panel1;
    }
}
