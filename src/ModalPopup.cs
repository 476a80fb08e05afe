/*
 * Shows a dialog whose caption and message label come from the constructor's arguments.
 */
using System.Windows.Forms;

namespace glo2vbo
{
    public partial class ModalPopup : Form
    {
        public ModalPopup(string title, string message)
        {
            InitializeComponent();
            this.Text = title;
            this.labelMessage.Text = message;
        }
    }
}
