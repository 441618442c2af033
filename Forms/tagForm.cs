/*
 * Dialog for editing a tag string: Load shows the Tag value in the text box, and OK writes the
 * text back to Tag with DialogResult.OK. Cancel leaves Tag unchanged. Tag hides Control.Tag with a
 * string, and it starts empty, so the designer's text is replaced on load.
 */
using System;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Forms
{
    public partial class tagForm : Form
    {
        private string _Tag = "";

        public tagForm()
        {
            InitializeComponent();
        }

        private string m_tag = "";

        public new string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        private void button_CANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Tag = textBox_tag.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void tagForm_Load(object sender, EventArgs e)
        {
            textBox_tag.Text = this.Tag;
        }
    }
}
