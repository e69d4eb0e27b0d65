/*
 * Wraps FtpWebRequest so callers can browse, upload, download and delete files on one FTP server
 * through a current directory. Connect fixes the root uri and the credentials and must run first;
 * every later call builds a fresh request from DirUri, which ChangeDir sets to the root plus the
 * root-relative path in Dir. The recursive walkers UploadAllFile, DownloadAllFile, ftpGetFileCount
 * and ftpAllDelete step into a subdirectory with ChangeDir, recurse, then change back.
 * UploadAllFile, DownloadAllFile and ftpAllDelete raise FileUpLoad, FileDownload or FileDelete
 * once per file. Detailed listings are split on runs of spaces: the entry type is read from field
 * 0 and the name from field 8 on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    // FTP 관련 클래스
    // FTP 서버에 연결하고 파일 업로드, 다운로드, 삭제 등을 수행한다
    public class FtpClass : IFileTransferClass
    {
        /// <summary>
        /// Root of the server tree, set by Connect; the relative paths in Dir are resolved against
        /// it.
        /// </summary>
        private Uri uri;
        /// <summary>
        /// Directory that listing and directory requests target; file and subdirectory names are
        /// resolved against it.
        /// </summary>
        private Uri DirUri;
        /// <summary>
        /// Path of the current directory relative to uri. As the walkers build it, it ends in "/"
        /// when not empty, e.g. "data/sub/".
        /// </summary>
        private string Dir;
        private NetworkCredential Credential;
        /// <summary>
        /// Set only after a successful probe in Connect and cleared only by a successful
        /// Disconnect; Disconnect does nothing while it is false.
        /// </summary>
        private bool Connected;
        public event EventHandler FileUpLoad;
        public event EventHandler FileDelete;
        public event EventHandler FileDownload;


        /// <summary>
        /// Probes the server with a PWD request against the root and maps common failures to
        /// results: no connection, login refused (NotLoggedIn) or service not available. Any other
        /// WebException is logged as an error and rethrown, so callers must handle exceptions as
        /// well as the result.
        /// </summary>
        public FtpConnectionResults Connect(string _uri, string user, string pass)
        {
            // The trailing slash makes uri a directory, so new Uri(uri, "data/") adds a segment
            // under it instead of replacing the last one.
            uri = new Uri("ftp://" + _uri + "/A:/");
            // Each connect resets the current directory to the root.
            DirUri = uri;
            Dir = "";
            Credential = new NetworkCredential(user, pass);

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            request.Proxy = null;

            try
            {
                LogClass.LOG(LogClass.LogType.Normal, "Connection start " + request.RequestUri.ToString(), "User " + user, "Password ****");

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    LogClass.LOG(LogClass.LogType.Normal, "Connection established ", "WorkingDir " + response.StatusDescription.Replace(Environment.NewLine, ""));
                }
                Connected = true;
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    // e.Response can be null when no connection was made, hence the
                    // null-conditional.
                    LogClass.LOG(LogClass.LogType.Normal, "Connection error", e.Message, e.Status.ToString(), ((FtpWebResponse)e.Response)?.StatusCode.ToString());
                    return FtpConnectionResults.ConnectionError;
                }
                else if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    if (((FtpWebResponse)e.Response).StatusCode == FtpStatusCode.NotLoggedIn)
                    {
                        LogClass.LOG(LogClass.LogType.Normal, "Connection error", e.Message, e.Status.ToString(), ((FtpWebResponse)e.Response).StatusCode.ToString());
                        return FtpConnectionResults.CanNotLogIn;
                    }
                    else if (((FtpWebResponse)e.Response).StatusCode == FtpStatusCode.ServiceNotAvailable)
                    {
                        LogClass.LOG(LogClass.LogType.Normal, "Connection error", e.Message, e.Status.ToString(), ((FtpWebResponse)e.Response).StatusCode.ToString());
                        return FtpConnectionResults.ServiceNotAvailable;
                    }
                }

                LogClass.LOG(LogClass.LogType.Error, "Connection error", e.Message, e.Status.ToString(), ((FtpWebResponse)e.Response)?.StatusCode.ToString());
                throw;
            }

            return FtpConnectionResults.Success;
        }


        /// <summary>
        /// Sends a last PWD with KeepAlive off, which makes FtpWebRequest close its control
        /// connection after the reply. A failure is rethrown and leaves Connected true.
        /// </summary>
        public void Disconnect()
        {
            if (!Connected)
                return;

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            request.KeepAlive = false;
            request.Proxy = null;

            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }

                LogClass.LOG(LogClass.LogType.Normal, "Connection end" + request.RequestUri.ToString());
            }
            catch (WebException e)
            {
                LogClass.LOG(LogClass.LogType.Error, e.Message, "Uri " + request.RequestUri.ToString(), e.Status.ToString());
                throw;
            }

            Connected = false;
        }


        public bool IsConnected()
        {
            return Connected;
        }

        /// <summary>
        /// dir is resolved against the root uri, not the current directory, so callers pass the
        /// full path from the root, e.g. Dir + "sub/"; an empty string returns to the root. The
        /// current directory is probed before the new one.
        /// </summary>
        public void ChangeDir(string dir)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            request.KeepAlive = false;
            request.Proxy = null;

            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
            }
            catch (WebException e)
            {
                LogClass.LOG(LogClass.LogType.Error, e.Message, "Uri " + request.RequestUri.ToString(), e.Status.ToString());
                throw;
            }

            // On failure of the second request the previous path is restored before the
            // exception is rethrown.
            Uri OldUri = DirUri;
            string OldDir = Dir;

            // Dir and DirUri are changed before the probe because the request is built from
            // DirUri.
            Dir = dir;
            DirUri = new Uri(uri, Dir);

            request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            request.KeepAlive = false;
            request.Proxy = null;

            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
                LogClass.LOG(LogClass.LogType.Normal, "Change working directory", "Old Uri " + OldUri?.ToString(), "New Uri " + request.RequestUri.ToString());
            }
            catch (WebException e)
            {
                LogClass.LOG(LogClass.LogType.Error, e.Message, "Uri " + request.RequestUri.ToString(), e.Status.ToString());
                DirUri = OldUri;
                Dir = OldDir;
                throw;
            }
        }


        /// <summary>
        /// Returns false without transferring anything when ftpFileExists doesn't find the name in
        /// the current directory's listing, matching without regard to letter case. Otherwise the
        /// file is copied in 1 KB chunks into localFileName, which is created or overwritten.
        /// Errors opening the response or the local file propagate as exceptions.
        /// </summary>
        public Boolean DownLoad(string ftpFileName, string localFileName)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(DirUri, ftpFileName));
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Proxy = null;

            if (!ftpFileExists(ftpFileName))
            {
                LogClass.LOG(LogClass.LogType.Error, "No files in server", "Path\t" + request.RequestUri.ToString());
                return false;
            }


            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (Stream io = response.GetResponseStream())
                {
                    using (FileStream fs = new FileStream(localFileName, FileMode.Create, FileAccess.Write))
                    {

                        byte[] buffer = new byte[1024];
                        int count = 0;
                        while (true)
                        {
                            int len = io.Read(buffer, 0, buffer.Length);

                            if (len == 0)
                                break;

                            fs.Write(buffer, 0, len);
                            count += len;
                        }

                        // The download counts as a success only when the bytes read from the
                        // network equal the local file's length.
                        if (count == fs.Length)
                        {
                            LogClass.LOG(LogClass.LogType.Normal, "Reading...", "LocalPath\t" + localFileName, "FTPPath\t" + request.RequestUri.ToString());
                            return true;
                        }
                        else
                        {
                            LogClass.LOG(LogClass.LogType.Error, "Error reading file", "LocalPath\t" + localFileName, "FTPPath\t" + request.RequestUri.ToString());
                            return false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Requires localFileName to exist and streams it in 1 KB chunks to ftpFileName in the
        /// current directory. Success means every byte of the local file was written to the request
        /// stream; network errors propagate.
        /// </summary>
        public Boolean UpLoad(string ftpFileName, string localFileName)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(DirUri, ftpFileName));
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Proxy = null;

            if (!File.Exists(localFileName))
            {
                LogClass.LOG(LogClass.LogType.Error, "Can not find file to write", "Path\t" + localFileName);
                return false;
            }


            using (Stream io = request.GetRequestStream())
            {
                using (FileStream fs = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
                {

                    byte[] buffer = new byte[1024];
                    int count = 0;
                    while (true)
                    {
                        int len = fs.Read(buffer, 0, buffer.Length);

                        if (len == 0)
                            break;

                        io.Write(buffer, 0, len);
                        count += len;
                    }

                    if (count == fs.Length)
                    {
                        LogClass.LOG(LogClass.LogType.Normal, "Writing...", "LocalPath\t" + localFileName, "FTPPath\t" + request.RequestUri.ToString());
                        return true;
                    }
                    else
                    {
                        LogClass.LOG(LogClass.LogType.Error, "Error writing file", "LocalPath\t" + localFileName, "FTPPath\t" + request.RequestUri.ToString());
                        return false;
                    }
                }
            }


        }

        /// <summary>
        /// Mirrors the local tree under rootdir into the current remote directory, depth first.
        /// Each subdirectory is created remotely if the listing lacks it, entered, filled
        /// recursively and left again; only then are rootdir's own files uploaded.
        /// </summary>
        public void UploadAllFile(string rootdir)
        {

            //Directory List
            foreach (string directory_name in Directory.GetDirectories(rootdir))
            {

                string tmpdir = Path.GetFileName(directory_name) + "/";

                // The listing check uses the bare name while CreateDirectory gets it with a
                // trailing slash, so a directory that is already listed is reused, not created
                // again.
                if (ftpDirExists(Path.GetFileName(directory_name)) == false)
                {
                    CreateDirectory(tmpdir);

                }

                // Saved so the current directory can be restored after the recursive call.
                // ChangeDir takes a root-relative path, so the child path is Dir plus the name.
                string OldDir = Dir;


                ChangeDir(Dir + tmpdir);

                UploadAllFile(directory_name);

                ChangeDir(OldDir);

            }


            //File List
            foreach (string file_name in Directory.GetFiles(rootdir))
            {
                UpLoad(Path.GetFileName(file_name), file_name);
                // progress add
                if (FileUpLoad != null)
                {
                    // Raised once per file with a null sender and null args, after UpLoad returns.
                    FileUpLoad(null, null);
                }

                Thread.Sleep(50);
            }


            return;

        }

        /// <summary>
        /// Copies the current remote directory into the local folder rootdir, recursing into
        /// subdirectories. Entries whose last field is "LOCAL" are skipped. Names that are empty,
        /// "." or "..", or that contain a slash, backslash or colon are logged and skipped, so each
        /// entry maps to one name directly inside rootdir.
        /// </summary>
        public void DownloadAllFile(string rootdir)
        {

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Proxy = null;

            List<string[]> FTPFileList = new List<string[]>();
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    // Peek returns -1 at the end of the stream, which ends the read.
                    while (sr.Peek() >= 0)
                    {
                        string listStr = sr.ReadLine();
                        // Fields follow the "ls -l" layout: index 0 holds the permission string, 8
                        // on the name.
                        string[] temp = Regex.Split(listStr, "[ ]+");
                        FTPFileList.Add(temp);
                    }
                }
            }

            foreach (string[] data in FTPFileList)
            {

                if (data[data.Length - 1] == "LOCAL")  // 제조사의 내용만 있는 폴더는 무시함
                    continue;

                //Directory
                if (data[0][0] == 'd')
                {
                    string dirName = string.Join(" ", data.Skip(8));
                    if (!IsPlainEntryName(dirName))
                    {
                        LogClass.LOG(LogClass.LogType.Error, "Invalid directory name in server list", "Name\t" + dirName);
                        continue;
                    }
                    string OldDir = Dir;
                    // The child is entered through the root-relative path Dir + name + "/", and
                    // the later restore of OldDir sends the remaining entries of this listing back
                    // to this directory.
                    ChangeDir(Dir + dirName + "/");
                    DownloadAllFile(rootdir + "/" + dirName + "/");
                    Dir = OldDir;
                    ChangeDir(Dir);
                }
                //File
                else
                {
                    // Files use the fields from 8 on, joined back with single spaces.
                    string fileName = string.Join(" ", data.Skip(8));
                    if (!IsPlainEntryName(fileName))
                    {
                        LogClass.LOG(LogClass.LogType.Error, "Invalid file name in server list", "Name\t" + fileName);
                        continue;
                    }

                    // The local folder is made only when a file is about to be written into it, so
                    // a remote directory with no files anywhere beneath it produces no local
                    // folder.
                    if (!Directory.Exists(rootdir))
                        Directory.CreateDirectory(rootdir);

                    // FileDownload is raised after each attempted file, whatever DownLoad returns.
                    DownLoad(fileName, rootdir + "/" + fileName);
                    // progress add
                    if (FileDownload != null)
                    {
                        FileDownload(null, null);
                    }
                }

            }


            return;
        }

        // 서버 목록의 이름이 하위 경로 없이 단일 이름인지 확인한다
        private static bool IsPlainEntryName(string name)
        {
            // For example "logs" passes, while "../x", "a/b" and "C:x" fail.
            return !string.IsNullOrEmpty(name)
                && name != "."
                && name != ".."
                && name.IndexOfAny(new[] { '/', '\\', ':' }) < 0;
        }

        /// <summary>
        /// Deletes ftpFileName in the current directory. Any exception, including the server's
        /// reply for a missing file, becomes false instead of propagating.
        /// </summary>
        public Boolean Delete(string ftpFileName)
        {
            // 파일삭제 코드
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(DirUri, ftpFileName));
                request.Credentials = Credential;
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                request.Proxy = null;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }

                LogClass.LOG(LogClass.LogType.Normal, "Delete file", "Path\t" + request.RequestUri.ToString());
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// ftpDirName must end in one extra character, normally "/", which is cut off before the
        /// existence check, so "logs/" is looked up as "logs". A name not in the listing returns
        /// false before any removal request is sent. An ActionNotTakenFileUnavailable reply also
        /// gives false, and any other WebException is rethrown.
        /// </summary>
        public Boolean DirRemove(string ftpDirName)
        {
            // 디렉토리 삭제 코드
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(DirUri, ftpDirName));
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.RemoveDirectory;
            request.Proxy = null;

            if (ftpDirExists(ftpDirName.Remove(ftpDirName.Length - 1)) == false)
                return false;

            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }

                LogClass.LOG(LogClass.LogType.Normal, "Delete directory", "Path\t" + request.RequestUri.ToString());
                return true;

            }
            catch (WebException e)
            {
                if (((FtpWebResponse)e.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    // 디렉토리가 비어있지 않아 삭제하지 않음
                    return false;
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Creates DirName under the current directory. No failure is caught here, so any refusal
        /// surfaces as a WebException.
        /// </summary>
        public void CreateDirectory(string DirName)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(DirUri, DirName));
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.MakeDirectory;
            request.KeepAlive = false;

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
            }

            LogClass.LOG(LogClass.LogType.Normal, "Create directory", "Path\t" + request.RequestUri.ToString());
        }
        #region FTP 파일 접속 검사


        //해당하는 파일이 있는지 확인하는 메소드
        public bool ftpFileExists(string ftpFileName)
        {
            //FTP Request 생성
            try
            {
                // Lists the names in the current directory (NLST) and compares each line with
                // ftpFileName after upper-casing both. Any exception also gives false, so a lost
                // connection looks like a missing file.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
                request.Credentials = Credential;
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Proxy = null;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // FTP 서버의 응답 스트림을 가져온다.
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        while (reader.Peek() >= 0)
                        {
                            if (reader.ReadLine().ToUpper() == ftpFileName.ToUpper()) //파일이 있다면 true
                            {
                                // ToUpper() -> 소문자를 대문자로 변경 해주는거
                                return true;
                            }
                        }
                    }
                }
                return false;

            }
            catch
            {
                return false;
            }
        }
        #endregion FTP 파일 접속 검사


        #region FTP 경로 접속 검사

        //해당하는 경로가 있는지 확인하는 메소드
        public bool ftpDirExists(string ftpDirName)
        {
            //FTP Request 생성
            try
            {

                // Uses the same name-only listing as ftpFileExists, which returns files and
                // directories alike, so any entry with that name counts. Pass the name without a
                // trailing slash.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
                request.Credentials = Credential;

                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.KeepAlive = false;

                request.Proxy = null;
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // FTP 서버의 응답 스트림을 가져온다.
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        while (reader.Peek() >= 0)
                        {
                            if (reader.ReadLine().ToUpper() == ftpDirName.ToUpper()) //경로가 있다면 true
                            {
                                // ToUpper() -> 소문자를 대문자로 변경 해주는거
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion FTP 경로 접속 검사


        #region GetFileList
        /// <summary>
        /// Returns the detailed listing of the current directory with each line split on runs of
        /// spaces and nothing filtered out. Callers read the type from the first character of field
        /// 0 and the name from field 8 on.
        /// </summary>
        public string[][] ftpGetFileList()
        {


            //FTP Request 생성 & FTP 파일 리스트 받아오기


            #region Request 생성
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Proxy = null;
            #endregion Request 생성


            List<string[]> RemoteInfoArrayToPut = new List<string[]>();

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    while (sr.Peek() >= 0)
                    {
                        string listStr = sr.ReadLine();
                        string[] temp = Regex.Split(listStr, "[ ]+");
                        RemoteInfoArrayToPut.Add(temp);
                    }
                }
            }


            return RemoteInfoArrayToPut.ToArray();
        }


        /// <summary>
        /// Counts every non-directory entry in the current directory and, recursively, in its
        /// subdirectories; for example two files plus a subdirectory holding three files gives 5.
        /// Unlike the download and delete walkers it skips no "LOCAL" entries and checks no names,
        /// and it restores the current directory after each descent.
        /// </summary>
        public int ftpGetFileCount()
        {

            //FTP Request 생성 & FTP 파일 리스트 받아오기


            #region Request 생성
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Proxy = null;
            #endregion Request 생성
            int size = 0;

            List<string[]> RemoteInfoArrayToPut = new List<string[]>();

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    while (sr.Peek() >= 0)
                    {
                        string listStr = sr.ReadLine();
                        string[] temp = Regex.Split(listStr, "[ ]+");
                        RemoteInfoArrayToPut.Add(temp);
                    }
                }
            }

            foreach (var Info in RemoteInfoArrayToPut)
            {

                if (Info[0][0] == 'd')
                {
                    string OldDir = Dir;
                    ChangeDir(Dir + string.Join(" ", Info.Skip(8)) + "/");
                    size += ftpGetFileCount();
                    Dir = OldDir;
                    ChangeDir(Dir);
                }
                else
                    size++;
            }
            return size;
        }



        /// <summary>
        /// Empties the current directory tree depth first. Files are deleted with FileDelete raised
        /// for each one. Each subdirectory is emptied recursively and then removed from its parent
        /// with DirRemove. Entries whose last field is "LOCAL" are kept, and DirRemove returns
        /// false for a directory that still holds them.
        /// </summary>
        public void ftpAllDelete()
        {
            //FTP Request 생성 & FTP 파일 리스트 받아오기


            #region Request 생성
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(DirUri);
            request.Credentials = Credential;
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Proxy = null;
            #endregion Request 생성


            List<string[]> RemoteInfoArrayToPut = new List<string[]>();

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {

                #region FTP 파일 리스트 받아오기
                {
                    // FTP 서버의 응답 스트림을 가져온다.
                    // StreamReader 를 통해 파일 리스트를 읽어들이고 Parsing 한다
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        while (sr.Peek() >= 0)
                        {
                            string listStr = sr.ReadLine();
                            string[] temp = Regex.Split(listStr, "[ ]+");
                            RemoteInfoArrayToPut.Add(temp);
                        }
                    }
                }
                #endregion FTP 파일 리스트 받아오기
            }

            foreach (var Info in RemoteInfoArrayToPut)
            {
                // 제조사 파일은 지우지 않고 넘어감
                if (Info[Info.Length - 1] == "LOCAL")
                    continue;

                string entryName = string.Join(" ", Info.Skip(8));
                //Directory
                if (Info[0][0] == 'd')
                {
                    string OldDir = Dir;
                    ChangeDir(Dir + entryName + "/");
                    ftpAllDelete();
                    Dir = OldDir;
                    ChangeDir(Dir);
                    // Removal waits until the walker is back in the parent, because the request is
                    // resolved against DirUri.
                    DirRemove(entryName + "/");

                }
                //File
                else
                {
                    Delete(entryName);
                    // progress add
                    if (FileDelete != null)
                    {
                        FileDelete(null, null);
                    }
                }

            }


            return;

        }
        #endregion
    }

}
