/*
 * Declares the contract for a remote file-transfer client: Connect takes a URI and credentials and
 * reports its outcome as an FtpConnectionResults value, the other members transfer, check and
 * delete remote files and folders, and three events signal uploads, deletions and downloads.
 */
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    /// <summary>
    /// 연결 에러 내용 
    /// </summary>
    public enum FtpConnectionResults
    {
        /// <summary>
        /// Success is the first member, so it is this enum's default value (0).
        /// </summary>
        Success, CanNotLogIn, ConnectionError, ServiceNotAvailable
    };

    public interface IFileTransferClass
    {
        /// <summary>
        /// 접속 결과 
        /// </summary>
        FtpConnectionResults Connect(string _uri, string user, string pass);

        /// <summary>
        /// 접속 종료
        /// </summary>
        void Disconnect();

        /// <summary>
        /// 접속상태 리턴
        /// </summary>
        bool IsConnected();

        /// <summary>
        /// 폴더 변경 
        /// </summary>
        void ChangeDir(string dir);

        /// <summary>
        /// 파일 받기 
        /// </summary>
        bool DownLoad(string ftpFileName, string localFileName);

        /// <summary>
        /// Parameters follow DownLoad's order: remote name first, local name second.
        /// </summary>
        bool UpLoad(string ftpFileName, string localFileName);

        void UploadAllFile(string rootdir);

        void DownloadAllFile(string rootdir);

        bool Delete(string ftpFileName);

        bool DirRemove(string ftpDirName);

        void CreateDirectory(string DirName);

        bool ftpFileExists(string ftpFileName);

        bool ftpDirExists(string ftpDirName);

        /// <summary>
        /// No path is passed, so the caller does not choose which location is counted.
        /// </summary>
        int ftpGetFileCount();

        void ftpAllDelete();

        event EventHandler FileUpLoad;
        event EventHandler FileDelete;
        event EventHandler FileDownload;
    }
}
