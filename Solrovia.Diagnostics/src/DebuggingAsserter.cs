using System.Diagnostics;

// ReSharper disable UnusedTypeParameter

namespace Solrovia.Diagnostics
{
    /// <summary>
    /// Generic so each type gets its own entry point; the type parameter itself is never used
    /// beyond the argument type.
    /// </summary>
    public static class DebuggingAsserter<T>
    {
        // Using this mechanism, it is possible to put us in the right direction when we do not Dispose
        //  objects properly (i.e. explicitly)
        
        // ReSharper disable once StaticMemberInGenericType
        static readonly bool isDebuggee = Debugger.IsAttached;

        /// <summary>
        /// Null is ignored, so a missing instance never raises the alert.
        /// </summary>
        public static void DisplayAlertIfDebuggee(T obj)
        {
            if (obj == null)
                return;

            // Attachment is read once per closed type at type initialization, so attaching a
            // debugger later does not enable alerts.
            if (isDebuggee)
                Debug.Assert(false, string.Format("The {0} instance must be disposed explicitly through call to its Dispose method", obj.GetType()));
        }
    }

    public static class DebuggingAsserter
    {
        /// <summary>
        /// Read once when the class initializes; a debugger attached afterwards is not seen.
        /// </summary>
        static readonly bool isDebuggee = Debugger.IsAttached;

        public static void DisplayAlertIfDebuggee(bool condition, string message)
        {
            if (isDebuggee)
                Debug.Assert(condition, message);
        }
    }
}
