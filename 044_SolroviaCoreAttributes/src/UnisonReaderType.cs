namespace Solrovia.Core.Attributes
{
   /// <summary> Types of Unison Readers </summary>
   public enum UnisonReaderType
	{
      /// <summary> In Reader </summary>
      ReaderIn = 0,
      /// <summary> Out Reader </summary>
      ReaderOut,
	}
}
