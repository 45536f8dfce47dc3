// Stand-in for the till's barcode-scanner hook, a Windows global (system-wide) keyboard hook that
// catches the scanner's keystrokes even when another window has the focus. Mono on Linux has no
// such hook, so this one watches the key messages of this program's own windows instead, through
// an application message filter. The till's scanner job itself runs through
// FormWeight.ProcessCmdKey; this class keeps the same members (Start, Stop, BarCodeEvent,
// BarCodes) for FormWeight.OpenKeyCodeHook.
using System;
using System.Text;
using System.Windows.Forms;

namespace CalriVo
{
    public class BarCodeHook : IMessageFilter
    {
        private const int WM_CHAR = 0x0102;

        public delegate void BarCodeDelegate(BarCodes barCode);

        /// <summary>
        /// Raised on the UI thread when Enter ends a run of characters.
        /// </summary>
        public event BarCodeDelegate BarCodeEvent;

        /// <summary>
        /// One scan: the characters typed before Enter, and whether Enter came as fast as a
        /// scanner types (no gap longer than SysSet/ScanBarcodeTimes ms).
        /// </summary>
        public class BarCodes
        {
            public string BarCode;
            public bool IsValid;
        }

        private readonly StringBuilder buffer = new StringBuilder();
        private int lastTicks;
        private bool started;

        public bool Start()
        {
            if (!started)
            {
                buffer.Clear();
                Application.AddMessageFilter(this);
                started = true;
            }
            return started;
        }

        public bool Stop()
        {
            if (started)
            {
                Application.RemoveMessageFilter(this);
                started = false;
            }
            return true;
        }

        /// <summary>
        /// Looks at each typed character and passes it on unchanged. A gap longer than
        /// ScanBarcodeTimes throws away the characters before it, as ProcessCmdKey does.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_CHAR)
            {
                return false;
            }
            char c = (char)m.WParam.ToInt32();
            int ticks = Environment.TickCount;
            if (c == '\r')
            {
                if (buffer.Length > 0)
                {
                    BarCodes barCode = new BarCodes { BarCode = buffer.ToString(), IsValid = ticks - lastTicks <= Tools.TDConfig.ScanBarcodeTimes };
                    buffer.Clear();
                    BarCodeEvent?.Invoke(barCode);
                }
                return false;
            }
            if (char.IsControl(c))
            {
                return false;
            }
            if (ticks - lastTicks > Tools.TDConfig.ScanBarcodeTimes)
            {
                buffer.Clear();
            }
            buffer.Append(c);
            lastTicks = ticks;
            return false;
        }
    }
}
