using Briberio.Clients.Gateway.SDK.Core;
using System;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
	/// <summary>
	/// Class for handing video playback streaming groups.
	/// </summary>
	public class PlaybackStreamingGroup : StreamingGroup
	{
		/// <summary>
		/// Start footage playback from the group's UTC time.
		/// </summary>
		private const string PlayCommand = "media/playback/play";

		/// <summary>
		/// Stop footage playback.
		/// </summary>
		private const string StopCommand = "media/playback/stop";

		/// <summary>
		/// Rewind footage playback.
		/// </summary>
		private const string RewindCommand = "media/playback/rewind";

		/// <summary>
		/// Forward footage playback.
		/// </summary>
		private const string ForwardCommand = "media/playback/forward";

		/// <summary>
		/// Advance footage playback to next key frame.
		/// </summary>
		private const string NextFrameCommand = "media/playback/nextframe";

		/// <summary>
		/// Advance footage playback to previous key frame.
		/// </summary>
		private const string PreviousFrameCommand = "media/playback/previousframe";

		/// <summary>
		/// Internal constructor. User should acquire instance via StreamingService.
		/// </summary>
		/// <param name="aService">Reference to the streaming service.</param>
		/// <param name="aGroupId">Target group id.</param>
		internal PlaybackStreamingGroup(StreamingService aService, string aGroupId)
			: base(aService, aGroupId, StreamingMode.Playback)
		{
		}

		/// <summary>
		/// Start playback from group's time. Playback direction and play data is received by group's streaming cameras.
		/// </summary>
		/// <param name="aUtcTime">Playback target group UTC time (unix epoch milliseconds).</param>
		public void Play(Int64 aUtcTime)
		{
			// store time
			this.UtcTime = aUtcTime;

			// An empty group sends nothing, so calling any command on it leaves the service
			// untouched without raising an error.
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.PlayCommand);
				msg.AddParameter("gid", this.GroupId);
				// Only the start time is sent; direction, speed and skip rate are left to the
				// service.
				msg.AddParameter("starttime", this.UtcTime);

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Start playback from group's current time with default values. Playback direction and play data is received by group's streaming cameras.
		/// </summary>
		public void Play()
		{
			// Sends a forward command with speed 0 rather than a play command with a start time,
			// so the stored UtcTime is not sent.
			this.Forward(0);
		}

		/// <summary>
		/// Start playback to specified direction and speed. Uses group's current timestamp. Playback video data is received by group's stream cameras.
		/// </summary>
		/// <param name="aDirection">Playback direction.</param>
		/// <param name="aSpeed">Playback speed.</param>
		/// <param name="aSkipRate">Key frame skip rate. (Ignored for nonmotion cameras.</param>
		/// <param name="aSingleFrame">True for single frame play (motion jpeg).</param>
		public void Play(PlayDirection aDirection, Double aSpeed, Int32 aSkipRate, Boolean aSingleFrame)
		{
			// Reuses the stored UtcTime, so the start point is the time of the last Play call that
			// took a time, or whatever the base class holds if none was made.
			this.Play(this.UtcTime, aDirection, aSpeed, aSkipRate, aSingleFrame);
		}

		/// <summary>
		/// Start playback to specified direction and speed. Playback video data is received by group's stream cameras.
		/// </summary>
		/// <param name="aUtcTime">Start time.</param>
		/// <param name="aDirection">Playback direction.</param>
		/// <param name="aSpeed">Playback speed.</param>
		/// <param name="aSkipRate">Key frame skip rate. (Ignored for nonmotion cameras.</param>
		/// <param name="aSingleFrame">True for single frame play (motion jpeg).</param>
		public void Play(Int64 aUtcTime, PlayDirection aDirection, Double aSpeed, Int32 aSkipRate, Boolean aSingleFrame)
		{
			// store group's time
			this.UtcTime = aUtcTime;

			// UtcTime is stored before this check, so an empty group still remembers the time and
			// a later parameterless-time Play will start from it.
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.PlayCommand);
				msg.AddParameter("gid", this.GroupId);
				msg.AddParameter("starttime", aUtcTime);
				// Direction is sent as the enum member name, so renaming a PlayDirection member
				// changes what the service receives.
				msg.AddParameter("direction", aDirection.ToString());
				msg.AddParameter("speed", aSpeed);
				msg.AddParameter("skiprate", aSkipRate);
				// Sent as Boolean.ToString(), which gives "True" or "False" with a capital letter.
				msg.AddParameter("singleframe", aSingleFrame.ToString());

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Stop playback.
		/// </summary>
		public void Stop()
		{
			// Stop, Rewind, Forward and the frame steps send nothing when the group is empty, as
			// Play does.
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.StopCommand);
				msg.AddParameter("gid", this.GroupId);

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Set group's playback speed in backward direction.
		/// </summary>
		/// <param name="aSkipRate">Key frame skip rate.</param>
		public void Rewind(Int32 aSkipRate)
		{
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.RewindCommand);
				msg.AddParameter("gid", this.GroupId);
				// The skip rate is sent under the "speed" key; the forward command below does the
				// same.
				msg.AddParameter("speed", aSkipRate);

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Set group's playback speed in forward direction.
		/// </summary>
		/// <param name="aSkipRate">Key frame skip rate.</param>
		public void Forward(Int32 aSkipRate)
		{
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.ForwardCommand);
				msg.AddParameter("gid", this.GroupId);
				msg.AddParameter("speed", aSkipRate);

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Go to footage's previous frame.
		/// </summary>
		public void PreviousFrame()
		{
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.PreviousFrameCommand);
				msg.AddParameter("gid", this.GroupId);

				this.SendMessage(msg);
			}
		}

		/// <summary>
		/// Go to footage's next frame.
		/// </summary>
		public void NextFrame()
		{
			if (!this.IsEmpty)
			{
				Message msg = new Message(PlaybackStreamingGroup.NextFrameCommand);
				msg.AddParameter("gid", this.GroupId);

				this.SendMessage(msg);
			}
		}
	}
}
