/*
 * Defines three numbered encoding kinds for fields: number, string and byte array.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using WebSocketSharp;

namespace DataWriterEngineLib
{
    public enum EncodingFieldType
    {
        Number=0, String=1, ByteArray=2
    }
}
