/*
 * Holds global debug-logging settings: a sorted list of category names used as a filter, a
 * timestamp flag, two events, and a file-logging path. ShouldWrite lets a category through when no
 * categories are registered. Otherwise it lets through only registered names. LogToFile turns on
 * file logging, stores the path and can delete an existing file first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BRARINIA.ZENRELIA
{
    public delegate void WriteLine(string s);
    public delegate void NewLine();

    public static class Debug
    {
        #region Static Fields

        /// <summary>
        /// Re-sorted on every registration; duplicates are kept because Add does no check.
        /// </summary>
        static List<string> Categories = new List<string> { };

        #endregion

        #region Static Properties

        public static bool ShowTimeStamp { get; set; } = true;

        #endregion

        #region Static Events

        public static event WriteLine OnWriteLine;

        public static event NewLine OnNewLine;

        #endregion

        #region Static Methods

        public static void RegisterCategory(string cat)
        {
            Categories.Add(cat);
            Categories.Sort();
        }

        #endregion

        #region Static Functions

        static bool ShouldWrite(string cat)
        {
            // An empty list disables filtering, so any category passes; after registering "Net",
            // only the exact, case-sensitive "Net" matches.
            return ((Categories.Count == 0) || (Categories.IndexOf(cat) > -1));
        }

        #endregion

        #region Static Fields

        static bool fLogToFile;
        static string Path;

        #endregion

        #region Static Methods

        public static void LogToFile(string path, bool fErase)
        {
            fLogToFile = true;
            Path = path;
            // File.Delete does not throw when the file is absent, but the flag and path are
            // already set if it throws for another reason.
            if (fErase)
            {
                System.IO.File.Delete(path);
            }
        }

        #endregion

        #region Static Functions

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AllocateMax()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void FreeMax()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteLine(object o, string category, [System.Runtime.CompilerServices.CallerMemberName] string callerName = "")
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NewLine()
        {
        }

        #endregion

        #region Static Methods

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Indent()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Unindent()
        {
        }
    }
    #endregion
}
