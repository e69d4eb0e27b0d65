using System;

namespace Solrovia.Threading.Collections
{
    public class IntEventArgs : EventArgs
    {
        public IntEventArgs(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }
}
