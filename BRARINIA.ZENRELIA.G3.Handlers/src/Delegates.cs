/*
 * Declares a parameterless callback type signalling that an operation finished.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.G3.Handlers
{
    public delegate void OperationCompleted();
}
