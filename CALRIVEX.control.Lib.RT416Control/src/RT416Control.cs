using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.IO;
 
namespace CALRIVEX.control.Lib.RT416Control
{
	public class RT416Control
	{
		#region DLL IMPORT
		[DllImport("DLSDK.dll", EntryPoint="DLDVR_ControlLogin")]
		private static extern int DLDVR_ControlLogin(
			// [in] server ip address.
			string m_strIP,
			// [in] server port.
			UInt16 m_strPort,
			// [in] control password.
			string m_strPwd,
			// [in] control level, 0 for admin password, 1 for observer's.
			int level,
			// [in] user id. not implemented yet.
			int userid);
	
	
		[DllImport("DLSDK.dll", EntryPoint="DLDVR_OnlineHearBeat")]
		private static extern int DLDVR_OnlineHearBeat(
			// [ip] server ip address.
			string addr,
			// [in] server port.
			UInt16 port);


		[DllImport("DLSDK.dll", EntryPoint="DLDVR_ControlLogout")]
		private static extern int DLDVR_ControlLogout(
			// [in] login handle.
			int handle);
 

		/**
		* @fn       DLDVR_GetRecordFileList
		* @brief    retrieve record file information. 
		* @param    handle         login handle.
		* @param    channel        query channel.  0xFFFFFFFF for all channels.
		*           begin	        begin time, string format is YYYY-MM-DD hh:mm:ss.
		*           end	        end time, string format is YYYY-MM-DD hh:mm:ss.
		*           type	        video type of file.
		* @param    cb             callback function.
		* @param    cbpara         user defined parameter, which can be retrived in callback.
		*/	
		[DllImport("DLSDK.dll", EntryPoint="DLDVR_GetRecordFileList")]
		private static extern int DLDVR_GetRecordFileList(
			int handle, 
			int channel, 
			string begin, 
			string end, 
			int type,
			FileListCallBack SaveFileListProc,
			int cbpara);

		#endregion
	
		//constant define
		#region 상수 정의
		private const int HEARBEETTIMER = 3000;
		private const int HEARBEETRETRY = 20;
		private const int SUCCESS = (0);
		private const string DEFIP = "127.0.0.1";
		private const int DEFPORT = 2000;
		private const int SRHTIMER = 1000;
		private const int SRHRETRY = 60;

		private static int tcount;
		private static int count;	
		private static int errcount;

		private static int loginhandle;	

		private static System.Threading.Timer timer;

		private static string _serverip ;
		private static UInt16 _serverport;
		private static string _password;
		private static string _sResult;
		private static readonly FileListCallBack searchCallback = new FileListCallBack(cbSearch);
		#endregion

        public delegate void FileListCallBack(string ip, int channel, int i, IntPtr record, IntPtr cbpara);
		
		public RT416Control()
		{			
			_serverip = DEFIP;
			_serverport = DEFPORT;
			_sResult = null;
		}

		public string IpAddress
		{
			set
			{
				_serverip = value;
			}

		}
		public UInt16 PortNo
		{
			set
			{
				_serverport = value;
			}
		}

		public string Password
		{
			set
			{
				_password = value;

			}
		}

		public string SearchResult
		{
			get
			{
				return _sResult;
			}
		}

		//Version Too Dll
		public String Version
		{
			get
			{	

				String sversion;
				try
				{
					// Reports the file version and last-write time of the assembly holding this
					// class, not of the native library.
					FileVersionInfo fv = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
					DateTime lw = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);

					sversion = "Version=" + fv.ProductVersion + "\r\n" +
						"YYYY=" + String.Format("{0,0:D4}", lw.Year) + "\r\n" + "MM=" + String.Format("{0,0:D2}", lw.Month) + "\r\n" +
						"DD=" + String.Format("{0,0:D2}", lw.Day) + "\r\n" + "hh=" + String.Format("{0,0:D2}", lw.Hour) + "\r\n" +
						"mm=" + String.Format("{0,0:D2}", lw.Minute) + "\r\n" + "ss=" + String.Format("{0,0:D2}", lw.Second) + "\r\n";				
				}
				catch(Exception)
				{					
					// Any failure reading the file information gives null rather than an
					// exception.
					sversion = null;					
				}				
				return sversion;
			}
		}


