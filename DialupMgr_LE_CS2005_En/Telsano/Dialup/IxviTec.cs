/*
 * Tracks the machine's dial-up connection by calling the Windows RAS and WinINet APIs through
 * P/Invoke, and can dial a phonebook entry, hang up, and list entry names. Every property read
 * calls setupConnectData, which enumerates active connections, keeps the first one's handle and
 * entry name, and copies its statistics into private fields that act as a cache. Reads within
 * DataUpdateInterval milliseconds of the last refresh return the cached values. Dialing, hanging
 * up and UpdateConnectData refresh right away. The OS version decides which structure layouts are
 * passed to the API and where the statistics come from.
 */
using System;
using System.Runtime.InteropServices;

namespace Telsano.Dialup
{
	public class IxviTec
	{
		#region 変数

		/// <summary>
		/// Read once per instance; its major and minor version choose the RASCONN and RASENTRYNAME
		/// layouts, and its platform chooses between RAS statistics and registry statistics.
		/// </summary>
		private OperatingSystem _os = Environment.OSVersion;
		/// <summary>
		/// Milliseconds that must pass between two throttled refreshes; the default 100 means
		/// property reads less than 100 ms apart share one RAS query.
		/// </summary>
		private int _dataUpdateInterval = 100;

		private string _connectEntryName = "";
		private bool _connected = false;
		private int _connectDuration = 0;
		private int _connectSpeed = 0;
		private int _sentBytes = 0;
		private int _receivedBytes = 0;

		/// <summary>
		/// Handle of the first active connection from the last refresh, or IntPtr.Zero when none
		/// was found; HangUp acts on this handle.
		/// </summary>
		private IntPtr _connectHandle = IntPtr.Zero;
		/// <summary>
		/// Ticks of the first refresh that saw a connection; it stays fixed while connected and
		/// goes back to 0 on disconnect, so the Win9x branch can measure duration from it.
		/// </summary>
		private long _startTicks = 0;
		/// <summary>
		/// Time of the last refresh; the throttle in setupConnectData compares against it.
		/// </summary>
		private long _dataUpdatedTicks = 0;
		/// <summary>
		/// True only while no connection is seen; ShowInternetDialDialog dials only when it is set,
		/// and each refresh sets or clears it again.
		/// </summary>
		private bool _permitDial = true;

		#endregion

		#region API定数

		// RAS constants

		private const int RAS_MaxDeviceType = 16;
		private const int RAS_MaxPhoneNumber = 128;
		private const int RAS_MaxEntryName = 256;
		private const int RAS_MaxDeviceName = 128;
		private const int RAS_MaxCallbackNumber = 128; 
		private const int RAS_MaxAreaCode = 10; 
		private const int RAS_MaxPadType = 32; 
		private const int RAS_MaxX25Address = 200; 
		private const int RAS_MaxFacilities = 200; 
		private const int RAS_MaxUserData = 200; 
		private const int RAS_MaxDnsSuffix = 256; 

		// RASCONNSTATUS

		private const int RASCS_PAUSED = 0x1000;
		private const int RASCS_DONE = 0x2000;

		// RASENTRYNAME

		private const string RASDT_Modem = "modem";
		private const int RASEDFLAG_NewPhoneEntry = 0x00000010;

		// INTERNET constants

		private const int MAX_PATH = 260;
		private const int INTERNET_AUTODIAL_FORCE_UNATTENDED = 2;

		// Others

		private const int UNLEN = 256;
		private const int PWLEN = 256;
		private const int CNLEN = 15;
		private const int DNLEN = 15;
		private const int ERROR_INVALID_HANDLE = 6;
		private const char NULL_CHAR = '\0';

		#endregion

		#region API列挙定義

