using System.Collections.Generic;
using System.Threading;
using CALRIVEX.Lib.ipropsapi;
using Xunit;

namespace CALRIVEX.Tests
{
    // The controller's recording search over the recorders of the search panel.
    [Collection("recorder db")]
    public class RecordingSearchTests
    {
        [Fact]
        public void RecordingsOfTheSearchedCamerasEndTheSearchAndAMissingRecorderIsReported()
        {
            var ps = new PSAPI_Service { GlobalCamNumbering = "0" };
            SearchEndArg end = null;
            var errors = new List<string>();
            var done = new ManualResetEvent(false);
            ps.onErrorEvent += a => errors.Add(a.Result);
            ps.onSearchEnd += a => { end = a; done.Set(); };

            ps.ClearSearchInfo();
            ps.AddSearchInfo(new SearchDevice { IPAddress = RecorderDatabase.Host, CameraIDs = new List<string> { "'0300042'" },
                StartTime = RecorderDatabase.From, EndTime = RecorderDatabase.To });
            // Nothing answers there.
            ps.AddSearchInfo(new SearchDevice { IPAddress = "127.0.0.2", CameraIDs = new List<string> { "'0300043'" },
                StartTime = RecorderDatabase.From, EndTime = RecorderDatabase.To });
            Assert.Equal(0, ps.StartSearch());
            Assert.True(done.WaitOne(30000));

            Assert.False(ps.IsSearch);
            string line = Assert.Single(end.Result.Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries));
            Assert.StartsWith("0300042,2024-01-01T03:00:00,2024-01-01T03:30:00,motion,n3r,dvr1,", line);
            Assert.Equal(new[] { "'0300043'" }, errors.ToArray());
        }
    }
}
