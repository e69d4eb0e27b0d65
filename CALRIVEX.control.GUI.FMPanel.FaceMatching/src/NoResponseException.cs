/*
 * Subclass of FaceMatchingException, so handlers catching FaceMatchingException also catch it;
 * every constructor forwards to that base.
 */
using System;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching {
public class NoResponseException : FaceMatchingException
{
public NoResponseException() { }
public NoResponseException(string message) : base(message) { }
/// <summary>
/// Wrapping with only an inner exception sets a fixed literal message of its own, not the base
/// class's literal.
/// </summary>
public NoResponseException(Exception innerException)
: base("NoResponseException", innerException) { }
public NoResponseException(string message, Exception innerException)
: base(message, innerException) { }
}
}