		/// <summary>
		/// Values from RASCS_Interactive onward count up from RASCS_PAUSED, and values from
		/// RASCS_Connected onward count up from RASCS_DONE, so for example RASCS_Disconnected is
		/// 0x2001.
		/// </summary>
		private enum RASCONNSTATE : int
		{
			RASCS_OpenPort = 0,
			RASCS_PortOpened,
			RASCS_ConnectDevice,
			RASCS_DeviceConnected,
			RASCS_AllDevicesConnected,
			RASCS_Authenticate,
			RASCS_AuthNotify,
			RASCS_AuthRetry,
			RASCS_AuthCallback,
			RASCS_AuthChangePassword,
			RASCS_AuthProject,
			RASCS_AuthLinkSpeed,
			RASCS_AuthAck,
			RASCS_ReAuthenticate,
			RASCS_Authenticated,
			RASCS_PrepareForCallback,
			RASCS_WaitForModemReset,
			RASCS_WaitForCallback,
			RASCS_Projected,
			RASCS_StartAuthentication,
			RASCS_CallbackComplete,
			RASCS_LogonNetwork,
			RASCS_SubEntryConnected,
			RASCS_SubEntryDisconnected,
			RASCS_Interactive = RASCS_PAUSED,
			RASCS_RetryAuthentication,
			RASCS_CallbackSetByCaller,
			RASCS_PasswordExpired,
			RASCS_InvokeEapUI,
			RASCS_Connected = RASCS_DONE,
			RASCS_Disconnected
		}

		#endregion

		#region API構造体定義

		/// <summary>
		/// Its dwSize is set from getDwSize_RASCONNSTATUS, which picks a size from a version table,
		/// and not from Marshal.SizeOf of this declaration.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONNSTATUS
		{
			public int dwSize;
			public RASCONNSTATE rasconnstate;
			public int dwError; 
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
			public string szDeviceName;
			//
			// only Win2000, WinXP and Win98(and Win95 with IE4.0)
			//
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
			public string szPhoneNumber;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_BASE
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
		}

