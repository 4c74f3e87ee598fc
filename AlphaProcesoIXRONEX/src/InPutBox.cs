/*
 * Builds a modal text-entry dialog at run time and returns both the button that closed it and the
 * edited text. The controls get fixed pixel bounds and are added to a new form. The form width is
 * then fitted to the prompt, and ShowDialog blocks until OK, Cancel, Enter or Escape closes the
 * dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alpha.ProcesoIXRONEX
{
    public class InPutBox
    {
        public static DialogResult InputBox(string title, string promptText, ref string sim)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = sim;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is fitted only after the label has been added and auto-sized. A label
            // whose right edge is at 250 gives max(300, 260) = 300, so it shrinks the 396 set
            // above, while an edge at 450 gives 460.
            form.ClientSize = new System.Drawing.Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is copied back on every exit, Cancel included, so callers must check the
            // returned result before using sim. It is read before Dispose releases the controls.
            sim = textBox.Text;
            form.Dispose();
            return dialogResult;
        }
    }
}
