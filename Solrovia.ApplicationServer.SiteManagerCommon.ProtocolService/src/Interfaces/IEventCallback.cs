/*
 * Declares a callback with a settable object action and an Execute method that takes reference
 * data.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface IEventCallback
    {
        Action<object> CallbackAction { get; set; }

        void Execute(object referenceData);
    }
}
