namespace DataWriterLib.Service
{
	/// <summary>
	/// this interface is used to define the object type used by the ServiceChipAction object
	/// </summary>
	public interface IServiceOnAction
	{
		/// <summary>
		/// Service object that the ServiceChipAction works through.
		/// </summary>
		ChipService ChipService { get; set; }
	}
}
