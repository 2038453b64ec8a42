using System.Windows.Forms;

namespace VComConf
{
    /// <summary>
    /// Shown by frmMain while it connects to the server and loads the settings
    /// </summary>
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
        }
    }
}
