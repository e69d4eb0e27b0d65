/*
 * Moves files to and from a device over SFTP using SSH.NET and starts a reboot command over SSH.
 * Connect opens the client, stores the credentials and changes into /mnt/data/hmi/; other members
 * return early unless the Connected flag is set, and work relative to the client's remote working
 * directory. The recursive walkers go depth-first by changing into each child folder and back out
 * with "..". They raise FileUpLoad, FileDownload or FileDelete once per file so callers can show
 * progress. Most failures are logged and returned as false or dropped, while Connect and
 * Disconnect rethrow unexpected exceptions.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.IO;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class SftpClass : IFileTransferClass
    {
        private string host = "";
        /// <summary>
        /// Starting remote folder that Connect changes into; all relative names in later calls
        /// resolve from here or from wherever ChangeDir moved.
        /// </summary>
        private string remoteDirectory = "/mnt/data/hmi/";
        private string username;
        private string password;
        /// <summary>
        /// Cached copy of the remote working directory, updated only by Connect and ChangeDir. The
        /// recursive walkers change the client's directory without touching it, so it can lag
        /// behind during those walks.
        /// </summary>
        private string currentDirectory;
        private string previousDirectory;
        /// <summary>
        /// Set only after the client connects, and cleared only by a successful Disconnect; a
        /// server-side drop does not reset it.
        /// </summary>
        private bool Connected;
        private SftpClient myClient;

        public event EventHandler FileUpLoad;
        public event EventHandler FileDelete;
        public event EventHandler FileDownload;

        /// <summary>
        /// Exceptions map to results this way: authentication failure gives CanNotLogIn, a socket
        /// error gives ServiceNotAvailable, an SSH connection error gives ConnectionError, and
        /// anything else is logged as an error and rethrown. Connected is set before the directory
        /// change, so a missing remote folder rethrows with the flag already true. User, password
        /// and host are kept for ExecuteRebootCmd.
        /// </summary>
        public FtpConnectionResults Connect(string _uri, string user, string pass)
        {
            username = user;
            password = pass;
            host = _uri;
            SftpClient sftpClient = new SftpClient(host, username, password);
            myClient = sftpClient;
            try
            {
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Connection start " + remoteDirectory,
                    "User " + user
                });
                sftpClient.Connect();
                Connected = true;
                myClient.ChangeDirectory(remoteDirectory);
                currentDirectory = myClient.WorkingDirectory;
                return FtpConnectionResults.Success;
            }
            catch (SshAuthenticationException ex)
            {
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Connection error",
                    ex.Message
                });
                return FtpConnectionResults.CanNotLogIn;
            }
            catch (System.Net.Sockets.SocketException ex2)
            {
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Connection error",
                    ex2.Message
                });
                return FtpConnectionResults.ServiceNotAvailable;
            }
            catch (SshConnectionException ex3)
            {
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Connection error",
                    ex3.Message
                });
                return FtpConnectionResults.ConnectionError;
            }
            catch (Exception ex4)
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    "Connection error",
                    ex4.Message
                });
                throw;
            }
        }
        /// <summary>
        /// Returns silently when not connected. If the disconnect throws, the flag stays true
        /// because the rethrow skips the reset.
        /// </summary>
        public void Disconnect()
        {
            if (!Connected)
            {
                return;
            }
            try
            {
                SftpClient sftpClient = myClient;
                if (sftpClient != null)
                {
                    sftpClient.Disconnect();
                }
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Connection end"
                });
            }
            catch (Exception ex)
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    "Connection end",
                    ex.Message
                });
                throw;
            }
            Connected = false;
        }
        public bool IsConnected()
        {
            return Connected;
        }

        /// <summary>
        /// "./" is treated as the parent folder, which is how UploadAllFile steps back up. On
        /// failure the error is logged and currentDirectory keeps its old value, and UploadAllFile
        /// compares against that value to spot a failed change.
        /// </summary>
        public void ChangeDir(string dir)
        {
            if (!Connected)
            {
                return;
            }
            try
            {
                previousDirectory = myClient.WorkingDirectory;
                if (dir == "./")
                {
                    myClient.ChangeDirectory("..");
                }
                else
                {
                    myClient.ChangeDirectory(dir);
                }
                currentDirectory = myClient.WorkingDirectory;
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Change working directory",
                    "Old Uri " + previousDirectory,
                    "New Uri " + currentDirectory
                });
            }
            catch (Exception ex)
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    ex.Message,
                    "Uri " + dir
                });
            }
        }
        /// <summary>
        /// The local file is opened before the remote check. When the remote file is missing, an
        /// absent local file is left behind empty and an existing one is left unchanged.
        /// SetLength(0) runs only on the success path, so a longer old file is cut before the new
        /// contents are written.
        /// </summary>
        public bool DownLoad(string ftpFileName, string localFileName)
        {
            if (!Connected)
            {
                return false;
            }
            try
            {
                using (Stream stream = File.OpenWrite(localFileName))
                {
                    if (myClient.Exists(ftpFileName))
                    {
                        stream.SetLength(0);
                        myClient.DownloadFile(ftpFileName, stream, null);
                        LogClass.LOG(LogClass.LogType.Normal, new string[]
                        {
                            "Reading...",
                            "LocalPath\t" + localFileName,
                            "FTPPath\t" + currentDirectory + "/" + ftpFileName
                        });
                        return true;
                    }
                    LogClass.LOG(LogClass.LogType.Error, new string[]
                    {
                        "No files in server",
                        "Path\t" + currentDirectory + "/" + ftpFileName
                    });
                    return false;
                }
            }
            catch (Exception)
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    "Error reading file",
                    "LocalPath\t" + localFileName,
                    "FTPPath\t" + currentDirectory + "/" + ftpFileName
                });
            }
            return false;
        }
        /// <summary>
        /// Overwrites an existing remote file. After upload, names ending in ".sh" or "Cross" get
        /// their permissions changed. Any exception, including one from the permission call, is
        /// logged and returns false, even though the data may already be on the server.
        /// </summary>
        public bool UpLoad(string ftpFileName, string localFileName)
        {
            if (!Connected)
            {
                return false;
            }
            if (!File.Exists(localFileName))
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    "Can not find file to write",
                    "Path\t" + localFileName
                });
                return false;
            }
            try
            {
                using (Stream stream = File.OpenRead(localFileName))
                {
                    myClient.UploadFile(stream, ftpFileName, true, null);
                    if (ftpFileName.EndsWith(".sh") || ftpFileName.EndsWith("Cross"))
                    {
                        myClient.ChangePermissions(ftpFileName, 777);
                    }
                    LogClass.LOG(LogClass.LogType.Normal, new string[]
                    {
                        "Writing...",
                        "LocalPath\t" + localFileName,
                        "FTPPath\t" + currentDirectory + "/" + ftpFileName
                    });
                    return true;
                }
            }
            catch
            {
                LogClass.LOG(LogClass.LogType.Error, new string[]
                {
                    "Error writing file",
                    "LocalPath\t" + localFileName,
                    "FTPPath\t" + currentDirectory + "/" + ftpFileName
                });
                return false;
            }
        }
        /// <summary>
        /// For each local subfolder the remote twin is created if missing, entered, filled by
        /// recursion, and left again through ChangeDir("./"). Files go after the subfolders, with
        /// FileUpLoad raised after every attempt, failed ones too, and a 50 ms pause between files.
        /// The method never checks Connected, so when disconnected every subfolder is skipped and
        /// each file still raises the event.
        /// </summary>
        public void UploadAllFile(string rootdir)
        {
            foreach (string localDir in Directory.GetDirectories(rootdir))
            {
                // The trailing slash goes into the remote names for CreateDirectory and ChangeDir,
                // while the existence check uses the bare folder name.
                string remoteDir = Path.GetFileName(localDir) + "/";
                if (!this.ftpDirExists(Path.GetFileName(localDir)))
                {
                    CreateDirectory(remoteDir);
                }
                string before = currentDirectory;
                ChangeDir(remoteDir);
                // An unchanged directory means ChangeDir failed, for example because the folder
                // could not be created, so the subtree is skipped rather than uploaded into the
                // parent.
                if (currentDirectory == before)
                {
                    continue;
                }
                UploadAllFile(localDir);
                ChangeDir("./");
            }
            foreach (string localFile in Directory.GetFiles(rootdir))
            {
                UpLoad(Path.GetFileName(localFile), localFile);
                EventHandler fileUpLoad = FileUpLoad;
                fileUpLoad?.Invoke(null, null);
                System.Threading.Thread.Sleep(50);
            }
        }
        /// <summary>
        /// Mirrors the remote working folder into rootdir. Names starting with "." are skipped,
        /// which also drops the "." and ".." entries, and so are names that are not valid Windows
        /// file names. A local folder is created only when a file is written into it, so empty
        /// remote folders produce nothing. Any exception ends the whole walk silently and can leave
        /// the remote working directory inside a subfolder.
        /// </summary>
        public void DownloadAllFile(string rootdir)
        {
            if (Connected)
            {
                try
                {
                    foreach (var item in myClient.ListDirectory(myClient.WorkingDirectory))
                    {
                        string name = item.Name;
                        if (!name.StartsWith("."))
                        {
                            if (item.IsDirectory)
                            {
                                myClient.ChangeDirectory(item.Name);
                                DownloadAllFile(Path.Combine(rootdir, name));
                                myClient.ChangeDirectory("..");
                            }
                            else
                            {
                                if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                                {
                                    continue;
                                }
                                if (!Directory.Exists(rootdir))
                                {
                                    Directory.CreateDirectory(rootdir);
                                }
                                // File.Create truncates an existing local file, so an interrupted
                                // download leaves a partial file.
                                using (Stream stream = File.Create(Path.Combine(rootdir, name)))
                                {
                                    myClient.DownloadFile(name, stream, null);
                                    EventHandler fileDownload = FileDownload;
                                    fileDownload?.Invoke(null, null);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns false when not connected or when the delete throws; failures are not logged.
        /// </summary>
        public bool Delete(string ftpFileName)
        {
            if (Connected)
            {
                try
                {
                    myClient.Delete(ftpFileName);
                    LogClass.LOG(LogClass.LogType.Normal, new string[]
                    {
                        "Delete file",
                        "Path\t" + currentDirectory + "/" + ftpFileName
                    });
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }
        public bool DirRemove(string ftpDirName)
        {
            if (!Connected)
            {
                return false;
            }
            try
            {
                myClient.Delete(ftpDirName);
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Delete directory",
                    "Path\t" + currentDirectory + "/" + ftpDirName
                });
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Failures are ignored, so callers learn of them only indirectly, as UploadAllFile does
        /// through ChangeDir.
        /// </summary>
        public void CreateDirectory(string DirName)
        {
            if (!Connected)
            {
                return;
            }
            try
            {
                myClient.CreateDirectory(DirName);
                LogClass.LOG(LogClass.LogType.Normal, new string[]
                {
                    "Create directory",
                    "Path\t" + currentDirectory + "/" + DirName
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Inside the not-connected branch Connected is false, so the last return always gives
        /// false.
        /// </summary>
        public bool ftpFileExists(string ftpFileName)
        {
            if (Connected)
            {
                try
                {
                    return myClient.Exists(ftpFileName);
                }
                catch
                {
                    return false;
                }
            }
            return Connected;
        }
        /// <summary>
        /// Uses the same Exists check as ftpFileExists, so a regular file with the given name also
        /// counts as present.
        /// </summary>
        public bool ftpDirExists(string ftpDirName)
        {
            if (Connected)
            {
                try
                {
                    return myClient.Exists(ftpDirName);
                }
                catch
                {
                    return false;
                }
            }
            return Connected;
        }
        /// <summary>
        /// Counts files in the whole tree below the remote working folder, skipping dot names. An
        /// exception at any level stops counting at that level, so the result is the partial count
        /// gathered so far.
        /// </summary>
        public int ftpGetFileCount()
        {
            int num = 0;
            if (Connected)
            {
                try
                {
                    foreach (var item in myClient.ListDirectory(myClient.WorkingDirectory))
                    {
                        string name = item.Name;
                        if (!name.StartsWith("."))
                        {
                            if (item.IsDirectory)
                            {
                                myClient.ChangeDirectory(item.Name);
                                num += ftpGetFileCount();
                                myClient.ChangeDirectory("..");
                            }
                            else
                            {
                                num++;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return num;
        }
        /// <summary>
        /// Empties the remote working folder depth-first: each subfolder is cleared, left with
        /// "..", and then removed. FileDelete fires per file only, not per folder, and the starting
        /// folder itself is kept. Errors end the walk silently.
        /// </summary>
        public void ftpAllDelete()
        {
            if (Connected)
            {
                try
                {
                    foreach (var item in myClient.ListDirectory(myClient.WorkingDirectory))
                    {
                        string name = item.Name;
                        if (!name.StartsWith("."))
                        {
                            if (item.IsDirectory)
                            {
                                myClient.ChangeDirectory(item.Name);
                                ftpAllDelete();
                                myClient.ChangeDirectory("..");
                                myClient.DeleteDirectory(item.Name);
                            }
                            else
                            {
                                myClient.DeleteFile(item.Name);
                                EventHandler fileDelete = FileDelete;
                                fileDelete?.Invoke(null, null);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// The command is a plain reboot unless /tmp/eblwebinst/ exists; then it waits 10 seconds
        /// and runs autoexec.sh from that folder. When not connected, a separate SFTP session is
        /// opened with the stored credentials just for this check, outside any try, so its errors
        /// propagate to the caller. The SSH command is started asynchronously and the session is
        /// disconnected right away, so Result holds only output that arrived before then. True
        /// means the command was started and logged, and SSH failures are logged and give false.
        /// </summary>
        public bool ExecuteRebootCmd()
        {
            string cmd = "sudo reboot";
            if (!Connected)
            {
                using (SftpClient sftpClient = new SftpClient(host, username, password))
                {
                    sftpClient.Connect();
                    if (sftpClient.Exists("/tmp/eblwebinst/"))
                    {
                        cmd = "sudo sleep 10 && sudo /tmp/eblwebinst/autoexec.sh";
                    }
                    sftpClient.Disconnect();
                }
            }
            else
            {
                if (myClient.Exists("/tmp/eblwebinst/"))
                {
                    cmd = "sudo sleep 10 && sudo /tmp/eblwebinst/autoexec.sh";
                }
            }

            using (SshClient sshClient = new SshClient(host, username, password))
            {
                try
                {
                    sshClient.Connect();
                    SshCommand sshCommand = sshClient.CreateCommand(cmd);
                    sshCommand.BeginExecute();
                    sshClient.Disconnect();
                    sshCommand.CancelAsync();
                    string obj = sshCommand.Result;
                    LogClass.LOG(LogClass.LogType.Normal, new string[] { "Execute command", "cmd\t" + cmd + " " + obj });
                    return true;
                }
                catch (Exception ex)
                {
                    LogClass.LOG(LogClass.LogType.Normal, new string[] { "Execute command", "cmd\t" + ex.Message });
                }
            }
            return false;
        }
    }
}
