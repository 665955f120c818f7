using System;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace Telsano.Dialup
{
	public class IxviTec
	{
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

		private const int RASCS_PAUSED = 0x1000;               // RasGetConnectStatus 戻り値用
		private const int RASCS_DONE = 0x2000;                 // RasGetConnectStatus 戻り値用

		private const string RASDT_Modem = "modem";			// RASDEVINFO 構造体に適用

		private const int RASEDFLAG_NewPhoneEntry = 0x00000010;

		private const int MAX_PATH = 260;
		private const int INTERNET_AUTODIAL_FORCE_UNATTENDED = 0x0002;
		#region RASENTRYNAME_BASE 構造体
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASENTRYNAME_BASE
		{
			public int dwSize;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
		}
		#endregion
		#region RASENTRYNAME_500 構造体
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
		#endregion
		#region RASCONNSTATUS 構造体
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
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
			public string szPhoneNumber;
		}
		#endregion
		#region RASCONN_BASE 構造体
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct RASCONN_BASE
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
			public string szEntryName;
		}
		#endregion
		#region RASCONN_400 構造体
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
		#endregion
		#region RASCONN_401 構造体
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
		#endregion
		#region RASCONN_500 構造体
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
			public Guid guidEntry;
		}
		#endregion
		#region RASCONN_501 構造体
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
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
			public string szPhonebook;
			public int dwSubEntry;
			public Guid guidEntry;
			public int dwFlags;
			public long luid;
		}
		#endregion
		#region RAS_STATS 構造体
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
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


		private const int UNLEN = 256;
		private const int PWLEN = 256;
		private const int CNLEN = 15;
		private const int DNLEN = 15;

		private const int ERROR_INVALID_HANDLE = 6;
		private const char NULL_CHAR = '\0';
		private OperatingSystem _os;
		private int _dataUpdateInterval;

		private enum RASCONNSTATE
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
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumEntries(string reserved, string lpszPhonebook, [In, Out] RASENTRYNAME_BASE[] lprasentryname, ref int lpcb, out int lpcEntries);
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumEntries(string reserved, string lpszPhonebook, [In, Out] RASENTRYNAME_500[] lprasentryname, ref int lpcb, out int lpcEntries);
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections([In, Out] RASCONN_400[] lprasconn, ref int lpcb, out int lpcConnections);
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections([In, Out] RASCONN_500[] lprasconn, ref int lpcb, out int lpcConnections);
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
		private static extern int apiRasEnumConnections([In, Out] RASCONN_501[] lprasconn, ref int lpcb, out int lpcConnections);
		[DllImport("Rasapi32.dll", EntryPoint = "RasGetConnectStatus", CharSet = CharSet.Ansi)]
		private static extern int apiRasGetConnectStatus(IntPtr hrasconn, ref RASCONNSTATUS lprasconnstatus);
		[DllImport("Rasapi32.dll", EntryPoint = "RasGetConnectionStatistics", CharSet = CharSet.Auto)]
		private static extern int apiRasGetConnectionStatistics(IntPtr hRasConn, ref RAS_STATS lpStatistics);
		[DllImport("Rasapi32.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto)]
		private static extern int apiRasHangUp(IntPtr hrasconn);

		[DllImport("Wininet.dll", EntryPoint = "InternetDial", CharSet = CharSet.Auto)]
		private static extern int apiInternetDial(IntPtr hwndParent, string lpszConnectoid, int dwFlags, out IntPtr lpdwConnection, int dwReserved);

		private string _connectEntryName;
		private bool _connected;
		private int _connectDuration;
		private int _connectSpeed;
		private int _sentBytes;
		private int _receivedBytes;
		private long _startTicks;
		private long _dataUpdatedTicks;
		private IntPtr _connectHandle;
		private bool _permitDial;


		/// <summary>
		/// インスタンスの初期化を行ないます。
		/// </summary>
		public IxviTec()
		{
			_os = Environment.OSVersion;
			_dataUpdateInterval = 100;
			_connectEntryName = "";
			_connected = false;
			_connectDuration = 0;
			_connectSpeed =0;
			_sentBytes = 0;
			_receivedBytes = 0;
			_startTicks = 0;
			_connectHandle = IntPtr.Zero;
			_permitDial = true;
		}

		/// <summary>
		/// 情報の更新間隔（ミリ秒）を取得、設定します。
		/// </summary>
		/// <value>更新間隔（ミリ秒）</value>
		/// <returns>更新間隔（ミリ秒）</returns>
		public int DataUpdateInterval
		{
			set
			{
				_dataUpdateInterval = value;
			}
			get
			{
				return _dataUpdateInterval;
			}
		}

		/// <summary>
		/// 現在接続している電話帳エントリーの名称を取得できます。
		/// </summary>
		/// <returns>電話帳エントリー名称</returns>
		public string ConnectEntryName
		{
			get
			{
				setupConnectData(true);
				return _connectEntryName;
			}
		}

		/// <summary>
		/// 現在のダイヤルアップ接続状態を取得できます。
		/// </summary>
		/// <returns>常時接続中であるとTrue、未接続であればFalse</returns>
		public bool Connected
		{
			get
			{
				setupConnectData(true);
				return _connected;
			}
		}

		/// <summary>
		/// 現在の接続継続経過時間を取得できます。
		/// </summary>
		/// <returns>ダイヤルアップ接続している時間をミリ秒で返します。</returns>
		public int ConnectDuration
		{
			get
			{
				setupConnectData(true);
				return _connectDuration;
			}
		}

		/// <summary>
		/// 接続直後のダウンロードデータ転送速度を取得できます。
		/// </summary>
		/// <returns>bps</returns>
		public int ConnectSpeed
		{
			get
			{
				setupConnectData(true);
				return _connectSpeed;
			}
		}

		/// <summary>
		/// 現在までのアップロードデータ量を取得できます。
		/// </summary>
		/// <returns>Byte</returns>
		public int SentBytes
		{
			get
			{
				setupConnectData(true);
				return _sentBytes;
			}
		}

		/// <summary>
		/// 現在までのダウンロードデータ量を取得できます。
		/// </summary>
		/// <returns>Byte</returns>
		public int ReceivedBytes
		{
			get
			{
				setupConnectData(true);
				return _receivedBytes;
			}
		}

		/// <summary>
		/// Internet Explorer のダイヤルアップ時のダイアログを表示させて、ダイヤルアップ接続を行ないます。
		/// </summary>
		/// <param name="handle">親ウインドウのウインドウハンドル（アプリケーションのウインドウがフォーカスを失うこともあります。）</param>
		/// <param name="entryName">ダイヤルアップ先となる電話帳エントリー名（空文字列にすると、デフォルトの電話帳からデフォルトの環境設定で行います。）</param>
		/// <returns>ダイヤルアップ接続に成功した場合、Trueを返します</returns>
		public bool ShowInternetDialDialog(IntPtr handle, string entryName)
		{
			bool result = false;

			if (_permitDial)
			{
				_permitDial = false;
				IntPtr connectionHandle;
				int err = apiInternetDial(handle, entryName, INTERNET_AUTODIAL_FORCE_UNATTENDED, out connectionHandle, 0);
				if (err == 0)
				{
					result = true;
				}
				setupConnectData(false);
			}
			return result;
		}

		/// <summary>
		/// ダイヤルアップ接続の切断を行ないます。
		/// </summary>
		/// <returns>切断が成功した場合、Trueを返します</returns>
		public bool HangUp()
		{
			bool result = false;
			if (_connectHandle != IntPtr.Zero)
			{
				int err = apiRasHangUp(_connectHandle);
				RASCONNSTATUS rasconnstatus = new RASCONNSTATUS();
				rasconnstatus.dwSize = getDwSize_RASCONNSTATUS();
				while (true)
				{
					int status = apiRasGetConnectStatus(_connectHandle, ref rasconnstatus);
					if (status == ERROR_INVALID_HANDLE)
					{
						break;
					}
					else
					{
						System.Threading.Thread.Sleep(0);
					}
				}
				if (err == 0)
				{
					result = true;
				}
			}
			setupConnectData(false);
			return result;
		}

		/// <summary>
		/// すべての情報を更新します。
		/// </summary>
		public void UpdateConnectData()
		{
			setupConnectData(false);
		}

		/// <summary>
		/// Rasapi32.dll を使用して、インストール済みのダイヤルアップエントリーの名称を取得します。
		/// </summary>
		/// <returns>インストール済みの電話帳エントリー名</returns>
		public string[] GetEntryNames()
		{
			return GetEntryNames(null);
		}

		/// <summary>
		/// 指定した電話帳ファイルの内容からダイヤルアップエントリーの名称を取得します。
		/// </summary>
		/// <returns>指定した電話帳エントリー名</returns>
		public string[] GetEntryNames(string phonebookPath)
		{
			int i, dwSize, cEntries;
			string[] names = null;
			int intSize = 0;

			if (_os.Version.Major == 4)
			{
				RASENTRYNAME_BASE[] entries = null;
				intSize = getDwSize_RASENTRYNAME_BASE();
				entries = new RASENTRYNAME_BASE[1];
				entries[0].dwSize = intSize;
				dwSize = intSize;
				apiRasEnumEntries(null, phonebookPath, entries, ref dwSize, out cEntries);

				if (0 < cEntries)
				{
					entries = new RASENTRYNAME_BASE[cEntries];
					for (i = 0; i <= entries.Length - 1; i++)
					{
						entries[i].dwSize = intSize;
					}
					apiRasEnumEntries(null, phonebookPath, entries, ref dwSize, out cEntries);
					names = new string[entries.Length];
					for (i = 0; i <= entries.Length - 1; i++)
					{
						names[i] = entries[i].szEntryName;
					}
				}
				else
				{
					names = null;
				}
			}
			else if (5 <= _os.Version.Major)
			{
				RASENTRYNAME_500[] entries = null;
				intSize = getDwSize_RASENTRYNAME_500();
				entries = new RASENTRYNAME_500[1];
				entries[0].dwSize = intSize;
				dwSize = intSize;
				apiRasEnumEntries(null, phonebookPath, entries, ref dwSize, out cEntries);

				if (0 < cEntries)
				{
					entries = new RASENTRYNAME_500[cEntries];
					for (i = 0; i <= entries.Length - 1; i++)
					{
						entries[i].dwSize = intSize;
					}
					apiRasEnumEntries(null, phonebookPath, entries, ref dwSize, out cEntries);
					names = new string[entries.Length];
					for (i = 0; i <= entries.Length - 1; i++)
					{
						names[i] = entries[i].szEntryName;
					}
				}
				else
				{
					names = null;
				}
			}
			return names;
		}

		private void setupConnectData(bool isPeriodicalUpdate)
		{
			if (isPeriodicalUpdate)
			{
				if (DateTime.Now.Ticks - _dataUpdatedTicks < _dataUpdateInterval * TimeSpan.TicksPerMillisecond)
				{
					return;
				}
			}

			_dataUpdatedTicks = DateTime.Now.Ticks;
			int bytes = 0;
			int connectionNumber = 0;

			if (_os.Version.Major == 4)
			{
				RASCONN_400[] rasconn = new RASCONN_400[1];
				rasconn[0].dwSize = getDwSize_RASCONN_400();
				//既存定義どおりに変更
				bytes = rasconn[0].dwSize;
				apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);

				if (0 < connectionNumber)
				{
					rasconn = new RASCONN_400[connectionNumber];
					rasconn[0].dwSize = getDwSize_RASCONN_400();
					apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);
					_connectHandle = rasconn[0].hrasconn;
					_connectEntryName = rasconn[0].szEntryName;
				}
				else
				{
					_connectHandle = IntPtr.Zero;
					_connectEntryName = "";
				}
			}
			else if (5 <= _os.Version.Major)
			{
				if (_os.Version.Major == 5 && _os.Version.Minor == 0)
				{
					RASCONN_500[] rasconn = new RASCONN_500[1];
					rasconn[0].dwSize = getDwSize_RASCONN_500();
					//既存定義どおりに変更
					bytes = rasconn[0].dwSize;
					apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);

					if (0 < connectionNumber)
					{
						rasconn = new RASCONN_500[connectionNumber];
						rasconn[0].dwSize = getDwSize_RASCONN_500();
						apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);
						_connectHandle = rasconn[0].hrasconn;
						_connectEntryName = rasconn[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
				else
				{
					RASCONN_501[] rasconn = new RASCONN_501[1];
					rasconn[0].dwSize = getDwSize_RASCONN_501();
					//既存定義どおりに変更
					bytes = rasconn[0].dwSize;
					apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);

					if (0 < connectionNumber)
					{
						rasconn = new RASCONN_501[connectionNumber];
						rasconn[0].dwSize = getDwSize_RASCONN_501();
						apiRasEnumConnections(rasconn, ref bytes, out connectionNumber);
						_connectHandle = rasconn[0].hrasconn;
						_connectEntryName = rasconn[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
			}

			if (0 < connectionNumber)
			{
				_connected = true;
				_permitDial = false;

				if (_startTicks == 0)
				{
					_startTicks = DateTime.Now.Ticks;
				}

				if (_os.Platform == PlatformID.Win32NT)
				{
					RAS_STATS statistics = new RAS_STATS();
					statistics.dwSize = getDwSize_RAS_STATS();
					apiRasGetConnectionStatistics(_connectHandle, ref statistics);
					_connectDuration = statistics.dwConnectDuration;
					_connectSpeed = statistics.dwBps;
					_sentBytes = statistics.dwBytesXmited;
					_receivedBytes = statistics.dwBytesRcved;
				}
				else
				{
					_connectDuration = (int)Math.Round((DateTime.Now.Ticks - _startTicks) / 10000.0);
					RegistryKey rKey = Registry.DynData.OpenSubKey("PerfStats\\StatData");
					if (rKey != null)
					{
						_connectSpeed = BitConverter.ToInt32((byte[])rKey.GetValue(@"Dial-Up Adapter\ConnectSpeed", new byte[4]), 0);
						_sentBytes = BitConverter.ToInt32((byte[])rKey.GetValue(@"Dial-Up Adapter\BytesXmit", new byte[4]), 0);
						_receivedBytes = BitConverter.ToInt32((byte[])rKey.GetValue(@"Dial-Up Adapter\BytesRecvd", new byte[4]), 0);
						rKey.Close();
					}
				}
			}
			else
			{
				_connected = false;
				_permitDial = true;
				_startTicks = 0;
				_connectDuration = 0;
				_connectSpeed = 0;
				_sentBytes = 0;
				_receivedBytes = 0;
			}
		}

		private int getDwSize_RASENTRYNAME_BASE()
		{
			return Marshal.SizeOf(typeof(RASENTRYNAME_BASE));
		}

		private int getDwSize_RASENTRYNAME_500()
		{
			return Marshal.SizeOf(typeof(RASENTRYNAME_500));
		}

		private int getDwSize_RASCONN_400()
		{
			return Marshal.SizeOf(typeof(RASCONN_400));
		}

		private int getDwSize_RASCONN_500()
		{
			return Marshal.SizeOf(typeof(RASCONN_500));
		}

		private int getDwSize_RASCONN_501()
		{
			return Marshal.SizeOf(typeof(RASCONN_501));
		}

		private int getDwSize_RASCONNSTATUS()
		{
			int result;

			switch (_os.Version.ToString(2))
			{
				case "4.0":
				case "4.10":
				case "4.90":
					result = 160;
					break;
				case "5.0":
				case "5.1":
				case "6.0":
				case "6.1":
					result = 288;
					break;
				default:
					result = 288;
					break;
			}

			return result;
		}

		private int getDwSize_RAS_STATS()
		{
			return Marshal.SizeOf(typeof(RAS_STATS));
		}

	}
}
