/*
 * Defines a class whose only member is an empty parameterless constructor.
 */
using BRARINIA.ZENRELIA.Common;
using System.Windows;

namespace BRARINIA.ZENRELIA.Types
{
    public class OutputNumber
    {
        public OutputNumber()
        {

        }
    }
}
