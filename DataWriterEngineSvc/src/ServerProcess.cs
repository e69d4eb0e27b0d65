using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataWriterLib;
using DataWriterLib.Process;
using DataWriterReaderLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// An encoding process the server runs for stations: the engine's EncodingProcessController on a task (or on
    /// a token's records), encoding on the readers of the sessions that follow it, with a RemoteEncodingProcessView
    /// that tells those sessions. It stays known until it ends or is canceled.
    /// </summary>
    public class ServerProcess
    {
        private static readonly ConcurrentDictionary<string, ServerProcess> processes = new ConcurrentDictionary<string, ServerProcess>();

        private readonly List<ServerSession> sessions = new List<ServerSession>();

        private ServerProcess(EncodingTask task, string token, ServerSession session)
        {
            Controller = new EncodingProcessController();
            View = new RemoteEncodingProcessView(Process.UniqueId, SessionIds);
            Controller.SetProcessView(View);
            Process.CurrentTask = task;
            Process.Token = token;
            Process.GlobalSession = session.Session;
            Process.EncodingProcessEnded += (s, e) => End("The encoding process has ended.");
            Process.EncodingProcessCanceled += (s, e) => End("The encoding process was canceled.");
        }

        public EncodingProcessController Controller { get; private set; }
        public RemoteEncodingProcessView View { get; private set; }

        public EncodingProcess Process
        {
            get { return Controller.Process; }
        }

        public string Id
        {
            get { return Process.UniqueId; }
        }

        /// <summary>Starts a process of the task (with the token's records when a token is given) for the session.</summary>
        public static ServerProcess Start(ServerSession session, EncodingTask task, string token, Action<EncodingProcess> start)
        {
            var process = new ServerProcess(task, token, session);
            processes[process.Id] = process;
            try
            {
                process.Attach(session);
                start(process.Process);
            }
            catch (Exception)
            {
                processes.TryRemove(process.Id, out process);
                throw;
            }
            return process;
        }

        public static ServerProcess Get(string processId)
        {
            ServerProcess process = null;
            if (!string.IsNullOrEmpty(processId))
                processes.TryGetValue(processId, out process);
            return process;
        }

        /// <summary>The running process of the task (not of a token).</summary>
        public static ServerProcess OfTask(long taskId)
        {
            return processes.Values.FirstOrDefault(p => p.Process.Token == null && p.Process.CurrentTask.Identifier == taskId);
        }

        public static ServerProcess OfToken(string token)
        {
            return processes.Values.FirstOrDefault(p => p.Process.Token != null && p.Process.Token == token);
        }

        /// <summary>The processes the session follows.</summary>
        public static ServerProcess[] Of(ServerSession session)
        {
            return processes.Values.Where(p => p.Follows(session)).ToArray();
        }

        public static void DetachAll(ServerSession session)
        {
            foreach (var process in Of(session))
                process.Detach(session);
        }

        public bool Follows(ServerSession session)
        {
            lock (sessions)
                return sessions.Contains(session);
        }

        public string[] SessionIds()
        {
            lock (sessions)
                return sessions.Select(s => s.Id).ToArray();
        }

        /// <summary>The session follows the process: its readers encode for it, and it is asked what the process waits on.</summary>
        public void Attach(ServerSession session)
        {
            lock (sessions)
            {
                if (sessions.Contains(session))
                    return;
                sessions.Add(session);
            }
            AddDevices(Devices(session));
            View.Replay();
        }

        /// <summary>The session leaves the process with its readers; the last one stops it when the server is set so.</summary>
        public void Detach(ServerSession session)
        {
            bool last;
            lock (sessions)
            {
                if (!sessions.Remove(session))
                    return;
                last = sessions.Count == 0;
            }
            RemoveDevices(Devices(session));
            if (last && DWServerConfiguration.GetSingletonInstance().AutoStopProcessIfNoClient && !Process.IsEnded && !Process.IsCanceled)
                Process.Cancel();
        }

        private static IEncodingDevice[] Devices(ServerSession session)
        {
            lock (session.Devices)
                return session.Devices.ToArray<IEncodingDevice>();
        }

        /// <summary>Readers join the process and the record being encoded.</summary>
        public void AddDevices(IList<IEncodingDevice> devices)
        {
            Process.AddDevices(devices);
            var record = Process.GetProcessRecord(string.Empty);
            if (record != null)
            {
                foreach (var device in devices)
                    record.AddDevice(device);
            }
        }

        public void RemoveDevices(IList<IEncodingDevice> devices)
        {
            var record = Process.GetProcessRecord(string.Empty);
            foreach (var device in devices)
            {
                if (record != null)
                    record.RemoveDevice(device);
                Process.RemoveDevice(device);
            }
        }

        /// <summary>Stops the process: the stations that follow it are asked first, as the controller does.</summary>
        public void Stop()
        {
            if (SessionIds().Length == 0)
                Process.Cancel();
            else
                Task.Run(() => Controller.CancelProcess());
        }

        private void End(string message)
        {
            ServerProcess process;
            processes.TryRemove(Id, out process);
            View.Answers.Fail(message, true);
        }
    }
}
