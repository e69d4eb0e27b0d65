namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    /// <summary>
    /// Describes the state of a <see cref="StreamSession"/>.
    /// </summary>
    public enum StreamSessionState
    {
        /// <summary>
        /// Signifies the <see cref="StreamSession"/> is initialising. Typically the state before the
        /// <see cref="StreamSession"/> has received the initial request.
        /// </summary>
        Initializing,

        /// <summary>
        /// Signifies the <see cref="StreamSession"/> is open. After the <see cref="StreamSession"/>
        /// has received the request.
        /// </summary>
        Open,

        /// <summary>
        /// Signifies the <see cref="StreamSession"/> is transferring data. After the
        /// <see cref="StreamSession"/> has received a "Commence Transfer" control message.
        /// </summary>
        Transferring,

        /// <summary>
        /// Signifies the <see cref="StreamSession"/> is waiting on an acknowledgement. For a
        /// varying number of reasons including; receiver or transmitter busy, data acknowledgement
        /// required.
        /// </summary>
        WaitingOnAck,

        /// <summary>
        /// Signifies the <see cref="StreamSession"/> is closed and is no longer active. Typically
        /// after a <see cref="StreamSession"/> has been aborted or successfully terminated.
        /// </summary>
        Closed
    }
}
