using System.Windows.Forms;

namespace CalriVo
{
    /// <summary>
    /// Common base of the till's own forms (FormWeight, FormDownLoad and their dialogs). What they
    /// use through it are the members of Form.
    /// </summary>
    public class FormBase : Form
    {
    }
}
