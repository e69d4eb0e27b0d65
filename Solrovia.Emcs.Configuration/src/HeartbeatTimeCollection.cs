namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// One kind of controller heartbeat: its id, its name and the range of its period, in seconds.
    /// </summary>
    [Serializable]
    public class HeartbeatTimeRange
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int MinimumTime { get; set; }

        public int MaximumTime { get; set; }
    }

    /// <summary>
    /// The heartbeat kinds of the HeartbeatTimes section. The next period of a kind is drawn at
    /// random within its range, so that controllers of one kind do not all call at once.
    /// </summary>
    [Serializable]
    public class HeartbeatTimeCollection : Collection<HeartbeatTimeRange>
    {
        /// <summary>The period used for a kind the collection does not hold.</summary>
        public static readonly TimeSpan DefaultHeartbeatTime = new TimeSpan(0, 2, 0);

        [NonSerialized]
        private Random random;

        public TimeSpan GenerateNextHeartbeatTime(int heartbeatType)
        {
            var range = this.FirstOrDefault(r => r.Id == heartbeatType);
            if (range == null)
                return DefaultHeartbeatTime;

            if (this.random == null)
                this.random = new Random();

            var minimum = Math.Min(range.MinimumTime, range.MaximumTime);
            var maximum = Math.Max(range.MinimumTime, range.MaximumTime);
            return TimeSpan.FromSeconds(this.random.Next(minimum, maximum + 1));
        }
    }
}
