/*
 * An extension that disposes each control in a collection and then clears it.
 */
using System.Windows.Forms;

namespace DataWriterReaderLib {
    public static class ControlCollectionExt {
        /// <summary>
        /// Elimina e svuota una ControlCollection
        /// </summary>
        public static void DisposeAndClear(this Control.ControlCollection controls) {
            // The loop runs backward because disposing a control removes it from its parent's
            // collection, which shifts the later indices.
            for (int i = controls.Count-1; i >= 0; i--) {
                controls[i].Dispose();
            }
            controls.Clear();
        }
    }
}
