// Stand-in for globalKeyboardHook, an outside class that installs a system-wide low-level
// keyboard hook (WH_KEYBOARD_LL) on Windows. No such hook exists here, so this replacement
// watches the program's own key messages through an application message filter and raises
// KeyDown/KeyUp for the keys in HookedKeys; a handler that sets Handled swallows the message.
using System.Collections.Generic;
using System.Windows.Forms;

public class globalKeyboardHook : IMessageFilter
{
    private const int WM_KEYDOWN = 0x100;
    private const int WM_KEYUP = 0x101;
    private const int WM_SYSKEYDOWN = 0x104;
    private const int WM_SYSKEYUP = 0x105;

    public List<Keys> HookedKeys = new List<Keys>();

    public event KeyEventHandler KeyDown;
    public event KeyEventHandler KeyUp;

    public globalKeyboardHook()
    {
        Application.AddMessageFilter(this);
    }

    public bool PreFilterMessage(ref Message m)
    {
        bool isDown = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN;
        bool isUp = m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP;
        if (!isDown && !isUp)
        {
            return false;
        }

        Keys key = (Keys)(m.WParam.ToInt64() & (long)Keys.KeyCode);
        if (!this.HookedKeys.Contains(key))
        {
            return false;
        }

        KeyEventArgs e = new KeyEventArgs(key | Control.ModifierKeys);
        KeyEventHandler handler = isDown ? this.KeyDown : this.KeyUp;
        if (handler != null)
        {
            handler(this, e);
        }
        return e.Handled;
    }
}
