using System;
using System.IO.Pipes;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using CommonLib;

namespace DataWriterLib
{

	/// <summary>
	/// Allows applications to restrict program to a single instance only.
	/// </summary>
	public class DWSingleSoftwareInstance : SingleSoftwareInstance
	{
		[DllImport("shell32.dll", SetLastError = true)]
		static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);

		public DWSingleSoftwareInstance()
			: base()
		{

		}
		public DWSingleSoftwareInstance(string identifier)
			: base(identifier)
		{

		}
		/// <summary>
		/// When true, the handler runs on the thread pool and the caller is answered true at once,
		/// with empty output.
		/// </summary>
		public bool Async { get; set; }
		/// <summary>
		/// 0 means no limit. Otherwise listening stops once calls reaches MaxCalls, and
		/// WaitCallsEnd is released.
		/// </summary>
		public int MaxCalls { get; set; }

		private int calls = 0;
		private readonly AutoResetEvent waitEnd = new AutoResetEvent(false);

		/// <summary>
		/// Returns only after the listener stops at MaxCalls. With MaxCalls 0 it never returns.
		/// </summary>
		public void WaitCallsEnd()
		{
			waitEnd.WaitOne();
		}
		/// <summary>
		/// Passes the given arguments to the first running instance of the application.
		/// </summary>
		/// <param name="arguments">The arguments to pass.</param>
		/// <returns>Return true if the operation succeed, otherwise false.</returns>
		public bool PassArgumentsToFirstInstance(string commandline)
		{
			// Stays false when no first instance answers within the timeout or the pipe breaks.
			bool result = false;
			if (IsFirstInstance)
				throw new InvalidOperationException("This is the first instance.");

			try
			{
				using (NamedPipeClientStream client = new NamedPipeClientStream(identifier))
				using (StreamWriter writer = new StreamWriter(client))
				{
					client.Connect(200);

					writer.WriteLine(commandline);
					writer.Flush();

					// Reply protocol: the first line is "True" or "False", the second is the
					// Base64 of the UTF-8 output. Base64 keeps multi-line output on one line.
					StreamReader reader = new StreamReader(client);
					bool.TryParse(reader.ReadLine(), out result);
					var output = reader.ReadLine();
					if (!string.IsNullOrEmpty(output))
					{
						output = Encoding.UTF8.GetString(Convert.FromBase64String(output));
						Console.WriteLine(output);
					}
				}
			}
			catch (TimeoutException) { } //Server is unavailable.
			catch (IOException) { } //Pipe was broken

			return result;
		}

		/// <summary>
		/// Listens for arguments being passed from successive instances of the applicaiton.
		/// </summary>
		public void ListenForArgumentsFromSuccessiveInstances()
		{
			if (!IsFirstInstance)
				throw new InvalidOperationException("This is not the first instance.");

			ThreadPool.QueueUserWorkItem(new WaitCallback(ListenForArguments));
		}

		/// <summary>
		/// Listens for arguments on a named pipe.
		/// </summary>
		/// <param name="state">State object required by WaitCallback delegate.</param>
		private void ListenForArguments(object state)
		{
			try
			{
				// Only the current user's account may read or write the pipe.
				PipeSecurity ps = new PipeSecurity();
				SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
				ps.AddAccessRule(new PipeAccessRule(sid, PipeAccessRights.ReadWrite, AccessControlType.Allow));

				// One server instance at a time; a new one is created for each connection by the
				// requeue in finally.
				using (NamedPipeServerStream server = new NamedPipeServerStream(identifier, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None, 1024, 1024, ps))
				{
					bool result = false;
					StreamReader reader = new StreamReader(server);

					server.WaitForConnection();

					string commandLine = String.Empty;
					if (server.IsConnected)
						commandLine = reader.ReadLine();

					string output = String.Empty;

					if (Async)
					{
						// calls is only counted when this work item runs, after the reply is sent.
						ThreadPool.QueueUserWorkItem(new WaitCallback(CallOnArgumentsReceived), commandLine);

						// asynchronous result is always true
						result = true;
					}
					else
						result = CallOnArgumentsReceived(commandLine, out output);


					StreamWriter writer = new StreamWriter(server);
					writer.WriteLine(result);
					writer.WriteLine(Convert.ToBase64String(Encoding.UTF8.GetBytes(output)));
					writer.Flush();
				 }

			}
			catch (IOException)
			{
				//Pipe was broken, listen for arguments again

			}
			finally
			{
				// Runs after a broken pipe as well, so an IOException does not end listening.
				if (MaxCalls == 0 || calls < MaxCalls)
					ThreadPool.QueueUserWorkItem(new WaitCallback(ListenForArguments));
				else
					waitEnd.Set();
			}
		}

		private void CallOnArgumentsReceived(object state)
		{
			string output;
			CallOnArgumentsReceived((string)state, out output);
		}

		private bool CallOnArgumentsReceived(string arguments, out string output)
		{
			bool result=true;
			OnArgumentsReceived(arguments, out output, out result);
			calls++;
			return result;
		}

		public event EventHandler<ArgumentsReceivedEventArgs> ArgumentsReceived;

		/// <summary>
		/// With no subscriber, output and result are whatever a new ArgumentsReceivedEventArgs
		/// holds.
		/// </summary>
		private void OnArgumentsReceived(string commandeLine, out string output, out bool result)
		{
			ArgumentsReceivedEventArgs args = new ArgumentsReceivedEventArgs();
			args.CommandLine = commandeLine;
			if (ArgumentsReceived != null)
				ArgumentsReceived.Invoke(this, args);
			output = args.Output;
			result = args.Result;
		}


		/// <summary>
		/// Converts a command line to a WinMain-style array of Strings
		/// </summary>
		/// <param name="commandLine">Command line</param>
		/// <returns>Args suitable to pass to Main</returns>
		public static String[] CommandLineToArgs(String commandLine)
		{
			int argc;
			// Splits the line with the Windows quoting rules. SetLastError lets Win32Exception
			// pick up the error code.
			var argv = CommandLineToArgvW(commandLine, out argc);
			if (argv == IntPtr.Zero)
				throw new Win32Exception();
			try
			{
				var args = new string[argc];
				for (var i = 0; i < args.Length; i++)
				{
					// argv is an array of pointers; entry i sits at i * IntPtr.Size, e.g. byte 16
					// for i = 2 in a 64-bit process.
					var p = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
					args[i] = Marshal.PtrToStringUni(p);
				}

				return args;
			}
			finally
			{
				// The whole array and its strings are one block, so a single free releases
				// everything.
				Marshal.FreeHGlobal(argv);
			}
		}
	}
}
