/*
 * Exports a DevExpress grid view to a PDF or XLSX file the user names, showing a wait cursor on an
 * optional parent control meanwhile. Both methods ask for a file name, do nothing if it is empty,
 * export, report running out of memory in a message box, then restore the cursor.
 */
using System.Windows.Forms;
using DataBaseTools.GUI;
using DataWriterUILib.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace DataWriterUILib
{
    public static class GridHelper
    {
        public static void ExportPdf(BaseView view, Control parent = null)
        {
            string fn = GUIHelper.GetSaveFileName("Pdf files (*.pdf)|*.pdf");
            // A null or empty name means no export happens and the cursor is left untouched.
            if (!string.IsNullOrEmpty(fn))
            {
                if (parent != null) parent.Cursor = Cursors.WaitCursor;
                try
                {
                    view.ExportToPdf(fn);

                }
                catch (System.OutOfMemoryException)
                {
                    XtraMessageBox.Show(Resources.DbIsTooBigExport, Resources.DbIsTooBigExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Reached after a successful export or a handled out-of-memory failure.
                if (parent != null) parent.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Same flow as ExportPdf, with an Excel filter and XLSX export.
        /// </summary>
        public static void ExportXlsx(BaseView view, Control parent = null)
        {
            string fn = GUIHelper.GetSaveFileName("Excel files (*.xlsx)|*.xlsx");

            if (!string.IsNullOrEmpty(fn))
            {
                if (parent != null) parent.Cursor = Cursors.WaitCursor;
                try
                {
                    view.ExportToXlsx(fn);
                }
                catch (System.OutOfMemoryException)
                {
                    XtraMessageBox.Show(Resources.DbIsTooBigExport, Resources.DbIsTooBigExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                if (parent != null) parent.Cursor = Cursors.Default;
            }
        }
    }
}
