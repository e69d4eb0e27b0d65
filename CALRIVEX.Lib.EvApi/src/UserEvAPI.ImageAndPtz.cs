/*
 * Provides image capture, image saving, clearing, picture positioning, sync-time storage, camera
 * index/ID translation, PTZ control and audio selection for the UserEvAPI control, all on the
 * library session in evHandle. When MonitorInfoList is empty, the methods work on the control's
 * own window with EVAPI_GetDib. Otherwise they act on the list entry whose BaseInfo.Current is
 * set, using its CameraID or WindowHandle. SnapShot and SaveImage share the unmanaged
 * BitmapBuffer, resizing it to each frame. Most public methods first re-run themselves on the
 * control's UI thread through Invoke, and they report failures through setEventError, returning
 * its value as their status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using USER32 = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
	public partial class UserEvAPI : UserControl
	{
		/// <summary>
		/// Returns a new bitmap holding the current frame, or null when the session is closed, no
		/// frame is available, a library call fails or an exception is thrown.
		/// </summary>
		public Bitmap SnapShot()
		{
			try
			{
				// Calls from other threads are marshalled to the thread that owns the control, and
				// that call's result is passed back.
				if (base.InvokeRequired)
				{
					return (Bitmap)base.Invoke(new Func<Bitmap>(SnapShot));
				}
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.SnapShot()");
				if (evHandle == IntPtr.Zero)
				{
					setEventError(ErrorType.NotOpenedYet, "[SnapShot]");
					return null;
				}
				dib_header_t header = default(dib_header_t);
				int dibSize = 0;
				uint CameraID = 0;
				// The size query passes a null buffer of length 0. A positive return is the byte
				// size to allocate, a negative one is a failure, and the same call is repeated
				// below with a real buffer.
				if (MonitorInfoList.Count < 1)
				{
					dibSize = Library.EVAPI_GetDib(evHandle, IntPtr.Zero, 0u, ref header);
				}
				else
				{
					// Only the monitor marked Current is captured. If no entry is Current, dibSize
					// stays 0 and the method returns null without raising an error.
					for (int i = 0; i < MonitorInfoList.Count; i++)
					{
						MonitorInfoInternal monitorInfoInternal = MonitorInfoList[i];
						if (monitorInfoInternal.BaseInfo.Current)
						{
							CameraID = monitorInfoInternal.BaseInfo.CameraID;
							dibSize = Library.EVAPI_GetDibEx(evHandle, CameraID, IntPtr.Zero, 0u, ref header);
							break;
						}
					}
				}
				if (dibSize > 0)
				{
					// BitmapBuffer is kept between calls and resized to each frame's size, so the
					// unmanaged block is shared with SaveImage's capture paths.
					if (BitmapBuffer == IntPtr.Zero)
					{
						BitmapBuffer = Marshal.AllocHGlobal(dibSize);
					}
					else
					{
						BitmapBuffer = Marshal.ReAllocHGlobal(BitmapBuffer, (IntPtr)dibSize);
					}
					int dibResult = 0;
					if (MonitorInfoList.Count < 1)
					{
						dibResult = Library.EVAPI_GetDib(evHandle, BitmapBuffer, (uint)dibSize, ref header);
					}
					else
					{
						dibResult = Library.EVAPI_GetDibEx(evHandle, CameraID, BitmapBuffer, (uint)dibSize, ref header);
					}
					if (dibResult == 0)
					{
						// The pixels are copied out of BitmapBuffer, so the returned bitmap stays
						// valid when a later capture reallocates or overwrites that buffer. The stride
						// of width * 3 assumes packed 24-bit rows; for example, a width of 640
						// gives a stride of 1920 bytes. The header height is negated, so a
						// negative header value becomes a positive bitmap height.
						Bitmap copy = new Bitmap(header.width, -1 * header.height, PixelFormat.Format24bppRgb);
						using (Bitmap source = new Bitmap(header.width, -1 * header.height, header.width * 3, PixelFormat.Format24bppRgb, BitmapBuffer))
						using (Graphics graphics = Graphics.FromImage(copy))
						{
							graphics.DrawImage(source, 0, 0, source.Width, source.Height);
						}
						return copy;
					}
					if (dibSize < 0)
					{
						setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
						return null;
					}
					return null;
				}
				// A zero size query result returns null without raising an error.
				if (dibSize < 0)
				{
					setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
					return null;
				}
				return null;
			}
			catch (Exception ex)
			{
				// Any exception, including one from Invoke or bitmap construction, is reported and
				// turned into a null result.
				setEventError(ErrorType.Exception, ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Writes the current frame to FileName, choosing BMP or JPEG by extension, and returns 0
		/// on success or the value from setEventError on a failure.
		/// </summary>
		public int SaveImage(string FileName)
		{
			try
			{
				if (base.InvokeRequired)
				{
					return (int)base.Invoke(new Func<string, int>(SaveImage), FileName);
				}
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.SaveImage(" + FileName + ")");
				if (evHandle == IntPtr.Zero)
				{
					return setEventError(ErrorType.NotOpenedYet, "[SaveImage]");
				}
				// A null FileName throws here and is reported through the catch block as an
				// Exception error.
				if (FileName.Length < 1)
				{
					return setEventError(ErrorType.ParameterError, "Filename is empty.");
				}
				if (System.IO.Path.GetExtension(FileName).Length < 1)
				{
					return setEventError(ErrorType.ParameterError, "Not found file ext. [" + FileName + "]");
				}
				int result = 0;
				// A bare name such as "shot.bmp" has an empty directory part. Directory.Exists
				// returns false for it, so the caller must pass a path that includes its
				// directory.
				string directoryName = System.IO.Path.GetDirectoryName(FileName);
				string extension = System.IO.Path.GetExtension(FileName);
				if (!Directory.Exists(directoryName))
				{
					return setEventError(ErrorType.DirectoryNotExist, "[" + directoryName + "]");
				}
				// The old file is removed before any capture, so a later failure leaves no file at
				// that path.
				if (File.Exists(FileName))
				{
					File.Delete(FileName);
				}
				// Extensions are compared exactly, so ".BMP" matches neither branch.
				if (extension == ".bmp")
				{
					// With no monitors, the library writes the file itself. A return of 1 is
					// treated as failure, and any other value as success.
					if (MonitorInfoList.Count < 1)
					{
						result = Library.EVAPI_SaveDib(evHandle, FileName);
						if (result == 1)
						{
							return setEventError(ErrorType.APIError, "[EVAPI_SaveDib]");
						}
						return 0;
					}
					// Only the Current monitor is saved. If none is Current, the loop ends and 0
					// is returned with nothing written.
					for (uint monitorIndex = 0u; monitorIndex < MonitorInfoList.Count; monitorIndex++)
					{
						MonitorInfoInternal monitorInfoInternal = MonitorInfoList[(int)monitorIndex];
						if (monitorInfoInternal.BaseInfo.Current)
						{
							Bitmap bitmap = null;
							dib_header_t header = default(dib_header_t);
							int dibSize = 0;
							result = Library.EVAPI_GetDibEx(evHandle, monitorInfoInternal.BaseInfo.CameraID, IntPtr.Zero, 0u, ref header);
							if (result > 0)
							{
								dibSize = result;
								if (BitmapBuffer == IntPtr.Zero)
								{
									BitmapBuffer = Marshal.AllocHGlobal(dibSize);
								}
								else
								{
									BitmapBuffer = Marshal.ReAllocHGlobal(BitmapBuffer, (IntPtr)dibSize);
								}
								int dibResult = Library.EVAPI_GetDibEx(evHandle, monitorInfoInternal.BaseInfo.CameraID, BitmapBuffer, (uint)dibSize, ref header);
								if (dibResult == 0)
								{
									// This bitmap reads pixels straight from BitmapBuffer without
									// copying them, so it is saved before the buffer can be
									// reused.
									bitmap = new Bitmap(header.width, -1 * header.height, header.width * 3, PixelFormat.Format24bppRgb, BitmapBuffer);
								}
								else
								{
									return setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
								}
							}
							else if (result < 0)
							{
								return setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
							}
							if (bitmap != null)
							{
								bitmap.Save(FileName, ImageFormat.Bmp);
							}
							bitmap = null;
							break;
						}
					}
					return 0;
				}
				// The JPEG branch runs the same two-pass size query and fill as SnapShot, choosing
				// EVAPI_GetDib or EVAPI_GetDibEx by whether monitors are registered.
				if (extension == ".jpg" || extension == ".jpeg" || extension == ".jpe" || extension == ".jfif" || extension == ".jfi" || extension == ".jif")
				{
					Bitmap image = null;
					dib_header_t header2 = default(dib_header_t);
					int dibSize = 0;
					uint CameraID = 0u;
					if (MonitorInfoList.Count < 1)
					{
						result = Library.EVAPI_GetDib(evHandle, IntPtr.Zero, 0u, ref header2);
					}
					else
					{
						for (int i = 0; i < MonitorInfoList.Count; i++)
						{
							MonitorInfoInternal monitor = MonitorInfoList[i];
							if (monitor.BaseInfo.Current)
							{
								CameraID = monitor.BaseInfo.CameraID;
								result = Library.EVAPI_GetDibEx(evHandle, CameraID, IntPtr.Zero, 0u, ref header2);
								break;
							}
						}
					}
					if (result > 0)
					{
						dibSize = result;
						if (BitmapBuffer == IntPtr.Zero)
						{
							BitmapBuffer = Marshal.AllocHGlobal(dibSize);
						}
						else
						{
							BitmapBuffer = Marshal.ReAllocHGlobal(BitmapBuffer, (IntPtr)dibSize);
						}
						int dibResult = 0;
						if (MonitorInfoList.Count < 1)
						{
							dibResult = Library.EVAPI_GetDib(evHandle, BitmapBuffer, (uint)dibSize, ref header2);
						}
						else
						{
							dibResult = Library.EVAPI_GetDibEx(evHandle, CameraID, BitmapBuffer, (uint)dibSize, ref header2);
						}
						if (dibResult == 0)
						{
							image = new Bitmap(header2.width, -1 * header2.height, header2.width * 3, PixelFormat.Format24bppRgb, BitmapBuffer);
						}
						else
						{
							return setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
						}
					}
					else if (result < 0)
					{
						return setEventError(ErrorType.APIError, "[EVAPI_GetDib]");
					}
					// The image stays null when the size query returned 0, for example when no
					// monitor is Current, and the method still returns 0.
					if (image != null)
					{
						image.Save(FileName, ImageFormat.Jpeg);
					}
					image = null;
					return 0;
				}
				// Any other extension returns 0 without writing a file.
				return 0;
			}
			catch (Exception ex)
			{
				return setEventError(ErrorType.Exception, ex.ToString());
			}
		}

		/// <summary>
		/// Paints the display window black: the control itself when no monitors are registered,
		/// otherwise the Current monitor's window. If no entry is Current, 0 is returned and
		/// nothing is painted.
		/// </summary>
		public int ClearImage()
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<int>(ClearImage));
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.ClearImage()");
			if (MonitorInfoList.Count < 1)
			{
				return ClearImageMain(base.Handle);
			}
			for (int i = 0; i < MonitorInfoList.Count; i++)
			{
				MonitorInfoInternal monitorInfoInternal = MonitorInfoList[i];
				if (monitorInfoInternal.BaseInfo.Current)
				{
					return ClearImageMain(monitorInfoInternal.BaseInfo.WindowHandle);
				}
			}
			return 0;
		}

		/// <summary>
		/// Fills the window's whole client rectangle with the stock black brush through a device
		/// context from GetDC, released by ReleaseDC after a successful fill. Returns 0 on success.
		/// </summary>
		private int ClearImageMain(IntPtr WindowHandle)
		{
			IntPtr dC = USER32.GetDC(WindowHandle);
			if (dC == IntPtr.Zero)
			{
				return setEventError(ErrorType.APIError, "[GetDC]");
			}
			bool clientRect = USER32.GetClientRect(WindowHandle, out USER32.RECT lpRect);
			IntPtr stockObject = USER32.GetStockObject(USER32.StockObjects.BLACK_BRUSH);
			if (stockObject == IntPtr.Zero)
			{
				return setEventError(ErrorType.APIError, "[GetStockObject]");
			}
			int fillResult = USER32.FillRect(dC, ref lpRect, stockObject);
			if (fillResult == 0)
			{
				return setEventError(ErrorType.APIError, "[FillRect]");
			}
			USER32.ReleaseDC(WindowHandle, dC);
			return 0;
		}

		/// <summary>
		/// Computes the inclusive pixel rectangle that the frame occupies when scaled to fit the
		/// window with its aspect ratio kept, centred on the spare axis. The rectangle is stored on
		/// the Current monitor entry, or on the control's own fields when there is none. This
		/// method does not marshal to the UI thread.
		/// </summary>
		public int GetPicturePosition()
		{
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetPicturePosition()");
			try
			{
				if (evHandle == IntPtr.Zero)
				{
					return setEventError(ErrorType.NotOpenedYet, "[GetPicturePosition]");
				}
				IntPtr windowHandle = base.Handle;
				int currentIndex = -1;
				if (MonitorInfoList.Count < 1)
				{
					windowHandle = base.Handle;
				}
				else
				{
					for (int i = 0; i < MonitorInfoList.Count; i++)
					{
						MonitorInfoInternal monitorInfoInternal = MonitorInfoList[i];
						if (monitorInfoInternal.BaseInfo.Current)
						{
							currentIndex = i;
							windowHandle = monitorInfoInternal.BaseInfo.WindowHandle;
							// The Current entry's rectangle is zeroed before measuring and
							// assigned back into the list, so the list stays in step with the
							// local copy.
							monitorInfoInternal.BaseInfo.PicturePosTopX = 0;
							monitorInfoInternal.BaseInfo.PicturePosTopY = 0;
							monitorInfoInternal.BaseInfo.PicturePosBottomX = 0;
							monitorInfoInternal.BaseInfo.PicturePosBottomY = 0;
							MonitorInfoList[i] = monitorInfoInternal;
							break;
						}
					}
				}
				USER32.GetClientRect(windowHandle, out USER32.RECT lpRect);
				int topX = 0;
				int topY = 0;
				int bottomX = 0;
				int bottomY = 0;
				// These defaults apply when the size query fails. The image then has the area's
				// own ratio, and the result is the full client area.
				int imageWidth = lpRect.right - lpRect.left;
				int imageHeight = lpRect.bottom - lpRect.top;
				dib_header_t header = default(dib_header_t);
				int dibSize = 0;
				// Only the size query runs, without fetching pixels; it is used for the width and
				// height it writes into the header.
				dibSize = ((currentIndex >= 0) ? Library.EVAPI_GetDibEx(evHandle, MonitorInfoList[currentIndex].BaseInfo.CameraID, IntPtr.Zero, 0u, ref header) : Library.EVAPI_GetDib(evHandle, IntPtr.Zero, 0u, ref header));
				if (dibSize > 0)
				{
					imageWidth = header.width;
					// Math.Abs is used because the header height can be negative, as the capture
					// code's negation shows.
					imageHeight = Math.Abs(header.height);
				}
				double imageRatio = (double)imageWidth / (double)imageHeight;
				int areaWidth = lpRect.right - lpRect.left;
				int areaHeight = lpRect.bottom - lpRect.top;
				double areaRatio = (double)areaWidth / (double)areaHeight;
				if (imageRatio < areaRatio)
				{
					// Pillarbox case: an 800x600 area with a 480x640 image (ratio 0.75) gives
					// spareWidth = 800 - 600 * 0.75 = 350. topX is 175 and bottomX is 799 - 175 =
					// 624. Convert.ToInt32 rounds halves to even, so 86.5 becomes 86.
					double spareWidth = areaWidth - areaHeight * imageRatio;
					topX = Convert.ToInt32(spareWidth / 2.0);
					topY = 0;
					bottomX = areaWidth - 1 - Convert.ToInt32(spareWidth / 2.0);
					bottomY = areaHeight - 1;
				}
				else if (imageRatio > areaRatio)
				{
					// Letterbox case: an 800x600 area with a 640x360 image gives spareHeight = 600
					// - 360 * (800 / 640) = 150. topY is 75 and bottomY is 599 - 75 = 524.
					double spareHeight = (double)areaHeight - (double)imageHeight * ((double)areaWidth / (double)imageWidth);
					topX = 0;
					topY = Convert.ToInt32(spareHeight / 2.0);
					bottomX = areaWidth - 1;
					bottomY = areaHeight - 1 - Convert.ToInt32(spareHeight / 2.0);
				}
				else
				{
					// Equal ratios fill the area. Bottom-right is inclusive, so 800x600 gives
					// (0,0)-(799,599).
					topX = 0;
					topY = 0;
					bottomX = areaWidth - 1;
					bottomY = areaHeight - 1;
				}
				Trace.WriteLine("[Info]GetPicturePosition  AreaWidth:" + areaWidth + "  AreaHeight:" + areaHeight + "  imageWidth:" + imageWidth + "  PicturePosTopX:" + topX + "  PicturePosTopY:" + topY + "  PicturePosBottomX:" + bottomX + "  PicturePosBottomY:" + bottomY);
				// A negative currentIndex means the list is empty or has no Current entry, so the
				// control-level fields receive the result.
				if (currentIndex < 0)
				{
					PicturePosTopX = topX;
					PicturePosTopY = topY;
					PicturePosBottomX = bottomX;
					PicturePosBottomY = bottomY;
				}
				else
				{
					MonitorInfoInternal monitor = MonitorInfoList[currentIndex];
					monitor.BaseInfo.PicturePosTopX = topX;
					monitor.BaseInfo.PicturePosTopY = topY;
					monitor.BaseInfo.PicturePosBottomX = bottomX;
					monitor.BaseInfo.PicturePosBottomY = bottomY;
					MonitorInfoList[currentIndex] = monitor;
				}
				return 0;
			}
			catch (Exception ex)
			{
				// Only the control-level fields are reset here; a monitor entry keeps the zeros
				// written before the failure.
				PicturePosTopX = 0;
				PicturePosTopY = 0;
				PicturePosBottomX = 0;
				PicturePosBottomY = 0;
				return setEventError(ErrorType.Exception, ex.ToString());
			}
		}

		/// <summary>
		/// Records that a pause was requested, clearing the stored sync time and setting the frame
		/// speed ratio to 0. It makes no library call.
		/// </summary>
		public int MultiSyncPause()
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<int>(MultiSyncPause));
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.MultiSyncPause()");
			CalledMultiSyncPause = true;
			MultiSyncTimeString = "";
			SetFrameSpeedRatio = 0;
			return 0;
		}

		/// <summary>
		/// Stores the sync time string as given, checking only that it is non-null and non-empty.
		/// Parsing happens in String2DateTime, so a malformed value fails there, not here. isDst is
		/// only traced.
		/// </summary>
		public int MultiSyncTime(string syncTime, int isDst)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<string, int, int>(MultiSyncTime), syncTime, isDst);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.MultiSyncTime(" + syncTime + "," + isDst + ")");
			if (syncTime == null)
			{
				return setEventError(ErrorType.ParameterError, "syncTime is null.");
			}
			if (syncTime.Length < 1)
			{
				return setEventError(ErrorType.ParameterError, "syncTime is empty.");
			}
			MultiSyncTimeString = syncTime;
			return 0;
		}

		/// <summary>
		/// Returns whole seconds since UNIX_EPOCH, rounded by Convert.ToInt32: 90.4 seconds gives
		/// 90. A span beyond the Int32 range throws and yields 0 after an error is raised.
		/// </summary>
		private int DateTime2UnixTime(DateTime time)
		{
			try
			{
				TimeSpan timeSpan = time - UNIX_EPOCH;
				return Convert.ToInt32(timeSpan.TotalSeconds);
			}
			catch (Exception ex)
			{
				setEventError(ErrorType.Exception, ex.ToString());
				return 0;
			}
		}

		/// <summary>
		/// Adds the seconds to UNIX_EPOCH. A result outside DateTime's range throws, and UNIX_EPOCH
		/// is returned after the error is raised.
		/// </summary>
		public DateTime UnixTime2DateTime(long unixtime)
		{
			DateTime result;
			try
			{
				result = UNIX_EPOCH.AddSeconds((double)unixtime);
				return result;
			}
			catch (Exception ex)
			{
				setEventError(ErrorType.Exception, ex.ToString());
				result = UNIX_EPOCH;
				return result;
			}
		}

		/// <summary>
		/// Lists every camera ID in library order and returns the position of the first match, or
		/// -1 when the ID is absent. Example: IDs [7, 12, 7] give 0 for camera 7.
		/// </summary>
		public int CameraID2Index(uint CameraID)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<uint, int>(CameraID2Index), CameraID);
			}
			if (evHandle == IntPtr.Zero)
			{
				return setEventError(ErrorType.NotOpenedYet, "[CameraID2Index]");
			}
			int result = 0;
			uint cameraCount = Library.EVAPI_NumCameras(evHandle);
			List<uint> cameraIds = new List<uint>((int)cameraCount);
			for (uint index = 0u; index < cameraCount; index++)
			{
				uint item = Library.EVAPI_GetCameraId(evHandle, index);
				cameraIds.Add(item);
			}
			result = cameraIds.IndexOf(CameraID);
			cameraIds = null;
			return result;
		}

		/// <summary>
		/// Returns the library camera ID at CameraIndex, or 0 on failure. A negative index is cast
		/// to uint, so -1 becomes uint.MaxValue before the lookup.
		/// </summary>
		public uint Index2CameraID(int CameraIndex)
		{
			if (base.InvokeRequired)
			{
				return (uint)base.Invoke(new Func<int, uint>(Index2CameraID), CameraIndex);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.CameraIndex(" + CameraIndex.ToString() + ")");
			if (evHandle == IntPtr.Zero)
			{
				setEventError(ErrorType.NotOpenedYet, "[Index2CameraID]");
				return 0u;
			}
			uint cameraId = Library.EVAPI_GetCameraId(evHandle, (uint)CameraIndex);
			// uint.MaxValue is the library's failure value for an ID lookup.
			if (cameraId == uint.MaxValue)
			{
				setEventError(ErrorType.GetCameraIDError, "", new uint[1], new int[1] { CameraIndex });
				return 0u;
			}
			return cameraId;
		}

		/// <summary>
		/// Parses MultiSyncTimeString, not the argument, into a DateTime. A "U" in the string marks
		/// it as already universal: each "U" is replaced by a space in the stored field itself
		/// before parsing, and otherwise the parsed local time is converted to UTC. Parse failures
		/// return DateTime.MinValue.
		/// </summary>
		private DateTime String2DateTime(string datetimestring)
		{
			try
			{
				bool isUniversal = false;
				if (MultiSyncTimeString.IndexOf("U") >= 0)
				{
					isUniversal = true;
					MultiSyncTimeString = MultiSyncTimeString.Replace("U", " ");
				}
				DateTime dateTime = DateTime.Parse(MultiSyncTimeString);
				if (!isUniversal)
				{
					return dateTime.ToUniversalTime();
				}
				return dateTime;
			}
			catch (Exception ex)
			{
				setEventError(ErrorType.Exception, ex.ToString());
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Resolves the camera from its index, makes it the only entry in EventTargetCameraID, sets
		/// the zoom speed to 30 and sends one zoom command.
		/// </summary>
		public int Zoom(uint CameraIndex, int dir)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new DelegateZoom(Zoom), CameraIndex, dir);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Zoom(" + CameraIndex.ToString() + ")");
			if (evHandle == IntPtr.Zero)
			{
				return setEventError(ErrorType.NotOpenedYet, "[Zoom]");
			}
			uint cameraId = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
			if (cameraId == uint.MaxValue)
			{
				return setEventError(ErrorType.GetCameraIDError, "[Zoom]", new uint[1], new int[1] { (int)CameraIndex });
			}
			EventTargetCameraID.Clear();
			EventTargetCameraID.Add(cameraId);
			Library.EVAPI_PTZSetZoomSpeed(evHandle, cameraId, 30);
			EVAPI_PTZControl eVAPI_PTZControl = EVAPI_PTZControl.PanLeft;
			// dir 6 sends the PanRight enum value, dir 5 the PanLeft value, and any other dir the
			// Stop value, each cast to int for EVAPI_PTZZoom.
			switch (dir)
			{
			case 6:
				eVAPI_PTZControl = EVAPI_PTZControl.PanRight;
				break;
			case 5:
				eVAPI_PTZControl = EVAPI_PTZControl.PanLeft;
				break;
			default:
				eVAPI_PTZControl = EVAPI_PTZControl.Stop;
				break;
			}
			Library.EVAPI_PTZZoom(evHandle, cameraId, (int)eVAPI_PTZControl);
			Library.EVAPI_Select(evHandle, 10u);
			return 0;
		}

		/// <summary>
		/// Resolves the camera from its index, makes it the only entry in EventTargetCameraID, then
		/// starts or stops pan/tilt movement according to dir.
		/// </summary>
		public int PanTilt(uint CameraIndex, int dir, int speed)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new DelegatePanTilt(PanTilt), CameraIndex, dir, speed);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PanTilt(" + CameraIndex.ToString() + ")");
			if (evHandle == IntPtr.Zero)
			{
				return setEventError(ErrorType.NotOpenedYet, "[PanTilt]");
			}
			uint cameraId = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
			if (cameraId == uint.MaxValue)
			{
				return setEventError(ErrorType.GetCameraIDError, "[PanTilt]", new uint[1], new int[1] { (int)CameraIndex });
			}
			EventTargetCameraID.Clear();
			EventTargetCameraID.Add(cameraId);
			// dir 1 pans with -1, 2 pans with +1, 4 tilts with +1 and 3 tilts with -1, each after
			// setting that axis's speed. Any other value sends no command but still returns 0.
			switch (dir)
			{
			case 1:
				Library.EVAPI_PTZSetPanSpeed(evHandle, cameraId, speed);
				Library.EVAPI_PTZPan(evHandle, cameraId, -1);
				Library.EVAPI_Select(evHandle, 10u);
				break;
			case 2:
				Library.EVAPI_PTZSetPanSpeed(evHandle, cameraId, speed);
				Library.EVAPI_PTZPan(evHandle, cameraId, 1);
				Library.EVAPI_Select(evHandle, 10u);
				break;
			case 4:
				Library.EVAPI_PTZSetTiltSpeed(evHandle, cameraId, speed);
				Library.EVAPI_PTZTilt(evHandle, cameraId, 1);
				Library.EVAPI_Select(evHandle, 10u);
				break;
			case 3:
				Library.EVAPI_PTZSetTiltSpeed(evHandle, cameraId, speed);
				Library.EVAPI_PTZTilt(evHandle, cameraId, -1);
				Library.EVAPI_Select(evHandle, 10u);
				break;
			// dir 0 sends 0 to both axes without changing their speeds.
			case 0:
				Library.EVAPI_PTZPan(evHandle, cameraId, 0);
				Library.EVAPI_Select(evHandle, 10u);
				Library.EVAPI_PTZTilt(evHandle, cameraId, 0);
				Library.EVAPI_Select(evHandle, 10u);
				break;
			}
			return 0;
		}

		/// <summary>
		/// Moves the camera at CameraIndex to stored preset presetNo through EVAPI_PTZGotoPreset,
		/// after making it the sole event target.
		/// </summary>
		public int PresetSet(uint CameraIndex, uint presetNo)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new DelegatePresetSet(PresetSet), CameraIndex, presetNo);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PresetSet(" + CameraIndex.ToString() + ")");
			if (evHandle == IntPtr.Zero)
			{
				return setEventError(ErrorType.NotOpenedYet, "[PresetSet]");
			}
			uint cameraId = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
			if (cameraId == uint.MaxValue)
			{
				return setEventError(ErrorType.GetCameraIDError, "[PresetSet]", new uint[1], new int[1] { (int)CameraIndex });
			}
			EventTargetCameraID.Clear();
			EventTargetCameraID.Add(cameraId);
			Library.EVAPI_PTZGotoPreset(evHandle, cameraId, presetNo);
			Library.EVAPI_Select(evHandle, 10u);
			return 0;
		}

		/// <summary>
		/// Stores the camera's current position as preset presetNo, first naming the preset after
		/// its own decimal number, so preset 3 is named "3".
		/// </summary>
		public int PresetReg(uint CameraIndex, uint presetNo)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new DelegatePresetReg(PresetReg), CameraIndex, presetNo);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PresetSet(" + CameraIndex.ToString() + ")");
			if (evHandle == IntPtr.Zero)
			{
				return setEventError(ErrorType.NotOpenedYet, "[PresetReg]");
			}
			uint cameraId = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
			if (cameraId == uint.MaxValue)
			{
				return setEventError(ErrorType.GetCameraIDError, "[PresetReg]", new uint[1], new int[1] { (int)CameraIndex });
			}
			EventTargetCameraID.Clear();
			EventTargetCameraID.Add(cameraId);
			// presetNo is cast to int, so values above int.MaxValue become negative.
			Library.EVAPI_PTZRenamePreset(evHandle, cameraId, (int)presetNo, presetNo.ToString());
			Library.EVAPI_PTZSetPreset(evHandle, cameraId, (int)presetNo);
			Library.EVAPI_Select(evHandle, 10u);
			return 0;
		}

		/// <summary>
		/// Returns the library's audio count for the device at DeviceIndex, or a setEventError
		/// value when the session is closed, the index is out of range or the device ID lookup
		/// fails.
		/// </summary>
		public int GetNumAudios(uint DeviceIndex)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<uint, int>(GetNumAudios), DeviceIndex);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNumAudios(" + DeviceIndex.ToString() + ")");
			int result = 0;
			try
			{
				if (evHandle == IntPtr.Zero)
				{
					return setEventError(ErrorType.NotOpenedYet, "[GetNumAudios]");
				}
				if (CheckDeviceIndexRange(DeviceIndex) != 0)
				{
					return setEventError(ErrorType.ParameterError, "index is out of range. (DeviceIndex:" + DeviceIndex.ToString() + ")");
				}
				uint deviceId = Library.EVAPI_GetDeviceId(evHandle, DeviceIndex);
				// A device ID of 0 is treated as a failed lookup.
				if (deviceId == 0)
				{
					return setEventError(ErrorType.GetDeviceIDError, "");
				}
				uint audioCount = Library.EVAPI_NumAudios(evHandle, (int)deviceId);
				return (int)audioCount;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNumAudios  Exception caught. [" + ex.ToString() + "] ");
				return setEventError(ErrorType.Exception, ex.ToString());
			}
		}

		/// <summary>
		/// Builds an AudioInfo for one audio stream of a device after checking both indexes and
		/// resolving the device ID and audio ID. Returns null on any failure.
		/// </summary>
		public AudioInfo GetAudioInfo(uint DeviceIndex, uint AudioIndex)
		{
			if (base.InvokeRequired)
			{
				return (AudioInfo)base.Invoke(new Func<uint, uint, AudioInfo>(GetAudioInfo), DeviceIndex, AudioIndex);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetAudioInfo(" + DeviceIndex.ToString() + ", " + AudioIndex.ToString() + ")");
			try
			{
				int result = 0;
				if (evHandle == IntPtr.Zero)
				{
					result = setEventError(ErrorType.NotOpenedYet, "[GetDeviceInfo]");
					return null;
				}
				if (CheckDeviceIndexRange(DeviceIndex) != 0)
				{
					result = setEventError(ErrorType.ParameterError, "index is out of range. (DeviceIndex:" + DeviceIndex.ToString() + ")");
					return null;
				}
				if (CheckAudioIndexRange(DeviceIndex, AudioIndex) != 0)
				{
					result = setEventError(ErrorType.ParameterError, "index is out of range. (AudioIndex:" + AudioIndex.ToString() + ")");
					return null;
				}
				uint deviceId = Library.EVAPI_GetDeviceId(evHandle, DeviceIndex);
				if (deviceId == 0)
				{
					result = setEventError(ErrorType.GetDeviceIDError, "");
					return null;
				}
				uint audioId = Library.EVAPI_GetAudioId(evHandle, (int)deviceId, AudioIndex);
				if (audioId == 0)
				{
					result = setEventError(ErrorType.GetAudioIDError, "");
					return null;
				}
				// The library receives the struct's own size in cb and writes the name into a
				// 256-byte unmanaged buffer whose size is passed in cbName.
				EVAPI_AudioStream info = default(EVAPI_AudioStream);
				int nameBufferSize = 256;
				IntPtr nameBuffer = Marshal.AllocHGlobal(nameBufferSize);
				info.cb = (uint)Marshal.SizeOf(info);
				info.name = nameBuffer;
				info.cbName = (uint)nameBufferSize;
				result = Library.EVAPI_GetAudioInfo(evHandle, audioId, ref info);
				if (result < 0)
				{
					result = setEventError(ErrorType.GetAudioInfoError, "");
					return null;
				}
				AudioInfo audioInfo = new AudioInfo();
				audioInfo.DeviceID = (int)deviceId;
				audioInfo.AudioID = (int)audioId;
				// The name is copied into a managed string before the buffer is freed two lines
				// later.
				audioInfo.Name = Marshal.PtrToStringAnsi(info.name);
				audioInfo.Type = (int)info.type;
				audioInfo.Format = (int)info.format;
				audioInfo.SamplesPerSecond = (int)info.hz;
				audioInfo.BitsPerSecond = (int)info.bps;
				audioInfo.SamplesPerBuffer = (int)info.samplesPerBuffer;
				Marshal.FreeHGlobal(info.name);
				info.name = IntPtr.Zero;
				nameBuffer = IntPtr.Zero;
				return audioInfo;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetAudioInfo  Exception caught. [" + ex.ToString() + "] ");
				setEventError(ErrorType.Exception, ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Selects the monitor whose window is WindowHandle as the only audio source. Every entry
		/// with that handle gets AudioRcvEnable 1 and every other entry gets 0. In LIVE state, the
		/// streams are also switched over.
		/// </summary>
		public int MultiAudioRcvEnable(IntPtr WindowHandle)
		{
			if (base.InvokeRequired)
			{
				return (int)base.Invoke(new Func<IntPtr, int>(MultiAudioRcvEnable), WindowHandle);
			}
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.MultiAudioRcvEnable(" + WindowHandle.ToString() + ")");
			int result = 0;
			int monitorIndex = -1;
			for (int i = 0; i < MonitorInfoList.Count; i++)
			{
				if (MonitorInfoList[i].BaseInfo.WindowHandle == WindowHandle)
				{
					monitorIndex = i;
					break;
				}
			}
			// An unregistered handle is rejected before any flag changes.
			if (monitorIndex < 0)
			{
				return setEventError(ErrorType.ParameterError, "Specified WindowHandle is not registered.");
			}
			for (int j = 0; j < MonitorInfoList.Count; j++)
			{
				MonitorInfoInternal monitorInfoInternal = MonitorInfoList[j];
				if (monitorInfoInternal.BaseInfo.WindowHandle == WindowHandle)
				{
					monitorInfoInternal.BaseInfo.AudioRcvEnable = 1;
				}
				else
				{
					monitorInfoInternal.BaseInfo.AudioRcvEnable = 0;
				}
				MonitorInfoList[j] = monitorInfoInternal;
			}
			// Outside LIVE state, only the per-monitor flags change.
			if (myState == StateType.LIVE)
			{
				// First stops receiving audio for every monitor's audio input. An error returns at
				// once, leaving the remaining streams as they were.
				for (int k = 0; k < MonitorInfoList.Count; k++)
				{
					MonitorInfoInternal monitor = MonitorInfoList[k];
					uint audioInId = GetAudioInIDFromCameraID(monitor.BaseInfo.CameraID);
					if (0 < audioInId)
					{
						result = Library.EVAPI_RecvStream(evHandle, audioInId, 0);
						if (result < 0)
						{
							return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + evHandle.ToString() + ", " + audioInId.ToString() + ", 0)]");
						}
					}
				}
				// Audio output is stopped before any new output is set up.
				AudioOutStop();
				// This is the control-level AudioRcvEnable, separate from the per-monitor flags.
				// When it is not 1, every stream stays stopped.
				if (AudioRcvEnable == 1)
				{
					for (int l = 0; l < MonitorInfoList.Count; l++)
					{
						MonitorInfoInternal monitor = MonitorInfoList[l];
						if (monitor.BaseInfo.AudioRcvEnable == 1)
						{
							uint audioInId = GetAudioInIDFromCameraID(monitor.BaseInfo.CameraID);
							if (0 < audioInId)
							{
								// Output is set up for each enabled monitor's audio input before
								// its receive is turned on.
								AudioOutSetup(audioInId);
								result = Library.EVAPI_RecvStream(evHandle, audioInId, 1);
								if (result < 0)
								{
									return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + evHandle.ToString() + ", " + audioInId.ToString() + ", 1)]");
								}
							}
						}
					}
				}
			}
			return 0;
		}
	}
}
