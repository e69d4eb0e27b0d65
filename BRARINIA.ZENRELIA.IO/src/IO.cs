/*
 * Declares the callback type that passes a string together with a SnifferPort reply type.
 */
namespace BRARINIA.ZENRELIA.IO;

public delegate void OnStringDelegate(string s, SnifferPort.ReplyType rt);
