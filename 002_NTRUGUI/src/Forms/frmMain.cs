using System;
using System.Windows.Forms;
using NTRU.GUI.Forms;

namespace NTRU.GUI
{
    /// <summary>
    /// Glavni MDI prozor; prozori za rad otvaraju se u njemu, a LogHelper piše u njegov lbLOG.
    /// </summary>
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        private void OtvoriProzor(Form prozor)
        {
            prozor.MdiParent = this;
            prozor.Show();
        }

        private void miRadSDatotekama_Click(object sender, EventArgs e)
        {
            OtvoriProzor(new frmFileEncryption());
        }

        private void miNTRUvsRSA_Click(object sender, EventArgs e)
        {
            OtvoriProzor(new frmNTRUvsRSA());
        }
    }
}
