using System.Diagnostics;
using System.Threading;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This static class holds ShowHelp function which shows and topic searches
    /// set topic from the help file. It is called from the HelpKeyPress and 
    /// HelpButtonClicked event of the collection editor form.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Shows the help function fetches the help topic to search.
        /// </summary>
        /// <param name="helpFile">The help file.</param>
        /// <param name="helpTopicString">The help topic string.</param>
        public static void ShowHelp(string helpFile, string helpTopicString)
        {
            // The process is started twice, 100 ms apart, with the topic quoted so that spaces
            // survive; each call blocks the UI thread for that pause, and a null helpFile throws.
            Process.Start(helpFile, "\"" + helpTopicString + "\"");
            Thread.Sleep(100);
            Process.Start(helpFile, "\"" + helpTopicString + "\"");
        }
    }
}
