namespace Solrovia.Core.Attributes
{
   /// <summary> Types of Unison Readers </summary>
   public enum UnisonReaderType
	{
      /// <summary> In Reader </summary>
      ReaderIn = 0,
      /// <summary> Out Reader </summary>
      ReaderOut,

      // Names used by the configuration classes.
      /// <summary> In Reader </summary>
      InReader = ReaderIn,

      /// <summary> Out Reader </summary>
      OutReader = ReaderOut,
	}
}
