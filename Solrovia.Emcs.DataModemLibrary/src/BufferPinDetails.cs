using System.Runtime.InteropServices;

namespace Solrovia.Emcs.DataModemLibrary
{
    class BufferPinDetails
    { 
    	/// <summary>
    	/// GCHandle is a struct, so Free on the returned copy leaves this IsAllocated true.
    	/// </summary>
    	public GCHandle Pin { get; set; } //pin memory of buffer
    	public uint DataRemaining { get; set; } //amount of data remaining in buffer

    	public BufferPinDetails(GCHandle pin, uint dataRemaining)
    	{
    		Pin = pin;
    		DataRemaining = dataRemaining;
    	}
    }
}
