/*
 * Reports a closed connection, identified by its service Type, or an error text to a station view.
 */
using System;

namespace DataWriterEngineLib
{
    public interface IStationView {
        void NotifyConnectionClosed(Type serviceType);
        void DisplayError(string message);
    }
}