		/// <summary>
		/// RASCONN_400, RASCONN_500 and RASCONN_501 each add fields to the one before;
		/// setupConnectData picks one by OS version so that dwSize matches the layout that system's
		/// RAS accepts.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_400
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
			public string szDeviceName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_401
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
			public string szDeviceName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
			public string szPhonebook;
			public int dwSubEntry;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_500
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
			public string szDeviceName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
			public string szPhonebook;
			public int dwSubEntry;
			//
			// only Win2000
			//
			public Guid guidEntry;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_501
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
			public string szDeviceName;
			//
			// WinXP
			//
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
			public string szPhonebook;
			public int dwSubEntry;
			public Guid guidEntry;
			public int dwFlags;
			public long luid;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASENTRYNAME_BASE
		{
			public int dwSize;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASENTRYNAME_500
		{
			public int dwSize;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
			public int dwFlags;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
			public string szPhonebookPath;
		}

		/// <summary>
		/// Filled by RasGetConnectionStatistics, and only on the Win32NT platform; only the
		/// duration, bps and byte counters are copied out.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RAS_STATS
		{
			public int dwSize;
			public int dwBytesXmited;
			public int dwBytesRcved;
			public int dwFramesXmited;
			public int dwFramesRcved;
			public int dwCrcErr;
			public int dwTimeoutErr;
			public int dwAlignmentErr;
			public int dwHardwareOverrunErr;
			public int dwFramingErr;
			public int dwBufferOverrunErr;
			public int dwCompressionRatioIn;
			public int dwCompressionRatioOut;
			public int dwBps;
			public int dwConnectDuration;
		}

		#endregion

		#region API関数宣言

		//
		// API RasHangUp private method
		// hRasconn        : a connection handle
		//

		[DllImport("rasapi32.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto)]
		private static extern int apiRasHangUp(
			IntPtr hrasconn);

		/*---------------------------------------------------------------
		// API RasEnumEntries overloaded function
		// reserved     : This param must be NULL
		// lpszPhonebook: These file path to phonebook file
		//      NULL->rasphone.pbk, pbk file must reside
		//            in current directory or must set full path
		// lprasentryname : w/s pointer reseived data
		// lpcb           : size of *lprasentryname((L/P),get size(L))
		// lpcEntries     : num of *lprasentryname entries((L),get num)
		//
		// for ANSI version
		// overloaded with
		//       - RASENTRYNAME_BASE[]  (Win98(no IE4), Win95, NT4)
		//       - RASENTRYNAME_500[]   (Win98(with IE4), Win95(with IE4), Win2000)
		---------------------------------------------------------------*/
		[DllImport("rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumEntries(
			string reserved,
			string lpszPhonebook,
			[Out] [In] RASENTRYNAME_BASE[] lprasentryname,
			ref int lpcb,
			out int lpcEntries);

		/// <summary>
		/// The overloads share one entry point and differ only in the element type, so the array
		/// the caller builds decides which layout is marshalled.
		/// </summary>
		[DllImport("rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumEntries(
			string reserved,
			string lpszPhonebook,
			[Out] [In] RASENTRYNAME_500[] lprasentryname,
			ref int lpcb,
			out int lpcEntries);

		/*---------------------------------------------------------------
		// API RasEnumConnections overloaded function
		// lprasconn    : w/s pointer reseived data
		// lpcb         : size of *lprasconn((L/P),get size(L))
		// lpcConnections : num of *lprasconn entries((L),get num)
		//
		// for ANSI version
		// overloaded with
		//       - RASCONN_400[]  (WinNT4, Win98(no IE4), Win95)
		//       - RASCONN_500[]  (Win2000)
		//       - RASCONN_501[]  (WinXP)
		---------------------------------------------------------------*/
		[DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections(
			[Out] [In] RASCONN_400[] lprasconn,
			ref int lpcb,
			out int lpcConnections);

		[DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections(
			[Out] [In] RASCONN_500[] lprasconn,
			ref int lpcb,
			out int lpcConnections);

		[DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections(
			[Out] [In] RASCONN_501[] lprasconn,
			ref int lpcb,
			out int lpcConnections);

		//
		// API RasGetConnectStatus private method
		// hrasconn        : a connection handle
		// lprasconnstatus : 参照渡し
		//
		[DllImport("rasapi32.dll", EntryPoint = "RasGetConnectStatus", CharSet = CharSet.Ansi)]
		private static extern int apiRasGetConnectStatus(
			IntPtr hrasconn,
			ref RASCONNSTATUS lprasconnstatus);

		//
		// API RasGetConnectionStatistics private method
		// hRasConn     : a connection handle
		// lpStatistics : 参照渡し
		//
		[DllImport("rasapi32.dll", EntryPoint = "RasGetConnectionStatistics", CharSet = CharSet.Auto)]
		private static extern int apiRasGetConnectionStatistics(
			IntPtr hRasConn,
			ref RAS_STATS lpStatistics);

		//
		// API InternetDial private method
		// hwndParent   : Window Handle
		// lpszConnectoid  : a connection name(local)
		// dwFlags      : 0
		// lpdwConnection : a connection handle
		// lpdwReserved : NULL
		//
		[DllImport("wininet.dll", EntryPoint = "InternetDial", CharSet = CharSet.Auto)]
		private static extern int apiInternetDial(
			IntPtr hwndParent,
			string lpszConnectoid,
			int dwFlags,
			out IntPtr lpdwConnection,
			int dwReserved);

		#endregion

		#region ユーザー関数

		//-----
		private void setupConnectData(bool isPeriodicalUpdate)
		{
			// Property getters pass true so that rapid reads do not each go to RAS; dialing,
			// hanging up and UpdateConnectData pass false to force a fresh query.
			if (isPeriodicalUpdate)
			{
				// TicksPerMillisecond is 10,000, so with an interval of 100 the gate is 1,000,000
				// ticks; a read 50 ms after the last refresh (500,000 ticks) returns at once and
				// leaves every cached field as it is.
				if (DateTime.Now.Ticks - _dataUpdatedTicks < _dataUpdateInterval * TimeSpan.TicksPerMillisecond) return;
			}
			// Set before the query, so a slow RAS call still counts as the latest refresh.
			_dataUpdatedTicks = DateTime.Now.Ticks;

			int size = 0, count = 0;

			if (_os.Version.Major == 4)	// NT
			{
				// The first call uses a one-element buffer only to learn how many connections
				// exist; RAS reads the first element's dwSize to tell which layout it was given.
				RASCONN_400[] structs = new RASCONN_400[1];
				structs[0].dwSize = getDwSize_RASCONN_400();
				size = structs[0].dwSize;

				// On return, count holds the number of connections and size holds the number of
				// bytes RAS needs, which the second call reuses.
				apiRasEnumConnections(structs, ref size, out count);

				if (0 < count)
				{
					// When there are several connections the buffer is resized to count elements
					// and filled again; only element zero's dwSize has to be set for RAS to accept
					// the array.
					structs = new RASCONN_400[count];
					structs[0].dwSize = getDwSize_RASCONN_400();
					apiRasEnumConnections(structs, ref size, out count);

					// Only the first connection is kept; any others are ignored by the properties
					// and by HangUp.
					_connectHandle = structs[0].hrasconn;
					_connectEntryName = structs[0].szEntryName;
				}
				else
				{
					_connectHandle = IntPtr.Zero;
					_connectEntryName = "";
				}
			}
			else if (5 <= _os.Version.Major)	// 2000 or XP or Vista or Win7
			{
				// Version 5.0 takes the 500 layout; 5.1 and every later major version take the 501
				// layout.
				if ((5 == _os.Version.Major) && (0 == _os.Version.Minor))	// 2000
				{
					RASCONN_500[] structs = new RASCONN_500[1];
					structs[0].dwSize = getDwSize_RASCONN_500();
					size = structs[0].dwSize;

					apiRasEnumConnections(structs, ref size, out count);

					if (0 < count)
					{
						structs = new RASCONN_500[count];
						structs[0].dwSize = getDwSize_RASCONN_500();
						apiRasEnumConnections(structs, ref size, out count);

						_connectHandle = structs[0].hrasconn;
						_connectEntryName = structs[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
				else	// XP or Vista or Win7
				{
					RASCONN_501[] structs = new RASCONN_501[1];
					structs[0].dwSize = getDwSize_RASCONN_501();
					size = structs[0].dwSize;

					apiRasEnumConnections(structs, ref size, out count);

					if (0 < count)
					{
						structs = new RASCONN_501[count];
						structs[0].dwSize = getDwSize_RASCONN_501();
						apiRasEnumConnections(structs, ref size, out count);
						_connectHandle = structs[0].hrasconn;
						_connectEntryName = structs[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
			}

			// 接続中だった場合
			if (0 < count)
			{
				// Clearing _permitDial here stops ShowInternetDialDialog from dialing while a link
				// is up.
				_connected = true;
				_permitDial = false;

				// Set only on the first refresh that sees the link, so later refreshes measure
				// from the same start.
				if (_startTicks == 0) _startTicks = DateTime.Now.Ticks;

				// On NT-based systems the counters come straight from RAS for the connection
				// handle just found.
				if (_os.Platform == PlatformID.Win32NT)	// API版はNT系以降のみ対応
				{
					RAS_STATS structs = new RAS_STATS();
					structs.dwSize = getDwSize_RAS_STATS();

					apiRasGetConnectionStatistics(_connectHandle, ref structs);

					_connectDuration = structs.dwConnectDuration;
					_connectSpeed = structs.dwBps;
					_sentBytes = structs.dwBytesXmited;
					_receivedBytes = structs.dwBytesRcved;
				}
				else	// Win9x系はregistryから接続情報を取得
				{
					// Ticks divided by 10,000 give milliseconds; a link first seen 30 s ago gives
					// 300,000,000 / 10,000 = 30,000.
					_connectDuration = (int)((DateTime.Now.Ticks - _startTicks) / TimeSpan.TicksPerMillisecond);

					// Win9x keeps dial-up counters under HKEY_DYN_DATA; if the key cannot be
					// opened, speed and byte counts keep their previous values.
					Microsoft.Win32.RegistryKey rk_95_98 = Microsoft.Win32.Registry.DynData.OpenSubKey("PerfStats\\StatData", false);
					if (rk_95_98 != null)
					{
						// Each value is read as raw bytes and the first four are taken as a
						// little-endian int; a missing value falls back to four zero bytes and so
						// reads as 0.
						_connectSpeed = BitConverter.ToInt32((byte[])rk_95_98.GetValue("Dial-Up Adapter\\ConnectSpeed", new byte[4]), 0);
						_sentBytes = BitConverter.ToInt32((byte[])rk_95_98.GetValue("Dial-Up Adapter\\BytesXmit", new byte[4]), 0);
						_receivedBytes = BitConverter.ToInt32((byte[])rk_95_98.GetValue("Dial-Up Adapter\\BytesRecvd", new byte[4]), 0);
						rk_95_98.Close();
					}
				}
			}
			else    // 接続開いていない時はすべて初期化
			{
				// With no connection, dialing is allowed again and every counter goes back to
				// zero, so properties read 0 or false.
				_connected = false;
				_permitDial = true;

				_startTicks = 0;
				_connectDuration = 0;
				_connectSpeed = 0;
				_sentBytes = 0;
				_receivedBytes = 0;
			}
		}
		//-----
		//-----
		private int getDwSize_RASENTRYNAME_BASE()
		{
			return Marshal.SizeOf(typeof(RASENTRYNAME_BASE));
		}
		//-----
		//-----
		private int getDwSize_RASENTRYNAME_500()
		{
			return Marshal.SizeOf(typeof(RASENTRYNAME_500));
		}
		//-----
		//-----
		private int getDwSize_RASCONN_400()
		{
			return Marshal.SizeOf(typeof(RASCONN_400));
		}
		//-----
		//-----
		private int getDwSize_RASCONN_500()
		{
			return Marshal.SizeOf(typeof(RASCONN_500));
		}
		//-----
		//-----
		private int getDwSize_RASCONN_501()
		{
			return Marshal.SizeOf(typeof(RASCONN_501));
		}
		//-----
		//-----
		private int getDwSize_RASCONNSTATUS()
		{
			int size;
			// ToString(2) gives "major.minor", such as "5.1", which is matched against the literal
			// versions below.
			switch (_os.Version.ToString(2))
			{
				case "4.0":
				case "4.10":
				case "4.90":
					// The 4.x versions listed here use the smaller size.
					size = 160;		// HACK: constant RAS_MaxDeviceType, RAS_MaxDeviceName and RAS_MaxPhoneNumber.
					break;
				case "5.0":
				case "5.1":
				case "6.0":
				case "6.1":
					size = 288;		// HACK: constant RAS_MaxDeviceType, RAS_MaxDeviceName and RAS_MaxPhoneNumber.
					break;
				default:
					// Versions not listed, such as 6.2 or 10.0, get the same size as 5.x and 6.x.
					size = 288;		// HACK: constant RAS_MaxDeviceType, RAS_MaxDeviceName and RAS_MaxPhoneNumber.
					break;
			}
			return size;
		}
		//-----
		//-----
		private int getDwSize_RAS_STATS()
		{
			return Marshal.SizeOf(typeof(RAS_STATS));
		}
		//-----

		#endregion

		#region プロパティ

		public int DataUpdateInterval
		{
			get { return _dataUpdateInterval; }
			set { _dataUpdateInterval = value; }
		}

		public string ConnectEntryName
		{
			// Each getter triggers a throttled refresh first, so reading several properties one
			// after another within the interval costs a single RAS query.
			get { setupConnectData(true); return _connectEntryName; }
		}

		public bool Connected
		{
			get { setupConnectData(true); return _connected; }
		}

		public int ConnectDuration
		{
			get { setupConnectData(true); return _connectDuration; }
		}

		public int ConnectSpeed
		{
			get { setupConnectData(true); return _connectSpeed; }
		}

		public int SentBytes
		{
			get { setupConnectData(true); return _sentBytes; }
		}

		public int ReceivedBytes
		{
			get { setupConnectData(true); return _receivedBytes; }
		}

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// Dials only when the last refresh saw no connection; returns true when InternetDial
		/// returns 0, and false when dialing is not permitted or the call fails.
		/// </summary>
		public bool ShowInternetDialDialog(IntPtr handle, string entryName)
		{
			bool retValue = false;

			if (_permitDial)
			{
				// Cleared before dialing so that a second call made while this one runs does not
				// dial again; the refresh below sets it back only if no connection exists
				// afterward.
				_permitDial = false;

				IntPtr lpdwConnection;
				// The INTERNET_AUTODIAL_FORCE_UNATTENDED flag (2) is passed as dwFlags; the handle
				// InternetDial returns is not kept, because the refresh that follows finds the
				// connection by enumeration.
				int ret = apiInternetDial(handle, entryName, INTERNET_AUTODIAL_FORCE_UNATTENDED, out lpdwConnection, 0);

				if (ret == 0) retValue = true;
				else retValue = false;

				// The forced refresh picks up the new connection handle and the dial permission
				// from the real connection state.
				setupConnectData(false);
			}

			return retValue;
		}

		//-----
		//-----
		public bool HangUp()
		{
			bool retValue = false;

			// With no cached handle nothing is hung up and the result is false, though state is
			// still refreshed below.
			if (_connectHandle != IntPtr.Zero)
			{
				int ret = apiRasHangUp(_connectHandle);

				RASCONNSTATUS rasconnstatus = new RASCONNSTATUS();
				rasconnstatus.dwSize = getDwSize_RASCONNSTATUS();
				// After RasHangUp, the status of the same handle is polled until RAS reports
				// ERROR_INVALID_HANDLE, meaning the connection is gone; only then does the method
				// refresh and return.
				while (true)
				{
					int retCode = apiRasGetConnectStatus(_connectHandle, ref rasconnstatus);
					if (retCode == ERROR_INVALID_HANDLE)
					{
						break;
					}
					else
					{
						// Sleep(0) gives up the rest of the time slice between polls rather than
						// waiting a fixed period.
						System.Threading.Thread.Sleep(0);
					}
				}

				// The result reflects only RasHangUp's return code; the status values read during
				// polling are not used.
				if (ret == 0) retValue = true;
				else retValue = false;
			}

			// The forced refresh finds no connection, clears the handle, counters and start time,
			// and permits dialing again.
			setupConnectData(false);

			return retValue;
		}

		/// <summary>
		/// Refreshes at once, ignoring DataUpdateInterval, for callers that need current values
		/// right now.
		/// </summary>
		public void UpdateConnectData()
		{
			setupConnectData(false);
		}

		public string[] GetEntryNames()
		{
			// Passes a null phonebook path so RAS chooses the phonebook.
			return GetEntryNames(null);
		}

		//-----
		//-----
		public string[] GetEntryNames(string phonebookPath)
		{
			// Stays null for major versions below 4, where neither branch runs.
			string[] entryNames = null;
			int size = 0, dwSize = 0, count = 0;

			if (_os.Version.Major == 4)
			{
				// The same two-call pattern as setupConnectData: a one-element probe to learn the
				// count and byte size, then a full-size buffer.
				dwSize = this.getDwSize_RASENTRYNAME_BASE();
				RASENTRYNAME_BASE[] structs = new RASENTRYNAME_BASE[1];
				structs[0].dwSize = dwSize;
				size = dwSize;
				apiRasEnumEntries(null, phonebookPath, structs, ref size, out count);
				if (0 < count)
				{
					structs = new RASENTRYNAME_BASE[count];
					// Unlike the connection buffers, every element gets its dwSize here before the
					// second call.
					for (int i = 0; i < structs.Length; i++)
					{
						structs[i].dwSize = dwSize;
					}
					apiRasEnumEntries(null, phonebookPath, structs, ref size, out count);
					// The array length comes from the count of the first call, so it matches the
					// buffer RAS filled.
					entryNames = new string[structs.Length];
					for (int i = 0; i < structs.Length; i++)
					{
						entryNames[i] = structs[i].szEntryName;
					}
				}
				else
				{
					// An empty phonebook gives null rather than an empty array, so callers must
					// check for null.
					entryNames = null;
				}
			}
			else if (5 <= _os.Version.Major)
			{
				// All versions from 5.0 onward use the 500 layout, which adds flags and phonebook
				// path fields after the name.
				dwSize = this.getDwSize_RASENTRYNAME_500();
				RASENTRYNAME_500[] structs = new RASENTRYNAME_500[1];
				structs[0].dwSize = dwSize;
				size = dwSize;
				apiRasEnumEntries(null, phonebookPath, structs, ref size, out count);
				if (0 < count)
				{
					structs = new RASENTRYNAME_500[count];
					for (int i = 0; i < structs.Length; i++)
					{
						structs[i].dwSize = dwSize;
					}
					apiRasEnumEntries(null, phonebookPath, structs, ref size, out count);
					entryNames = new string[structs.Length];
					for (int i = 0; i < structs.Length; i++)
					{
						entryNames[i] = structs[i].szEntryName;
					}
				}
				else
				{
					entryNames = null;
				}
			}
			// Returns the names in the order RAS wrote them into the buffer.
			return entryNames;
		}
		//-----

		#endregion
	}
}
