/*
 * Shows a modal message dialog with its own layout in place of MessageBox. A private constructor
 * chooses which of the three buttons are visible. The static Show methods fill in the text and
 * caption, show the dialog modally over the parent and dispose of it when it closes. Under
 * OKCancel, the Yes and No buttons are relabelled and report OK and Cancel instead.
 */
using System;
using System.Windows.Forms;

namespace Valsanex.Reversi
{
    public partial class MsgBoxForm : Form
    {
        /// <summary>
        /// Kept so that the click handlers can convert Yes and No into OK and Cancel when the
        /// dialog was built for OKCancel.
        /// </summary>
        private MessageBoxButtons mMessageBoxButtons;

        private MsgBoxForm(MessageBoxButtons buttons)
        {
            mMessageBoxButtons = buttons;

            InitializeComponent();

            // Any other MessageBoxButtons value matches no case and leaves all three buttons
            // visible.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    buttonNo.Visible = false;
                    buttonYes.Visible = false;
                    break;

                case MessageBoxButtons.YesNo:
                    buttonOK.Visible = false;
                    break;

                case MessageBoxButtons.OKCancel:
                    buttonOK.Visible = false;
                    buttonYes.Text = "OK";
                    buttonNo.Text = "キャンセル";
                    break;
            }
        }

        /// <summary>
        /// Defaults to a single OK button.
        /// </summary>
        public static DialogResult Show(Form parentForm, string strMsg, string strCaption)
        {
            return Show(parentForm, strMsg, strCaption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(Form parentForm, string strMsg, string strCaption, MessageBoxButtons buttons)
        {
            using (MsgBoxForm form = new MsgBoxForm(buttons))
            {
                form.labelMsg.Text = strMsg;
                form.Text = strCaption;
                return form.ShowDialog(parentForm);
            }
        }

        public static DialogResult ShowBottom(Form parentForm, string strMsg, string strCaption, MessageBoxButtons buttons)
        {
            using (MsgBoxForm form = new MsgBoxForm(buttons))
            {
                form.labelMsg.Text = strMsg;
                form.Text = strCaption;

                form.StartPosition = FormStartPosition.Manual;
                // Places the dialog's top-left corner at the parent's bottom-left corner. A parent
                // at (100, 50) with height 592 puts the dialog at (100, 642).
                form.Location = new System.Drawing.Point(parentForm.Location.X, parentForm.Location.Y + parentForm.Size.Height);
                return form.ShowDialog(parentForm);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;

            if (mMessageBoxButtons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.OK;
            }
            
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;

            if (mMessageBoxButtons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.Cancel;
            }

            Close();
        }
    }
}
