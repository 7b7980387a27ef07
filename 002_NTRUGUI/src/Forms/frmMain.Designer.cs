namespace NTRU.GUI
{
    partial class frmMain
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miRadSDatotekama = new System.Windows.Forms.ToolStripMenuItem();
            this.miNTRUvsRSA = new System.Windows.Forms.ToolStripMenuItem();
            this.lbLOG = new System.Windows.Forms.ListBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRadSDatotekama,
            this.miNTRUvsRSA});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // miRadSDatotekama
            // 
            this.miRadSDatotekama.Name = "miRadSDatotekama";
            this.miRadSDatotekama.Text = "Rad s datotekama";
            this.miRadSDatotekama.Click += new System.EventHandler(this.miRadSDatotekama_Click);
            // 
            // miNTRUvsRSA
            // 
            this.miNTRUvsRSA.Name = "miNTRUvsRSA";
            this.miNTRUvsRSA.Text = "Usporedba NTRU i RSA kriptosustava";
            this.miNTRUvsRSA.Click += new System.EventHandler(this.miNTRUvsRSA_Click);
            // 
            // lbLOG
            // 
            this.lbLOG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbLOG.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.lbLOG.HorizontalScrollbar = true;
            this.lbLOG.Location = new System.Drawing.Point(0, 466);
            this.lbLOG.Name = "lbLOG";
            this.lbLOG.Size = new System.Drawing.Size(800, 134);
            this.lbLOG.TabIndex = 1;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.lbLOG);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NTRU kriptosustav";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRadSDatotekama;
        private System.Windows.Forms.ToolStripMenuItem miNTRUvsRSA;
        public System.Windows.Forms.ListBox lbLOG;
    }
}
