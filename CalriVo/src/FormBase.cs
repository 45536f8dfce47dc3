using System.Windows.Forms;

namespace CalriVo
{
    /// <summary>
    /// Common base of the till's own forms (FormWeight, FormDownLoad and their dialogs). What they
    /// use through it are the members of Form.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// A dialog disables the forms below it while it is open. Without a window manager that
        /// activates the form below when the dialog closes, Mono leaves the keys with no window, so
        /// a form that is enabled again takes them back itself.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled && Visible)
            {
                (ActiveControl ?? this).Focus();
            }
        }
    }
}
