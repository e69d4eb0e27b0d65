/*
 * Exception type derived from Exception, with constructors that forward their message and inner
 * exception to the base class.
 */
using System;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching {
public class FaceMatchingException : Exception
{
public FaceMatchingException() { }
public FaceMatchingException(string message) : base(message) { }
/// <summary>
/// With only an inner exception, Message is set to a fixed literal rather than the inner
/// exception's text.
/// </summary>
public FaceMatchingException(Exception innerException)
: base("FaceMatchingSystemException", innerException) { }
public FaceMatchingException(string message, Exception innerException)
: base(message, innerException) { }
}
}
