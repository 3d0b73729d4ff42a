/*
 * Static helpers that build a new MessageBoxForm on each call. Each one fills in the caption, the
 * message and the three button captions, then shows the form with the MessageBoxButtons value
 * passed on as an int. Show returns no result, while ShowDialog returns the form's DialogResult.
 * The overloads that take a Control pass it on to the form.
 */
namespace LanriRex
{
    using System.Windows.Forms;

    internal class MessageBoxManager
    {
        public static void Show(string message, string caption, MessageBoxButtons buttonType, string yesText, string noText, string cancelText)
        {
            MessageBoxForm form = new MessageBoxForm();
            form.Caption = caption;
            form.Message = message;
            form.YesText = yesText;
            form.NoText = noText;
            form.CancelText = cancelText;
            // The enum is cast to its number: MessageBoxButtons.YesNoCancel passes 3 and YesNo
            // passes 4.
            form.Show((int) buttonType);
        }

        public static void Show(Control parent, string message, string caption, MessageBoxButtons buttonType, string yesText, string noText, string cancelText)
        {
            MessageBoxForm form = new MessageBoxForm();
            form.Caption = caption;
            form.Message = message;
            form.YesText = yesText;
            form.NoText = noText;
            form.CancelText = cancelText;
            form.Show(parent, (int) buttonType);
        }

        public static DialogResult ShowDialog(string message, string caption, MessageBoxButtons buttonType, string yesText, string noText, string cancelText)
        {
            MessageBoxForm form = new MessageBoxForm();
            form.Caption = caption;
            form.Message = message;
            form.YesText = yesText;
            form.NoText = noText;
            form.CancelText = cancelText;
            // Unlike Show, this returns the form's DialogResult to the caller.
            return form.ShowDialog((int) buttonType);
        }

        public static DialogResult ShowDialog(Control parent, string message, string caption, MessageBoxButtons buttonType, string yesText, string noText, string cancelText)
        {
            MessageBoxForm form = new MessageBoxForm();
            form.Caption = caption;
            form.Message = message;
            form.YesText = yesText;
            form.NoText = noText;
            form.CancelText = cancelText;
            return form.ShowDialog(parent, (int) buttonType);
        }
    }
}
