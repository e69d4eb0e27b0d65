using System;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// UserControl for EvApi
    /// </summary>
    public partial class UserEvAPI : UserControl
    {

        #region 列挙型定義

        /// <summary>
        /// Playback Control
        /// </summary>
        private enum PlayControlType
        {
            /// <summary>
            /// Stop Play
            /// </summary>
            StopPlay = 0,

            /// <summary>
            /// Stop Live
            /// </summary>
            StopLive,

            /// <summary>
            /// Stop File Playback
            /// </summary>
            StopFilePlay,

            /// <summary>
            /// Pause
            /// </summary>
            Pause,

            /// <summary>
            /// Forward Play (Direction: Forward)
            /// </summary>
            Play,

            /// <summary>
            /// Reverse Play (Direction: Backward)
            /// </summary>
            RevPlay,

            /// <summary>
            /// Forward Stepping
            /// </summary>
            NFrame,

            /// <summary>
            /// Reverse Stepping
            /// </summary>
            PFrame,

            /// <summary>
            /// Forward Fast-Forward(2x or 4x)
            /// </summary>
            HiSpeed,

            /// <summary>
            /// Reverse Fast-Forward(2x or 4x)
            /// </summary>
            HiSpeedRev,

            /// <summary>
            /// Store Image to the next
            /// </summary>
            NRecord,

            /// <summary>
            /// Store Image to the previous
            /// </summary>
            PRecord,
        }

        /// <summary>
        /// Play status
        /// </summary>
        private enum PlaySpeedState
        {
            /// <summary>
            /// 1x
            /// </summary>
            Step1 = 1,
            /// <summary>
            /// 2x
            /// </summary>
            Step2 = 2,
            /// <summary>
            /// 4x
            /// </summary>
            Step3 = 4,
            /// <summary>
            /// 8x
            /// </summary>
            Step4 = 8,
            /// <summary>
            /// 16x
            /// </summary>
            Step5 = 16,
        }

        /// <summary>
        /// Search camera infomation
        /// </summary>
        private struct SearchCameraInfo
        {
            /// <summary>
            /// The three fields are plain Int32 values with no conversion shown, so whatever time
            /// scale a caller writes into start and end is kept as given.
            /// </summary>
            public Int32 start;  // search start time
            public Int32 end;    // search end time
            /// <summary>
            /// This holds a return code rather than a flag; zero or a negative value is not turned
            /// into an exception here.
            /// </summary>
            public Int32 ret;    // return value
        }

        /// <summary>
        /// Search complete type
        /// </summary>
        private enum SearchCompleteType
        {
            /// <summary>
            /// None is zero, so a default or freshly zeroed value of this enum means no search has
            /// completed.
            /// </summary>
            None = 0,
            SearchCamera,
            /// <summary>
            /// These values are implicit and follow None in declaration order: SearchCamera is 1
            /// and SearchMetaData is 2. Reordering or inserting members shifts them.
            /// </summary>
            SearchMetaData,
        }

        /// <summary>
        /// Search data
        /// </summary>
        private struct SearchData
        {
            /// <summary>
            /// Camera ID
            /// </summary>
            public uint cameraID;

            /// <summary>
            /// start time
            /// </summary>
            public DateTime startTime;

            /// <summary>
            /// end time
            /// </summary>
            public DateTime endTime;

            /// <summary>
            /// search type
            /// </summary>
            public uint type;

            /// <summary>
            /// SearchMode
            /// </summary>
            public Int32 syncmode;

        }


        /// <summary>
        /// searc type
        /// </summary>
        public enum SearchType : uint
        {
            /// <summary>
            /// Motion Search
            /// </summary>
            SCH = 0x00000004,
            /// <summary>
            /// Event Search
            /// </summary>
            VMD = 0x00000100,
            /// <summary>
            /// (Internal Use)
            /// </summary>
            EVL = 0x80000000,
            /// <summary>
            /// (Internal Use)
            /// </summary>
            MASK = 0x80000104,
        }
        /// <summary>
        /// EvAPI status
        /// </summary>
        private enum StateType
        {
            /// <summary>
            /// Non operating status
            /// </summary>
            NO_OPERATION = 0,
            /// <summary>
            /// During the LIVE stream
            /// </summary>
            LIVE,
            /// <summary>
            /// During the motion search. This function is not supported in this version.
            /// </summary>
            SEARCH_SEARCHING,
            /// <summary>
            /// Motion Search end. This function is not supported in this version.
            /// </summary>
            SEARCH_COMPLETE,
            /// <summary>
            /// Downloading recording
            /// </summary>
            DOWNLOAD_SEARCHING,
            /// <summary>
            /// Downloaing recording (Prepare for playing)
            /// </summary>
            DOWNLOAD_DOWNLOADING,
            /// <summary>
            /// Downloading end
            /// </summary>
            DOWNLOAD_COMPLETE,
            /// <summary>
            /// Downloaing recording (Playback has been started)
            /// </summary>
            PLAY_GOING,
            /// <summary>
            /// Playback ready
            /// </summary>
            PLAY_READY,
            /// <summary>
            /// Searching(Searching recording file by EvAPI)
            /// </summary>
            PLAY_SEARCHING,
            /// <summary>
            /// During the Pause
            /// </summary>
            PLAY_PAUSE,
            /// <summary>
            /// Playback ended
            /// </summary>
            PLAY_END,
            /// <summary>
            /// When the time jumps, search the frame that's closest to the jump target time. (Playback)
            /// </summary>
            PLAY_JUMPSEARCH,
            /// <summary>
            /// Forward drawing end (Playback)
            /// </summary>
            PLAY_NEXTFRAME_READY,
            /// <summary>
            /// Reverse drawing end (Playback)
            /// </summary>
            PLAY_PREVFRAME_READY,
        }

        /// <summary>
        /// SearchMode
        /// </summary>
        private enum SyncMode
        {
            /// <summary>
            /// Synchronous search.
            /// </summary>
            Sync = 0,
            /// <summary>
            /// Asynchronous search.
            /// </summary>
            Asysnc,
        }

        #endregion

    }
}