		/// 녹화 파일 정보 검색
		/// <param name="channel"> 채널 </param>
		/// <param name="startTimeDate"> 시작 시간 </param>
		/// <param name="endTimeDate"> 종료 시간 </param>
		/// <param name="type"> 녹화 타임 </param>
		/// <param name="mode"> 보류 </param>
		/// <returns></returns>
		public int Search(long channel, string startTimeDate, string endTimeDate, long type, long mode)
		{
						
			_sResult = string.Empty;
			int lchannel;

			if (channel==0)
			{
				// Channel 0 asks for all channels by passing the low sixteen bits set.
				lchannel = 0xffff;
			}				
			else
			{
				// Channel n becomes a single bit: channel 1 gives 1, channel 3 gives 1<<2 = 4.
				// Subtraction binds tighter than the shift.
				lchannel=1<<(int)channel-1;	
			}	

			//date
			string _sdate = startTimeDate.Substring(0,4) + "-"; 
			_sdate += startTimeDate.Substring(5,2) ;
			_sdate += "-" ;
			_sdate += startTimeDate.Substring(8);			

			string _edate = endTimeDate.Substring(0,4) + "-"; 
			_edate += endTimeDate.Substring(5,2) ;
			_edate += "-" ;
			_edate += endTimeDate.Substring(8);						

			loginhandle = DLDVR_ControlLogin(_serverip, _serverport, _password, 0, 0);

			//control server connect
			if(loginhandle >= 0)
			{
				errcount = 0;

				TimerCallback tcb = new TimerCallback(hearbeat);
				// The heartbeat starts at once and repeats every three seconds for as long as the
				// session lasts.
				timer = new System.Threading.Timer(tcb, null, 0, HEARBEETTIMER);
			}	
			else
			{
				return -1;
			}
		
			// The delegate is held in a static field, so it stays alive for callbacks that arrive
			// after the method returns.
			FileListCallBack stSaveFileList = searchCallback;
			tcount = count = 0;

			//start search
			tcount = DLDVR_GetRecordFileList(loginhandle, lchannel,
				_sdate, _edate, (int)type, stSaveFileList, 0);
			//search fail
			if (tcount<0)
			{
				logout();
				return -2;
			}

			int chkcount = 0;
			// Polls once a second until every expected record has arrived, giving up after about
			// sixty seconds, so SearchResult may hold fewer lines than tcount.
			while(count < tcount)
			{
				Thread.Sleep(SRHTIMER);
				chkcount++;
				if (chkcount > SRHRETRY) 
					break;
			}
			
			logout();

			// Success is returned even when the wait timed out.
			return SUCCESS;		
		}

		

		// 콜백 함수
		private static void cbSearch(string ip, int channel, int i, IntPtr record, IntPtr cbpara)
		{
			// Each call appends one line: channel, start, end, type name and audio flag,
			// comma-separated and ending in CRLF.
			RECORD_FILE_INFO pRecord = (RECORD_FILE_INFO)Marshal.PtrToStructure(record, typeof(RECORD_FILE_INFO));

			// Fields are sbyte, so values above 127 come out negative.
			_sResult += pRecord.channel;
			_sResult += ",";
			_sResult += String.Format("{0,0:D4}", pRecord.start_date.year);
			_sResult += "/";
			_sResult += String.Format("{0,0:D2}", pRecord.start_date.month);
			_sResult += "/";
			_sResult += String.Format("{0,0:D2}", pRecord.start_date.date);
			_sResult += " ";
			_sResult += String.Format("{0,0:D2}", pRecord.start_time.hour);
			_sResult += ":";
			_sResult += String.Format("{0,0:D2}", pRecord.start_time.minute);
			_sResult += ":";
			_sResult += String.Format("{0,0:D2}", pRecord.start_time.second);
			_sResult += ",";
			_sResult += String.Format("{0,0:D4}", pRecord.end_date.year);
			_sResult += "/";
			_sResult += String.Format("{0,0:D2}", pRecord.end_date.month);
			_sResult += "/";
			_sResult += String.Format("{0,0:D2}", pRecord.end_date.date);
			_sResult += " ";
			_sResult += String.Format("{0,0:D2}", pRecord.end_time.hour);
			_sResult += ":";
			_sResult += String.Format("{0,0:D2}", pRecord.end_time.minute);
			_sResult += ":";
			_sResult += String.Format("{0,0:D2}", pRecord.end_time.second);
			_sResult += ",";

			// Type codes other than 1, 2, 4, 5 and 6 are written as UNKOWN.
			switch(pRecord.video_type)
			{			
			case 1:
				_sResult += "MAN";
				break;

			case 2:
				_sResult += "SCH";
				break;

			case 4:	
				_sResult += "TRM";
				break;

			case 5:
				_sResult += "VMD";
				break;		

			case 6:	
				_sResult += "COM";
				break;
			
			default:
				_sResult += "UNKOWN";
				break;

			}
		
			_sResult += ",";
			_sResult += pRecord.has_audio.ToString();

			_sResult += "\r\n";

			// Search compares this with the total returned by the list request to know when it is
			// done.
			count++;		
		}

		//send to on-line signal 
		private void hearbeat(object o)
		{
			int rs;			
			
			rs = DLDVR_OnlineHearBeat(_serverip, _serverport);
			
			if(rs == 0)
			{
				errcount=0;
			}
			else
			{
				errcount++;				
			}

			// Twenty failures in a row, about sixty seconds at the three-second interval, end the
			// session.
			if(errcount >= HEARBEETRETRY)
			{
				logout();
			}
		}


		//logout
		private void logout()
		{
			DLDVR_ControlLogout(loginhandle);
			// Stops the heartbeat; the timer object itself stays in place and is replaced on the
			// next Search.
			timer.Change(-1,-1);
		}


	}//CLASS
}//namespace
