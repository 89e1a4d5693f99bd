/*
 * Rich-text editor that logs its own unhandled exceptions and ignores Ctrl+mouse-wheel.
 */
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using Core.Common;

namespace Scribbler.Code.Documents
{
    public class CustomRichEdit : RichEditControl
    {
        public CustomRichEdit()
        {
            UnhandledException += RichEditUnhandledException;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Ctrl+wheel is dropped before the base control sees it, so none of its default wheel
            // handling runs.
            if (ModifierKeys.HasFlag(Keys.Control))
                return;
            base.OnMouseWheel(e);
        }

        public void RichEditUnhandledException(object sender, RichEditUnhandledExceptionEventArgs e)
        {
            Logger.LogException(e.Exception, false);
            // Marking the exception handled after logging stops it from propagating further.
            e.Handled = true;
        }
    }
}
