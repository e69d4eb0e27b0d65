// Stand-in for the UserPsapi control of n3rConverterLibIpropsapi, the recorder-file conversion
// engine that part 016 (n3rConverter) hosts. There is no codec here: a conversion reads the listed
// files, reports progress per file on the UI thread, and writes one output file holding their
// bytes, then reports it saved. Only the members 016 calls exist.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace n3rConverter.ipropsapi
{
    public class OnConvertFileEventArgs : EventArgs
    {
        public OnConvertFileEventArgs(int aFileNo, int aProgress)
        {
            fileNo = aFileNo;
            progress = aProgress;
        }

        /// <summary>Number of the file being converted, from 0</summary>
        public int fileNo { get; private set; }

        /// <summary>Progress of that file in percent</summary>
        public int progress { get; private set; }
    }

    public class OnErrorArgs : EventArgs
    {
        public OnErrorArgs(int aErrorCode, string aDescription)
        {
            errorCode = aErrorCode;
            description = aDescription;
        }

        public int errorCode { get; private set; }

        public string description { get; private set; }
    }

    public class OnSaveFileEventArgs : EventArgs
    {
        public OnSaveFileEventArgs(string aFileName, int aStatus)
        {
            fileName = aFileName;
            status = aStatus;
        }

        public string fileName { get; private set; }

        /// <summary>0 the conversion's output is complete, 1 a piece of a split output (more follow), 2 stopped</summary>
        public int status { get; private set; }
    }

    public class UserPsapi : UserControl
    {
        /// <summary>Error code of a listed file that cannot be read</summary>
        public const int ErrorFileRead = -20000001;

        private readonly Timer _timer = new Timer();
        private List<string> _files;
        private string _output;
        private int _fileNo;
        private int _progress;

        public event EventHandler<OnConvertFileEventArgs> OnConvertFile;
        public event EventHandler<OnErrorArgs> OnError;
        public event EventHandler<OnSaveFileEventArgs> OnSaveFile;

        public UserPsapi()
        {
            _timer.Tick += Step;
            ProgressInterval = 10;
            refreshInterval = 10000;
        }

        public int refreshInterval { get; set; }
        public int videoQuality { get; set; }
        public int ProgressInterval { get; set; }
        public int OnErrorEnable { get; set; }
        public int OnConvertFileEnable { get; set; }
        public int OnSaveFileEnable { get; set; }

        /// <summary>Overlay bitmap set by BitmapOperationEx, or null</summary>
        public string OverlayBitmap { get; private set; }

        /// <summary>
        /// Command 1 starts converting the files of aFileList ("|" separated) into the folder
        /// aOutputPath; command 0 stops. Returns 0 when accepted, -1 otherwise.
        /// </summary>
        public int ConvertFile(int aCommand, string aOutputPath, string aFileList, int aFormat, int aWidth, int aHeight, int aAudio)
        {
            if (aCommand == 0)
            {
                // A running conversion ends with its partial output reported as stopped.
                _timer.Stop();
                if (_files != null)
                {
                    _files = null;
                    if (OnSaveFileEnable == 1 && OnSaveFile != null)
                    {
                        OnSaveFile(this, new OnSaveFileEventArgs(_output, 2));
                    }
                }
                return 0;
            }
            if (aCommand != 1 || _files != null || String.IsNullOrEmpty(aFileList) || !Directory.Exists(aOutputPath)
                || aWidth <= 0 || aHeight <= 0)
            {
                return -1;
            }
            _files = new List<string>(aFileList.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            _output = Path.Combine(aOutputPath, "n3rconv_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".mp4");
            File.WriteAllBytes(_output, new byte[0]);
            _fileNo = 0;
            _progress = 0;
            _timer.Interval = 50;
            _timer.Start();
            return 0;
        }

        /// <summary>
        /// Command 1 sets the overlay bitmap (the file must exist), command 0 clears it.
        /// Returns 0 when done, -1 otherwise.
        /// </summary>
        public int BitmapOperationEx(int aId, int aCommand, string aFileName, int aX, int aY, int aMaskColor, int aTransparency)
        {
            if (aCommand == 0)
            {
                OverlayBitmap = null;
                return 0;
            }
            if (aCommand != 1 || !File.Exists(aFileName) || aTransparency < 0 || aTransparency > 100)
            {
                return -1;
            }
            OverlayBitmap = aFileName;
            return 0;
        }

        /// <summary>
        /// One timer step: the current file advances by ProgressInterval percent; at 100 its bytes
        /// go to the output, and after the last file the output is reported saved.
        /// </summary>
        private void Step(object sender, EventArgs e)
        {
            if (_files == null)
            {
                _timer.Stop();
                return;
            }
            _progress = Math.Min(100, _progress + Math.Max(1, ProgressInterval));
            if (_progress == 100)
            {
                try
                {
                    byte[] data = File.ReadAllBytes(_files[_fileNo]);
                    using (FileStream output = new FileStream(_output, FileMode.Append))
                    {
                        output.Write(data, 0, data.Length);
                    }
                }
                catch (Exception ex)
                {
                    _timer.Stop();
                    _files = null;
                    if (OnErrorEnable == 1 && OnError != null)
                    {
                        OnError(this, new OnErrorArgs(ErrorFileRead, ex.Message));
                    }
                    return;
                }
            }
            if (OnConvertFileEnable == 1 && OnConvertFile != null)
            {
                OnConvertFile(this, new OnConvertFileEventArgs(_fileNo, _progress));
            }
            if (_progress < 100)
            {
                return;
            }
            _fileNo++;
            _progress = 0;
            if (_fileNo == _files.Count)
            {
                _timer.Stop();
                _files = null;
                if (OnSaveFileEnable == 1 && OnSaveFile != null)
                {
                    OnSaveFile(this, new OnSaveFileEventArgs(_output, 0));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
