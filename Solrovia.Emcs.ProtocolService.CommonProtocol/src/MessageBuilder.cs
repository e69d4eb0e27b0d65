using System;
using System.Diagnostics;
using System.Reflection;
using log4net;
using Solrovia.Diagnostics;
using System.IO;
using Solrovia.Utilities;
using System.Runtime.Remoting.Messaging;

#if DEBUG
#endif

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public class MessageBuilder<T>
    {
        private readonly IProtocolTranslator<T> translator;
        private readonly byte[] unprocessedBuffer;
        private int unprocessedBufferLength;
        private readonly int maxBufferSize;
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
        private readonly byte[] startOfText;
        private readonly IPortPerformanceCounters counters;
        private readonly string parseErrorName;

        #region constructors

        public MessageBuilder(IProtocolTranslator<T> translator, IPortPerformanceCounters counters, string parseErrorName)
            : this(translator, counters, parseErrorName, 40000)
        { }

        public MessageBuilder(IProtocolTranslator<T> translator, IPortPerformanceCounters counters, string parseErrorName, int maxBufferSize)
        {
            this.translator = translator;
            startOfText = translator.GetStartOfText();

            this.counters = counters;
            this.parseErrorName = parseErrorName;
            this.maxBufferSize = maxBufferSize;

            unprocessedBuffer = new byte[maxBufferSize];
            unprocessedBufferLength = 0;
        }

        #endregion
        
        #region push parser Properties

        public T CreateMessage(byte[] data)
        {
            #region merge new and existing data

            byte[] incomingDataBuffer;
            if (unprocessedBufferLength <= 0)
            {
                incomingDataBuffer = data;
            }
            else if (data == null)
            {
                incomingDataBuffer = new byte[unprocessedBufferLength];
                Buffer.BlockCopy(unprocessedBuffer, 0, incomingDataBuffer, 0, unprocessedBufferLength);
                unprocessedBufferLength = 0;
            }
            else
            {
                incomingDataBuffer = new byte[data.Length + unprocessedBufferLength];
                Buffer.BlockCopy(unprocessedBuffer, 0, incomingDataBuffer, 0, unprocessedBufferLength);
                Buffer.BlockCopy(data, 0, incomingDataBuffer, unprocessedBufferLength, data.Length);
                unprocessedBufferLength = 0;
            }
            #endregion

            #region remaining data too small for a complete message?
            if (incomingDataBuffer == null)
            {
                unprocessedBufferLength = 0;
                return default(T);
            }
            if (incomingDataBuffer.Length <= startOfText.Length )
            {
                Buffer.BlockCopy(incomingDataBuffer, 0, unprocessedBuffer, 0, incomingDataBuffer.Length);
                unprocessedBufferLength = incomingDataBuffer.Length;
                return default(T);
            }
            #endregion

            #region attempt to find a message start
            int bufferIndex = findStartOfText(incomingDataBuffer, startOfText);

            //if we cannot find the start of a message
            //then stick the rest of the buffer into unprocessedBuffer
            if (bufferIndex < 0)
            {
                if (incomingDataBuffer.Length < maxBufferSize)
                {
                    Buffer.BlockCopy(incomingDataBuffer, 0, unprocessedBuffer, 0, incomingDataBuffer.Length);
                    unprocessedBufferLength = incomingDataBuffer.Length;
                }
                else
                    flushBufferTooLarge();

                return default(T);
            }
            #endregion

            #region found it , now send the message!

            if (bufferIndex > 1)
            {
                logCounterError("EPCP Data Sync Error : " + BitConverter.ToString(incomingDataBuffer));

                if (bufferIndex >= 0)
                {
                    int length = incomingDataBuffer.Length - bufferIndex;
                    byte[] newBuffer = new byte[length];
                    Buffer.BlockCopy(incomingDataBuffer, bufferIndex, newBuffer, 0, length);
                    incomingDataBuffer = newBuffer;
                    bufferIndex = 0;
                }
                if (counters != null)
                {
                    log.Debug(() => string.Format(
                          "Seek to start : {0}"
                       , BitConverter.ToString(incomingDataBuffer)));
                }
            }

            T message = default(T);
            try
            {
                Stream memoryStream = new MemoryStream(incomingDataBuffer);

                message = translator.ToMessage(memoryStream);
                bufferIndex = (int)memoryStream.Position;

            }
            //ReSharper disable SpecifyACultureInStringConversionExplicitly
             //The exception is specified.
            catch (ArgumentException ex)
            {
                logCounterError(ex.Message);
                ++bufferIndex;
            }
            catch (DataMisalignedException ex)
            {
                logCounterError(ex.Message);
                ++bufferIndex;
            }
            //ReSharper restore SpecifyACultureInStringConversionExplicitly

            int remainingDataLength = incomingDataBuffer.Length - bufferIndex;

            if (remainingDataLength > 0)
            {
                if (remainingDataLength < maxBufferSize)
                {
                    unprocessedBufferLength = remainingDataLength;
                    Buffer.BlockCopy(incomingDataBuffer, bufferIndex, unprocessedBuffer, 0, unprocessedBufferLength);
                }
                else
                    flushBufferTooLarge();
            }

            #endregion

            return message;
        }

        private void flushBufferTooLarge()
        {
            unprocessedBufferLength = 0;
            logCounterError("EPCP Data Sync buffer too large.");
        }

        private void logCounterError(string message)
        {
            try
            {
                log.Error(message);
                if(counters != null)
                    counters.IncrementCounter(parseErrorName);
            }
            catch(Exception ex)
            {
                log.Warn(message +" : "+ex);
            }
        }

        private static int findStartOfText(byte[] data, byte[] startOfTextBytes)
        {
            return data.Find(startOfTextBytes);
        }

        #endregion
    }
}
