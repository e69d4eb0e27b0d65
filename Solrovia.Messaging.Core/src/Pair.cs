using System;

namespace Solrovia.Classes
{
    /// <summary>
    /// Two values kept together, e.g. the first and last site number of a range.
    /// </summary>
    [Serializable]
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; set; }

        public TSecond Second { get; set; }
    }
}
