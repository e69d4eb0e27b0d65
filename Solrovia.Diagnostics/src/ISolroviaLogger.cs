/*
 * Declares the logging surface callers code against. Each Error, Fatal, Info and Warn overload
 * takes an EventId first, so every message above debug level carries a numeric id, while Debug
 * takes only a deferred message.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Diagnostics
{
    public interface ISolroviaLogger
    {
        #region Debug overloads

        /// <summary>
        /// The message comes through a delegate, so an implementation can skip building the text
        /// when debug output is off. No EventId is taken here.
        /// </summary>
        void Debug(Func<object> messageGetter);

        #endregion

        #region Error overloads

        /// <summary>
        /// CA1716 is suppressed because Error matches a keyword in some .NET languages, such as
        /// Visual Basic, and the member keeps that name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Error")]
        void Error(EventId id, object message, Exception exception);

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Error")]
        void Error(EventId id, object message);

        /// <summary>
        /// The one-, two- and three-argument overloads let callers format without allocating a
        /// params array. More arguments fall through to the params version.
        /// </summary>
        void ErrorFormat(EventId id, string format, object arg0, object arg1, object arg2);

        void ErrorFormat(EventId id, string format, object arg0, object arg1);

        void ErrorFormat(EventId id, string format, object arg0);

        void ErrorFormat(EventId id, string format, params object[] args);

        #endregion

        #region Fatal overloads

        void Fatal(EventId id, object message, Exception exception);

        void Fatal(EventId id, object message);

        void FatalFormat(EventId id, string format, object arg0, object arg1, object arg2);

        void FatalFormat(EventId id, string format, object arg0, object arg1);

        void FatalFormat(EventId id, string format, object arg0);

        void FatalFormat(EventId id, string format, params object[] args);

        #endregion

        #region Info Overloads
        void Info(EventId id, object message, Exception exception);

        void Info(EventId id, object message);

        void InfoFormat(EventId id, string format, object arg0, object arg1, object arg2);

        void InfoFormat(EventId id, string format, object arg0, object arg1);

        void InfoFormat(EventId id, string format, object arg0);

        void InfoFormat(EventId id, string format, params object[] args);
        #endregion

        #region Warn overlodas

        void Warn(EventId id, object message, Exception exception);

        void Warn(EventId id, object message);

        void WarnFormat(EventId id, string format, object arg0, object arg1, object arg2);

        void WarnFormat(EventId id, string format, object arg0, object arg1);

        void WarnFormat(EventId id, string format, object arg0);

        void WarnFormat(EventId id, string format, params object[] args);

        #endregion
    }
}
