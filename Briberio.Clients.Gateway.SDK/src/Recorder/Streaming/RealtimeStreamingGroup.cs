namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
	/// <summary>
	/// Class for handing live video streaming groups.
	/// </summary>
	public class RealtimeStreamingGroup : StreamingGroup
	{
		/// <summary>
		/// Internal constructor. User should acquire instance via StreamingService.
		/// </summary>
		/// <param name="aService">Reference to the streaming service.</param>
		/// <param name="aGroupId">Target group id.</param>
		internal RealtimeStreamingGroup(StreamingService aService, string aGroupId) : base(aService, aGroupId, StreamingMode.Realtime)
		{
		}
	}
}
