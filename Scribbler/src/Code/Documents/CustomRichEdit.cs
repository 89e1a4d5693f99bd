/*
 * Rich-text editor that logs its own unhandled exceptions and ignores Ctrl+mouse-wheel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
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

        /// <summary>
        /// Loads an item's file; one that cannot be read gives a message and stays read only, so
        /// that it is not saved over.
        /// </summary>
        public void LoadItemFile(string fileName)
        {
            try
            {
                LoadDocument(fileName, ItemFileFormat(fileName));
            }
            catch (Doc97Exception ex)
            {
                ReadOnly = true;
                XtraMessageBox.Show(ex.Message, AtomicConst.NewAtomicName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public bool SaveItemFile(string fileName)
        {
            try
            {
                SaveDocument(fileName, ItemFileFormat(fileName));
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return false;
            }
        }

        private static DocumentFormat ItemFileFormat(string fileName)
        {
            return Path.GetExtension(fileName) == AtomicConst.FileTxt ? DocumentFormat.PlainText : DocumentFormat.Rtf;
        }
    }
}
