/*
 * Wraps Windows RAS and WinINet dial-up calls: dialling, hanging up, listing phonebook entries and
 * modems, copying and editing entries and credentials, and showing system dialogs. Connection
 * state sits in private fields that the read-only properties refresh through setupConnectData.
 * That method enumerates active RAS connections and keeps only the first one's handle and name. It
 * reads statistics from RasGetConnectionStatistics on NT-family systems and from the dynamic
 * registry otherwise. Dial and hang-up methods force a refresh afterwards, and _permitDial blocks
 * a second dial until a refresh finds no connection. Each dwSize value is chosen by OS version.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace Telsano.Dialup
{
	/// <summary>ダイアルアップエンジン</summary>
	public class AwDialup
	{
		/// <summary>
		/// The RAS_Max* lengths size the fixed character buffers below; a buffer declared as
		/// RAS_Max… + 1 leaves room for the terminating null, so RASCONN's szEntryName holds at
		/// most 256 characters.
		/// </summary>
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
		/// <summary>
		/// Connection states at or above RASCS_PAUSED are paused states and those from RASCS_DONE
		/// are terminal; the RASCONNSTATE enum builds its later members as offsets from these two
		/// bases.
		/// </summary>
		private const int RASCS_PAUSED = 0x1000;
		private const int RASCS_DONE = 0x2000;
		private const string RASDT_Modem = "modem";
		private const int RASEDFLAG_NewPhoneEntry = 0x00000010;
		private const int MAX_PATH = 260;
		/// <summary>
		/// Passed as the flags argument of InternetDial in ShowInternetDialDialog.
		/// </summary>
		private const int INTERNET_AUTODIAL_FORCE_UNATTENDED = 2;
		private const int UNLEN = 256;
		private const int PWLEN = 256;
		private const int CNLEN = 15;
		private const int DNLEN = 15;
		/// <summary>
		/// HangUp polls RasGetConnectStatus until it returns this code, which is how it detects
		/// that the connection handle has gone away.
		/// </summary>
		private const int ERROR_INVALID_HANDLE = 6;
		private const char NULL_CHAR = '\0';

		/// <summary>
		/// Captured once per instance; Version.Major, Version.Minor and Platform pick the structure
		/// layouts, dwSize values and API branches used throughout the class.
		/// </summary>
		private OperatingSystem _os = Environment.OSVersion;
		/// <summary>
		/// Minimum time in milliseconds between automatic refreshes triggered by the property
		/// getters; setupConnectData multiplies it by TimeSpan.TicksPerMillisecond before
		/// comparing.
		/// </summary>
		private int _dataUpdateInterval = 100;
		/// <summary>
		/// Entry name of the first connection returned by RasEnumConnections, or an empty string
		/// when there is none.
		/// </summary>
		private string _connectEntryName = "";
		/// <summary>
		/// Handle of the first enumerated connection; IntPtr.Zero when none was found, which makes
		/// HangUp skip the RAS calls.
		/// </summary>
		private IntPtr _connectHandle = IntPtr.Zero;
		/// <summary>
		/// Dial gate: ShowInternetDialDialog and RasDial run only while it is true and clear it
		/// before dialling; setupConnectData sets it true again only when it sees no connections,
		/// and false while any exist.
		/// </summary>
		private bool _permitDial = true;
		private bool _connected;
		private int _connectDuration;
		private int _connectSpeed;
		private int _sentBytes;
		private int _receivedBytes;
		/// <summary>
		/// Tick count when this instance first saw the current connection; 0 means not yet
		/// recorded. It is used only for the 9x-style duration calculation.
		/// </summary>
		private long _startTicks;
		/// <summary>
		/// Time of the last refresh. It starts at 0, so the first property read always passes the
		/// interval check and queries RAS.
		/// </summary>
		private long _dataUpdatedTicks;

		/// <summary>
		/// The RasEnumEntries overloads differ only in the array element type, so the marshaller
		/// lays out RASENTRYNAME_BASE or RASENTRYNAME_500 records according to which one
		/// GetEntryNames picks for the OS version.
		/// </summary>
		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumEntries( string reserved, string lpszPhonebook, [In, Out] RASENTRYNAME_BASE[] lprasentryname, ref int lpcb, out int lpcEntries );

		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumEntries( string reserved, string lpszPhonebook, [In, Out] RASENTRYNAME_500[] lprasentryname, ref int lpcb, out int lpcEntries );

		/// <summary>
		/// Three overloads bind the same RasEnumConnections export to the RASCONN_400, RASCONN_500
		/// and RASCONN_501 layouts; setupConnectData chooses one by major and minor version.
		/// </summary>
		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumConnections( [In, Out] RASCONN_400[] lprasconn, ref int lpcb, out int lpcConnections );

		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumConnections( [In, Out] RASCONN_500[] lprasconn, ref int lpcb, out int lpcConnections );

		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumConnections( [In, Out] RASCONN_501[] lprasconn, ref int lpcb, out int lpcConnections );

		[DllImport( "rasapi32.dll", EntryPoint = "RasGetConnectStatus", CharSet = CharSet.Ansi )]
		private static extern int apiRasGetConnectStatus( IntPtr hrasconn, ref RASCONNSTATUS lprasconnstatus );

		[DllImport( "rasapi32.dll", EntryPoint = "RasGetConnectionStatistics", CharSet = CharSet.Auto )]
		private static extern int apiRasGetConnectionStatistics( IntPtr hRasConn, ref RAS_STATS lpStatistics );

		[DllImport( "rasapi32.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto )]
		private static extern int apiRasHangUp( IntPtr hrasconn );

		[DllImport( "wininet.dll", EntryPoint = "InternetDial", CharSet = CharSet.Auto )]
		private static extern int apiInternetDial( IntPtr hwndParent, string lpszConnectoid, int dwFlags, out IntPtr lpdwConnection, int dwReserved );

		/// <summary>
		/// RasDialDlg returns nonzero on success, unlike most RAS functions here, which return 0 on
		/// success; ShowRasDialDialog tests it accordingly.
		/// </summary>
		[DllImport( "rasdlg.dll", EntryPoint = "RasDialDlg", CharSet = CharSet.Ansi )]
		private static extern int apiRasDialDlg( string lpszPhonebook, string lpszEntry, string lpszPhoneNumber, ref RASDIALDLG lpInfo );

		/// <summary>
		/// The notifier is passed as null with notifier type 0 in RasDial below, so the call runs
		/// synchronously and returns only after the dial attempt finishes.
		/// </summary>
		[DllImport( "rasapi32.dll", EntryPoint = "RasDial", CharSet = CharSet.Ansi )]
		private static extern int apiRasDial( int lpRasDialExtensions, string lpszPhonebook, ref RASDIALPARAMS lpRasDialParams, int dwNotifierType, callback_RasDialFunc lpvNotifier, ref IntPtr lphRasConn );

		[DllImport( "rasapi32.dll", EntryPoint = "RasGetEntryProperties", CharSet = CharSet.Ansi )]
		private static extern int apiRasGetEntryProperties( string lpszPhonebook, string lpszEntry, ref RASENTRY lpRasEntry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize );

		[DllImport( "rasapi32.dll", EntryPoint = "RasSetEntryProperties", CharSet = CharSet.Ansi )]
		private static extern int apiRasSetEntryProperties( string lpszPhonebook, string lpszEntry, ref RASENTRY lpRasEntry, int dwEntryInfoSize, int lpbDeviceInfo, int dwDeviceInfoSize );

		[DllImport( "rasapi32.dll", EntryPoint = "RasGetSubEntryProperties", CharSet = CharSet.Ansi )]
		private static extern int apiRasGetSubEntryProperties( string lpszPhonebook, string lpszEntry, int dwSubEntry, ref RASSUBENTRY lpRasSubEntry, ref int lpdwcb, int lpbDeviceConfig, int lpcbDeviceConfig );

		[DllImport( "rasapi32.dll", EntryPoint = "RasSetSubEntryProperties", CharSet = CharSet.Ansi )]
		private static extern int apiRasSetSubEntryProperties( string lpszPhonebook, string lpszEntry, int dwSubEntry, ref RASSUBENTRY lpRasSubEntry, int dwcbRasSubEntry, int lpbDeviceConfig, int dwcbDeviceConfig );

		[DllImport( "rasapi32.dll", EntryPoint = "RasGetEntryDialParams", CharSet = CharSet.Ansi )]
		private static extern int apiRasGetEntryDialParams( string lpszPhonebook, ref RASDIALPARAMS lprasdialparams, out bool lpfPassword );

		[DllImport( "rasapi32.dll", EntryPoint = "RasSetEntryDialParams", CharSet = CharSet.Ansi )]
		private static extern int apiRasSetEntryDialParams( string lpszPhonebook, ref RASDIALPARAMS lprasdialparams, bool fRemovePassword );

		[DllImport( "rasapi32.dll", EntryPoint = "RasCreatePhonebookEntry", CharSet = CharSet.Ansi )]
		private static extern int apiRasCreatePhonebookEntry( IntPtr hwnd, string lpszPhonebook );

		[DllImport( "rasapi32.dll", EntryPoint = "RasEditPhonebookEntry", CharSet = CharSet.Ansi )]
		private static extern int apiRasEditPhonebookEntry( IntPtr hwnd, string lpszPhonebook, string lpszEntryName );

		[DllImport( "rasapi32.dll", EntryPoint = "RasRenameEntry", CharSet = CharSet.Ansi )]
		private static extern int apiRasRenameEntry( string lpszPhonebook, string lpszOldEntry, string lpszNewEntry );

		[DllImport( "rasapi32.dll", EntryPoint = "RasDeleteEntry", CharSet = CharSet.Ansi )]
		private static extern int apiRasDeleteEntry( string lpszPhonebook, string lpszEntry );

		[DllImport( "rasapi32.dll", EntryPoint = "RasValidateEntryName", CharSet = CharSet.Ansi )]
		private static extern int apiRasValidateEntryName( string lpszPhonebook, string lpszEntry );

		/// <summary>
		/// Declared with CharSet.Unicode, matching the Unicode layout of the RASENTRYDLG struct
		/// that it receives; the other RAS imports use the ANSI struct layouts.
		/// </summary>
		[DllImport( "rasdlg.dll", EntryPoint = "RasEntryDlg", CharSet = CharSet.Unicode )]
		private static extern int apiRasEntryDlg( string lpszPhonebook, string lpszEntry, ref RASENTRYDLG lpInfo );

		[DllImport( "rasapi32.dll", EntryPoint = "RasEnumDevices", CharSet = CharSet.Ansi )]
		private static extern int apiRasEnumDevices( [In, Out] RASDEVINFO[] lpRasDevInfo, ref int lpcb, ref int lpcDevices );

		/// <summary>取得する各データの更新間隔をミリ秒単位で設定する</summary>
		public int DataUpdateInterval
		{
			// No range check: 0 or any negative value makes every property read refresh, because
			// the elapsed tick count is never below the limit.
			get { return _dataUpdateInterval; }
			set { _dataUpdateInterval = value; }
		}

		/// <summary>接続中(接続試行中)のエントリ名を取得する</summary>
		public string ConnectEntryName
		{
			get
			{
				// Each getter passes true, so repeated reads within DataUpdateInterval return
				// cached values instead of querying RAS again.
				setupConnectData( true );
				return _connectEntryName;
			}
		}

		/// <summary>接続中であればtrue、非接続であればfalse</summary>
		public bool Connected
		{
			get
			{
				setupConnectData( true );
				return _connected;
			}
		}

		/// <summary>接続中の場合、接続開始からの経過時間をミリ秒単位で取得する</summary>
		public int ConnectDuration
		{
			get
			{
				setupConnectData( true );
				return _connectDuration;
			}
		}

		/// <summary>接続中の場合、接続速度をバイト/秒の単位で取得する</summary>
		public int ConnectSpeed
		{
			get
			{
				setupConnectData( true );
				return _connectSpeed;
			}
		}

		/// <summary>接続中の場合、送信の累計バイト数を取得する</summary>
		public int SentBytes
		{
			get
			{
				setupConnectData( true );
				return _sentBytes;
			}
		}

		/// <summary>接続中の場合、受信の累計バイト数を取得する</summary>
		public int ReceivedBytes
		{
			get
			{
				setupConnectData( true );
				return _receivedBytes;
			}
		}

		/// <summary>Inernet Explorer標準のダイアルコントロールを表示する</summary>
		/// <param name="handle"></param>
		/// <param name="entryName"></param>
		/// <returns></returns>
		public bool ShowInternetDialDialog( IntPtr handle, string entryName )
		{
			// Returns true only when InternetDial returns 0; if a dial is already in progress or
			// connected (_permitDial false), nothing is attempted and false is returned.
			bool isSucceeded = false;
			if( _permitDial == true )
			{
				// Cleared before dialling so that a re-entrant call during the dial is refused;
				// the refresh at the end sets it back only if no connection exists afterwards.
				_permitDial = false;
				IntPtr connectionHandle = IntPtr.Zero;
				// The connection handle returned by InternetDial is not stored; setupConnectData
				// finds the connection through RasEnumConnections instead.
				int ret = apiInternetDial( handle, entryName, INTERNET_AUTODIAL_FORCE_UNATTENDED, out connectionHandle, 0 );
				if( ret == 0 )
				{
					isSucceeded = true;
				}
				// Forced refresh, ignoring the interval, so Connected and the other properties
				// reflect the outcome immediately.
				setupConnectData( false );
			}
			return isSucceeded;
		}

		/// <summary>接続を切断する</summary>
		/// <returns></returns>
		public bool HangUp()
		{
			// With no recorded handle, nothing is hung up and false is returned, but the state is
			// still refreshed below.
			bool isSucceeded = false;
			if( _connectHandle != IntPtr.Zero )
			{
				// Uses the handle cached by the last refresh, which is the first connection
				// RasEnumConnections reported, not necessarily one this instance dialled.
				int ret = apiRasHangUp( _connectHandle );
				// RasHangUpは非同期通信のため、切断までの処理完了を待つ
				RASCONNSTATUS lpRasConnStatus = new RASCONNSTATUS();
				// RasGetConnectStatus needs dwSize set to the version-specific value from
				// getDwSize_RASCONNSTATUS.
				lpRasConnStatus.dwSize = getDwSize_RASCONNSTATUS();
				// Busy-waits until RAS reports the handle as invalid, meaning the hang-up has
				// completed; Sleep(0) only yields the rest of the time slice, and any other
				// status, including errors, keeps the loop running.
				while( true )
				{
					int status = apiRasGetConnectStatus( _connectHandle, ref lpRasConnStatus );
					if( status == ERROR_INVALID_HANDLE )
					{
						break;
					}
					Thread.Sleep( 0 );
				}
				// Success reflects only the RasHangUp return code; the wait loop's result does not
				// change it.
				if( ret == 0 )
				{
					isSucceeded = true;
				}
			}
			// Forced refresh; once no connection remains it clears the handle, zeroes the
			// statistics and re-enables dialling.
			setupConnectData( false );
			return isSucceeded;
		}

		/// <summary>変数を強制的に更新する</summary>
		public void UpdateConnectData()
		{
			// Passes false, so the refresh runs regardless of DataUpdateInterval.
			setupConnectData( false );
		}

		/// <summary>エントリ名の一覧を取得する。phonebookPathの指定がない標準アドレス帳のみからエントリ名を取得する(RasEnumEntriesを使用)</summary>
		/// <returns>エントリ名一覧</returns>
		public string[] GetEntryNames()
		{
			// A null phonebook path makes RAS use the default phonebook.
			return GetEntryNames( null );
		}

		/// <summary>エントリ名の一覧を取得する(RasEnumEntriesを使用)</summary>
		/// <param name="phonebookPath">アドレス帳ファイルのパス</param>
		/// <returns>エントリ名一覧</returns>
		public string[] GetEntryNames( string phonebookPath )
		{
			// Returns null when no entries exist, or when the major version is below 4 and neither
			// branch runs.
			string[] entryNames = null;
			int lpcb = 0;
			int lpcb2 = 0;
			int lpcEntries = 0;
			// Major version 4 uses the smaller RASENTRYNAME_BASE layout; 5 and above use
			// RASENTRYNAME_500, which adds flags and the phonebook path.
			if( _os.Version.Major == 4 )
			{
				// RAS_1.0(Windows NT) / RAS_3.0(Windows 95/98)
				lpcb = getDwSize_RASENTRYNAME_BASE();
				RASENTRYNAME_BASE[] rasEntryName = new RASENTRYNAME_BASE[1];
				rasEntryName[0].dwSize = lpcb;
				lpcb2 = lpcb;
				// The first call uses a single-record buffer to learn the entry count in
				// lpcEntries and the required byte size in lpcb2; its return code is not checked.
				apiRasEnumEntries( null, phonebookPath, rasEntryName, ref lpcb2, out lpcEntries );
				if( 0 < lpcEntries )
				{
					// The array is reallocated to the reported count and every record gets dwSize,
					// so the second call can fill all entries using the byte size from the first
					// call.
					rasEntryName = new RASENTRYNAME_BASE[lpcEntries];
					for( int i = 0; i < rasEntryName.Length; i++ )
					{
						rasEntryName[i].dwSize = lpcb;
					}
					apiRasEnumEntries( null, phonebookPath, rasEntryName, ref lpcb2, out lpcEntries );
					entryNames = new string[rasEntryName.Length];
					for( int i = 0; i < rasEntryName.Length; i++ )
					{
						// Copies names in enumeration order; the number of names equals the count
						// reported by the first call.
						entryNames[i] = rasEntryName[i].szEntryName;
					}
				}
				else
				{
					// Zero entries gives null rather than an empty array, so callers must check
					// for null.
					entryNames = null;
				}
			}
			else if( 5 <= _os.Version.Major )
			{
				// RAS_5.0(Windows 2000以後)
				lpcb = getDwSize_RASENTRYNAME_500();
				RASENTRYNAME_500[] rasEntryName = new RASENTRYNAME_500[1];
				rasEntryName[0].dwSize = lpcb;
				lpcb2 = lpcb;
				// Same two-pass pattern as the version-4 branch: probe with one record, then
				// enumerate into an array sized from lpcEntries.
				apiRasEnumEntries( null, phonebookPath, rasEntryName, ref lpcb2, out lpcEntries );
				if( 0 < lpcEntries )
				{
					rasEntryName = new RASENTRYNAME_500[lpcEntries];
					for( int i = 0; i < rasEntryName.Length; i++ )
					{
						rasEntryName[i].dwSize = lpcb;
					}
					apiRasEnumEntries( null, phonebookPath, rasEntryName, ref lpcb2, out lpcEntries );
					entryNames = new string[rasEntryName.Length];
					for( int i = 0; i < rasEntryName.Length; i++ )
					{
						entryNames[i] = rasEntryName[i].szEntryName;
					}
				}
				else
				{
					entryNames = null;
				}
			}
			return entryNames;
		}

		/// <summary>RasDialDlg関数を使用してRAS接続を試行する</summary>
		/// <param name="handle">ダイアログボックスを表示するウィンドウのハンドル</param>
		/// <param name="entryName">接続するRASのエントリ名</param>
		/// <returns>接続試行が実行できたら真、接続できなかったら偽</returns>
		public bool ShowRasDialDialog( IntPtr handle, string entryName )
		{
			bool isSucceeded = false;

			RASDIALDLG lpInfo = new RASDIALDLG();
			// dwSize is the marshaled size of this RASDIALDLG layout; hwndOwner parents the
			// dialog.
			lpInfo.dwSize = Marshal.SizeOf( typeof( RASDIALDLG ) );
			lpInfo.hwndOwner = handle;
			// Null phonebook and phone number make RAS use the default phonebook and the entry's
			// stored number; this path neither checks _permitDial nor refreshes connection state.
			int ret = apiRasDialDlg( null, entryName, null, ref lpInfo );
			if( ret != 0 )
			{
				isSucceeded = true;
			}
			return isSucceeded;
		}

		/// <summary>RAS接続を試行し、変数を更新する</summary>
		/// <param name="entryName">接続に使用する標準アドレス帳のエントリ名を指定する</param>
		/// <returns>処理が成功すればtrue</returns>
		public bool RasDial( string entryName )
		{
			return RasDial( null, entryName );
		}

		/// <summary>RAS接続を試行し、変数を更新する(RasDialを使用)</summary>
		/// <param name="phonebookPath">RAS接続に使用するアドレス帳のパスを指定する</param>
		/// <param name="entryName">接続に使用するRASのエントリ名を指定する</param>
		/// <returns>処理が成功すればtrue</returns>
		public bool RasDial( string phonebookPath, string entryName )
		{
			// ret accumulates the return codes of the two calls, so any nonzero value means one of
			// them failed.
			bool result = false;
			int ret = 0;
			if( _permitDial == true )
			{
				_permitDial = false;

				RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
				// szEntryName selects the entry whose stored dial parameters are read below.
				lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
				lpRasDialParams.szEntryName = entryName;
				bool lpfPassword = false;
				// Loads the stored user name, password and other dial parameters into the struct,
				// which is then passed straight to RasDial.
				ret += apiRasGetEntryDialParams( phonebookPath, ref lpRasDialParams, out lpfPassword );
				if( ret == 0 )
				{
					IntPtr lphRasConn = IntPtr.Zero;
					// With extensions 0 and a null notifier, the call blocks until the dial
					// succeeds or fails, and lphRasConn receives a handle even on many failures.
					ret += apiRasDial( 0, phonebookPath, ref lpRasDialParams, 0, null, ref	lphRasConn );
					// A failed dial that still produced a handle is hung up so the RAS connection
					// slot is released before the refresh.
					if( ret != 0 && lphRasConn != IntPtr.Zero )
					{
						apiRasHangUp( lphRasConn );
					}
				}
				if( ret == 0 )
				{
					result = true;
				}
				// Forced refresh: on success it records the new connection and keeps _permitDial
				// false; on failure it finds no connection and sets the gate back to true.
				setupConnectData( false );
			}
			return result;
		}

		/// <summary>「エントリの追加」のダイアログを表示する</summary>
		/// <param name="handle">ダイアログを表示するウィンドウのハンドル</param>
		/// <returns></returns>
		public bool ShowAddEntryDialog( IntPtr handle )
		{
			return ShowAddEntryDialog( handle, null );
		}

		/// <summary>「エントリの追加」のダイアログを表示する</summary>
		/// <param name="handle">ダイアログを表示するウィンドウのハンドル</param>
		/// <param name="phonebookPath">アドレス帳のパス</param>
		/// <returns></returns>
		public bool ShowAddEntryDialog( IntPtr handle, string phonebookPath )
		{
			bool isSucceeded = false;
			int ret = 0;
			// NT-family systems use RasEntryDlg with the new-entry flag; other platforms fall back
			// to RasCreatePhonebookEntry.
			if( _os.Platform == PlatformID.Win32NT )
			{
				RASENTRYDLG lpInfo = new RASENTRYDLG();
				lpInfo.dwSize = getDwSize_RASENTRYDLG();
				lpInfo.hwndOwner = handle;
				lpInfo.dwFlags = RASEDFLAG_NewPhoneEntry;	// 新規エントリの追加
				// RasEntryDlg returns nonzero on success, so it is mapped to 0 for success and 1
				// for failure; the final check then treats both branches alike, since
				// RasCreatePhonebookEntry returns 0 on success.
				ret = ( apiRasEntryDlg( phonebookPath, null, ref lpInfo ) != 0 ) ? 0 : 1;
			}
			else
			{
				ret = apiRasCreatePhonebookEntry( handle, phonebookPath );
			}
			if( ret == 0 )
			{
				isSucceeded = true;
			}
			return isSucceeded;
		}

		/// <summary>エントリを削除する</summary>
		/// <param name="entryName">削除するエントリ名</param>
		/// <returns></returns>
		public bool DeleteEntry( string entryName )
		{
			return DeleteEntry( null, entryName );
		}

		/// <summary>エントリを削除する</summary>
		/// <param name="phonebookPath">削除するエントリのアドレス帳ファイルのパス</param>
		/// <param name="entryName">削除するエントリ名</param>
		/// <returns></returns>
		public bool DeleteEntry( string phonebookPath, string entryName )
		{
			bool isSucceeded = false;
			// RasDeleteEntry returns 0 on success; a null path deletes from the default phonebook.
			int ret = apiRasDeleteEntry( phonebookPath, entryName );
			if( ret == 0 )
			{
				isSucceeded = true;
			}
			return isSucceeded;
		}

		/// <summary>エントリの設定を指定のアドレス帳から標準アドレス帳にコピーする</summary>
		/// <param name="srcPhonebookPath">コピー元のアドレス帳ファイルのパス</param>
		/// <param name="entryName">エントリ名</param>
		/// <returns></returns>
		public bool ImportEntry( string srcPhonebookPath, string entryName )
		{
			// A null destination path sends the copy to the default phonebook.
			return CopyEntry( srcPhonebookPath, null, entryName );
		}

		/// <summary>エントリの設定を標準アドレス帳から指定のアドレス帳にコピーする</summary>
		/// <param name="dstPhonebookPath">コピー先のアドレス帳ファイルのパス</param>
		/// <param name="entryName">エントリ名</param>
		/// <returns></returns>
		public bool ExportEntry( string dstPhonebookPath, string entryName )
		{
			return CopyEntry( null, dstPhonebookPath, entryName );
		}

		/// <summary>エントリの設定を指定のアドレス帳からコピーする</summary>
		/// <param name="srcPhonebookPath">コピー元のアドレス帳ファイルのパス</param>
		/// <param name="dstPhonebookPath">コピー先のアドレス帳ファイルのパス</param>
		/// <param name="entryName">エントリ名</param>
		/// <returns></returns>
		public bool CopyEntry( string srcPhonebookPath, string dstPhonebookPath, string entryName )
		{
			// Entry copying is supported only on NT-family platforms; elsewhere it returns false
			// without calling RAS.
			if( _os.Platform != PlatformID.Win32NT )
			{
				return false;
			}
			
			bool isSucceeded = false;
			int ret = 0;

			// コピー元のエントリ情報を取得
			RASENTRY rasEntry = new RASENTRY();
			// The buffer length passed to RAS is the full marshaled size, which includes the
			// trailing additionalSpace array, while dwSize carries the per-version value from
			// getDwSize_RASENTRY.
			int sizeOfRasEntry = Marshal.SizeOf( rasEntry );
			rasEntry.dwSize = getDwSize_RASENTRY();
			int lpdwEntryInfoSize = sizeOfRasEntry;
			// Device-info pointers and sizes are passed as 0, so only the RASENTRY record itself
			// is copied.
			ret = apiRasGetEntryProperties( srcPhonebookPath, entryName, ref rasEntry, ref lpdwEntryInfoSize, 0, 0 );
			if( ret == 0 )
			{
				// コピー先にエントリ情報をコピー
				lpdwEntryInfoSize = sizeOfRasEntry;
				ret = apiRasSetEntryProperties( dstPhonebookPath, entryName, ref rasEntry, lpdwEntryInfoSize, 0, 0 );
				if( ret == 0 )
				{
					// isSucceeded becomes true only here; the sub-entry and dial-parameter steps
					// below can only clear it.
					isSucceeded = true;
				}
			}
			
			// dwSubEntries comes from the entry just read; RAS sub-entry indexes start at 1, hence
			// i + 1, so i = 0 and 1 copy sub-entries 1 and 2.
			for( int i = 0; i < rasEntry.dwSubEntries; i++ )
			{
				
				// コピー元のエントリ情報を取得
				RASSUBENTRY rasSubEntry = new RASSUBENTRY();
				int sizeOfRasSubEntry = Marshal.SizeOf( rasSubEntry );
				rasSubEntry.dwSize = getDwSize_RASSUBENTRY();
				int lpdwcb = sizeOfRasSubEntry;
				ret = apiRasGetSubEntryProperties( srcPhonebookPath, entryName, i + 1, ref rasSubEntry, ref lpdwcb, 0, 0 );
				if( ret == 0 )
				{
					// コピー先にエントリ情報をコピー
					lpdwcb = sizeOfRasSubEntry;
					ret = apiRasSetSubEntryProperties( dstPhonebookPath, entryName, i + 1, ref rasSubEntry, lpdwcb, 0, 0 );
				}
				// Any sub-entry whose read or write fails marks the whole copy as failed, but the
				// loop still continues with the remaining sub-entries.
				if( ret != 0 )
				{
					isSucceeded = false;
				}
			}

			// Dial parameters such as user name and password are stored apart from the entry
			// properties, so they need a separate read and write.
			RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
			lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
			lpRasDialParams.szEntryName = entryName;
			bool lpfPassword = false;
			ret = apiRasGetEntryDialParams( srcPhonebookPath, ref lpRasDialParams, out lpfPassword );
			if( ret == 0 )
			{
				// fRemovePassword is false, so the password read from the source is stored with
				// the destination entry.
				ret = apiRasSetEntryDialParams( dstPhonebookPath, ref lpRasDialParams, false );
			}
			// A failure of either dial-parameter call turns the overall result false even if every
			// property copy succeeded.
			if( ret != 0 )
			{
				isSucceeded = false;
			}
			return isSucceeded;
		}

		/// <summary>標準アドレス帳において、エントリ名を変更する</summary>
		/// <param name="oldEntryName">変更するエントリ名</param>
		/// <param name="newEntryName">新しいエントリ名</param>
		/// <returns></returns>
		public bool RenameEntry( string oldEntryName, string newEntryName )
		{
			return RenameEntry( null, oldEntryName, newEntryName );
		}

		/// <summary>エントリ名を変更する</summary>
		/// <param name="phonebookPath">変更するエントリのアドレス帳ファイルのパス</param>
		/// <param name="oldEntryName">変更するエントリ名</param>
		/// <param name="newEntryName">新しいエントリ名</param>
		/// <returns></returns>
		public bool RenameEntry( string phonebookPath, string oldEntryName, string newEntryName )
		{
			bool isSucceeded = false;
			// RasRenameEntry returns 0 on success; a null path renames within the default
			// phonebook.
			int ret = apiRasRenameEntry( phonebookPath, oldEntryName, newEntryName );
			if( ret == 0 )
			{
				isSucceeded = true;
			}
			return isSucceeded;
		}

		/// <summary>「エントリのプロパティ」のダイアログを表示する</summary>
		/// <param name="handle">ダイアログを表示するウィンドウのハンドル</param>
		/// <param name="entryName">エントリ名</param>
		/// <returns></returns>
		public bool ShowEntryDialog( IntPtr handle, string entryName )
		{
			return ShowEntryDialog( handle, null, entryName );
		}

		/// <summary>「エントリのプロパティ」のダイアログを表示する</summary>
		/// <param name="handle">ダイアログを表示するウィンドウのハンドル</param>
		/// <param name="phonebookPath">エントリのアドレス帳ファイルのパス</param>
		/// <param name="entryName">エントリ名</param>
		/// <returns></returns>
		public bool ShowEntryDialog( IntPtr handle, string phonebookPath, string entryName )
		{
			bool isSucceeded = false;
			int ret = 0;
			// As in ShowAddEntryDialog, NT-family systems use RasEntryDlg with its
			// nonzero-on-success result mapped to 0, and other platforms use
			// RasEditPhonebookEntry.
			if( _os.Platform == PlatformID.Win32NT )
			{
				RASENTRYDLG lpInfo = new RASENTRYDLG();
				lpInfo.dwSize = getDwSize_RASENTRYDLG();
				lpInfo.hwndOwner = handle;
				ret = ( apiRasEntryDlg( phonebookPath, entryName, ref lpInfo ) != 0 ) ? 0 : 1;
			}
			else
			{
				ret = apiRasEditPhonebookEntry( handle, phonebookPath, entryName );
			}
			if( ret == 0 )
			{
				isSucceeded = true;
			}
			return isSucceeded;
		}

		/// <summary>RASのログオン名を取得する</summary>
		/// <param name="entryName">ログオン名を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryUserName( string entryName )
		{
			return GetEntryUserName( null, entryName );
		}

		/// <summary>RASのログオン名を取得する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳のパスを指定する。</param>
		/// <param name="entryName">ログオン名を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryUserName( string phonebookPath, string entryName )
		{
			RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
			lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
			lpRasDialParams.szEntryName = entryName;
			bool lpfPassword = false;
			// The return code is not consulted; the caller gets szUserName as it stands after the
			// call returns.
			apiRasGetEntryDialParams( phonebookPath, ref lpRasDialParams, out lpfPassword );
			return lpRasDialParams.szUserName;
		}

		/// <summary>RASのパスワードを取得する。標準アドレス帳から情報を取得する</summary>
		/// <param name="entryName">パスワードを取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryPassword( string entryName )
		{
			return GetEntryPassword( null, entryName );
		}

		/// <summary>RASのパスワードを取得する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳ファインのパスを指定する。</param>
		/// <param name="entryName">パスワードを取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryPassword( string phonebookPath, string entryName )
		{
			RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
			lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
			lpRasDialParams.szEntryName = entryName;
			bool lpfPassword = false;
			// As in GetEntryUserName, the result is the szPassword field after the call, whatever
			// RasGetEntryDialParams returned.
			apiRasGetEntryDialParams( phonebookPath, ref lpRasDialParams, out lpfPassword );
			return lpRasDialParams.szPassword;
		}

		/// <summary>RASの接続に使用する電話番号を取得する。標準アドレス帳から情報を取得する</summary>
		/// <param name="entryName">電話番号を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryPhoneNumber( string entryName )
		{
			return GetEntryPhoneNumber( null, entryName );
		}

		/// <summary>RASの接続に使用する電話番号を取得する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳ファインのパスを指定する。</param>
		/// <param name="entryName">電話番号を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryPhoneNumber( string phonebookPath, string entryName )
		{
			RASENTRY rasEntry = new RASENTRY();
			int sizeOfRasEntry = Marshal.SizeOf( rasEntry );
			rasEntry.dwSize = getDwSize_RASENTRY();
			int lpdwEntryInfoSize = sizeOfRasEntry;
			// Only szLocalPhoneNumber is returned; the area code, country code and alternate
			// numbers that RASENTRY also carries are ignored.
			apiRasGetEntryProperties( phonebookPath, entryName, ref rasEntry, ref lpdwEntryInfoSize, 0, 0 );
			return rasEntry.szLocalPhoneNumber;
		}

		/// <summary>RASの接続に使用するメーデム名を取得する。標準アドレス帳から情報を取得する</summary>
		/// <param name="entryName">モデム名を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryModemName( string entryName )
		{
			return GetEntryModemName( null, entryName );
		}

		/// <summary>RASの接続に使用するメーデム名を取得する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳ファインのパスを指定する。</param>
		/// <param name="entryName">モデム名を取得するエントリ名を指定する。</param>
		/// <returns></returns>
		public string GetEntryModemName( string phonebookPath, string entryName )
		{
			RASENTRY rasEntry = new RASENTRY();
			int sizeOfRasEntry = Marshal.SizeOf( rasEntry );
			rasEntry.dwSize = getDwSize_RASENTRY();
			int lpdwEntryInfoSize = sizeOfRasEntry;
			apiRasGetEntryProperties( phonebookPath, entryName, ref rasEntry, ref lpdwEntryInfoSize, 0, 0 );
			// Returns the device name stored in the entry; it is not checked against the installed
			// modems.
			return rasEntry.szDeviceName;
		}

		/// <summary>認識されているモデム名の一覧を取得する</summary>
		/// <returns></returns>
		public string[] GetModemNames()
		{
			string[] modemNames = null;
			int lpcb = 0;
			int lpcb2 = 0;
			int lpcDevices = 0;
			// Two-pass enumeration like GetEntryNames: a one-record probe reports the device count
			// in lpcDevices and the needed size in lpcb2.
			lpcb = getDwSize_RASDEVINFO();
			RASDEVINFO[] rasDevInfo = new RASDEVINFO[1];
			rasDevInfo[0].dwSize = lpcb;
			lpcb2 = lpcb;
			apiRasEnumDevices( rasDevInfo, ref lpcb2, ref lpcDevices );
			if( 0 < lpcDevices )
			{
				rasDevInfo = new RASDEVINFO[lpcDevices];
				for( int i = 0; i < rasDevInfo.Length; i++ )
				{
					rasDevInfo[i].dwSize = lpcb;
				}
				apiRasEnumDevices( rasDevInfo, ref lpcb2, ref lpcDevices );
				string allModemNameText = string.Empty;
				for( int i = 0; i < rasDevInfo.Length; i++ )
				{
					// Only devices whose type equals "modem" exactly are kept; the comparison is
					// ordinal and case-sensitive.
					if( RASDT_Modem == rasDevInfo[i].szDeviceType )
					{
						// Names are joined with '\0' separators, for example the modems "A" and
						// "C" give "A\0C\0", which is then trimmed to "A\0C" and split into { "A",
						// "C" }.
						allModemNameText += rasDevInfo[i].szDeviceName + '\0';
					}
				}
				// Trimming removes the trailing separator and any separators left at either end by
				// empty device names, so no empty string appears at the ends of the result.
				allModemNameText = allModemNameText.Trim( new char[] { '\0' } );
				if( 0 < allModemNameText.Length )
				{
					modemNames = allModemNameText.Split( new char[] { '\0' } );
				}
			}
			// Null when there are no devices at all or none of them is a modem.
			return modemNames;
		}

		/// <summary>エントリのログオン名を設定する。標準アドレス帳から情報を取得する</summary>
		/// <param name="entryName">ログオン名を設定するエントリ名を指定する。</param>
		/// <param name="userName">ログオン名を指定する。</param>
		/// <returns></returns>
		public bool SetEntryUserName( string entryName, string userName )
		{
			return SetEntryUserName( null, entryName, userName );
		}

		/// <summary>エントリのログオン名を設定する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳ファインのパスを指定する。</param>
		/// <param name="entryName">ログオン名を設定するエントリ名を指定する。</param>
		/// <param name="userName">ログオン名を指定する。</param>
		/// <returns></returns>
		public bool SetEntryUserName( string phonebookPath, string entryName, string userName )
		{
			bool isSucceeded = false;
			int ret = 0;
			RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
			lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
			lpRasDialParams.szEntryName = entryName;
			bool lpfPassword = false;
			// Reads the existing dial parameters first, so that writing them back changes only the
			// user name and keeps the other fields.
			ret = apiRasGetEntryDialParams( phonebookPath, ref lpRasDialParams, out lpfPassword );
			if( ret == 0 )
			{
				lpRasDialParams.szUserName = userName;
				// fRemovePassword is false, so the stored password is written back unchanged with
				// the new user name.
				ret = apiRasSetEntryDialParams( phonebookPath, ref lpRasDialParams, false );
				if( ret == 0 )
				{
					isSucceeded = true;
				}
			}
			return isSucceeded;
		}

		/// <summary>エントリのパスワードを設定する。標準アドレス帳から情報を取得する</summary>
		/// <param name="entryName">パスワードを設定するエントリ名を指定する。</param>
		/// <param name="password">パスワードを指定する。</param>
		/// <returns></returns>
		public bool SetEntryPassword( string entryName, string password )
		{
			return SetEntryPassword( null, entryName, password );
		}

		/// <summary>エントリのパスワードを設定する。phonebookPathにnullを指定すると標準アドレス帳(RasDefaultPhonebook)が使用される</summary>
		/// <param name="phonebookPath">アドレス帳ファインのパスを指定する。</param>
		/// <param name="entryName">パスワードを設定するエントリ名を指定する。</param>
		/// <param name="password">パスワードを指定する。</param>
		/// <returns></returns>
		public bool SetEntryPassword( string phonebookPath, string entryName, string password )
		{
			bool isSucceeded = false;
			int ret = 0;
			RASDIALPARAMS lpRasDialParams = new RASDIALPARAMS();
			lpRasDialParams.dwSize = getDwSize_RASDIALPARAMS();
			lpRasDialParams.szEntryName = entryName;
			bool lpfPassword = false;
			// Read-modify-write like SetEntryUserName: the current dial parameters are loaded and
			// only szPassword is replaced before saving.
			ret = apiRasGetEntryDialParams( phonebookPath, ref lpRasDialParams, out lpfPassword );
			if( ret == 0 )
			{
				lpRasDialParams.szPassword = password;
				ret = apiRasSetEntryDialParams( phonebookPath, ref lpRasDialParams, false );
				if( ret == 0 )
				{
					isSucceeded = true;
				}
			}
			return isSucceeded;
		}

		/// <summary>接続状態をチェックする</summary>
		/// <param name="isPeriodicalUpdate">定期的にデータを更新する</param>
		private void setupConnectData( bool isPeriodicalUpdate )
		{
			// Throttled refresh: for example, with an interval of 100 ms, a read within 100 ×
			// 10,000 = 1,000,000 ticks of the last refresh returns without querying RAS.
			if( isPeriodicalUpdate )
			{
				if( (DateTime.Now.Ticks - _dataUpdatedTicks) < _dataUpdateInterval * TimeSpan.TicksPerMillisecond )
				{
					return;
				}
			}
			// The timestamp is updated before the RAS queries, so the throttle counts from the
			// start of this refresh.
			_dataUpdatedTicks = DateTime.Now.Ticks;

			int lpcb = 0;
			int lpcConnections = 0;
			// Major 4 uses RASCONN_400, 5.0 uses RASCONN_500, and every later version (5.1 and any
			// 6.x or above) uses RASCONN_501.
			if( _os.Version.Major == 4 )
			{
				// RAS_1.0、RAS_3.0
				RASCONN_400[] rasConn = new RASCONN_400[1];
				rasConn[0].dwSize = getDwSize_RASCONN_400();
				lpcb = rasConn[0].dwSize;
				// A one-record probe: lpcConnections receives the active connection count, and
				// lpcb receives the byte size needed when the buffer is too small.
				apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections);
				if(0 < lpcConnections)
				{
					rasConn = new RASCONN_400[lpcConnections];
					// Only the first record's dwSize is set before the second call; RAS reads the
					// record version from that first element.
					rasConn[0].dwSize = getDwSize_RASCONN_400();
					apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections );
					// Only the first connection's handle and entry name are kept, even when
					// several connections are active.
					_connectHandle = rasConn[0].hrasconn;
					_connectEntryName = rasConn[0].szEntryName;
				}
				else
				{
					_connectHandle = IntPtr.Zero;
					_connectEntryName = "";
				}
			}
			else if( 5 <= _os.Version.Major )
			{
				// RAS_5.0
				if( _os.Version.Major == 5 && _os.Version.Minor == 0 )
				{
					// RAS_5.0(2000)
					RASCONN_500[] rasConn = new RASCONN_500[1];
					rasConn[0].dwSize = getDwSize_RASCONN_500();
					lpcb = rasConn[0].dwSize;
					apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections );
					if( 0 < lpcConnections )
					{
						rasConn = new RASCONN_500[lpcConnections];
						rasConn[0].dwSize = getDwSize_RASCONN_500();
						apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections );
						_connectHandle = rasConn[0].hrasconn;
						_connectEntryName = rasConn[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
				else
				{
					// RAS_5.1(XP)
					RASCONN_501[] rasConn = new RASCONN_501[1];
					rasConn[0].dwSize = getDwSize_RASCONN_501();
					lpcb = rasConn[0].dwSize;
					apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections );
					if( 0 < lpcConnections )
					{
						rasConn = new RASCONN_501[lpcConnections];
						rasConn[0].dwSize = getDwSize_RASCONN_501();
						apiRasEnumConnections( rasConn, ref lpcb, out lpcConnections );
						_connectHandle = rasConn[0].hrasconn;
						_connectEntryName = rasConn[0].szEntryName;
					}
					else
					{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
			}

			// lpcConnections stays 0 if the OS matched no branch, which takes the disconnected
			// path below.
			if( 0 < lpcConnections )
			{
				// 接続中
				_connected = true;
				// Keeps dialling blocked for as long as any connection exists, including ones
				// dialled outside this class.
				_permitDial = false;
				// The first refresh that sees a connection fixes the start time; later refreshes
				// keep it until a refresh finds no connection and resets it to 0.
				if( _startTicks == 0 )
				{
					// 接続開始時間を記録していなければ記録する(updateConnectDataを経由しない接続に備える)
					_startTicks = DateTime.Now.Ticks;
				}

				// Win32(NT系)
				if( _os.Platform == PlatformID.Win32NT )
				{
					RAS_STATS rasStats = new RAS_STATS();
					rasStats.dwSize = getDwSize_RAS_STATS();
					// Statistics come from the cached handle of the first connection; the duration
					// reported here is the one RAS keeps, not one derived from _startTicks.
					apiRasGetConnectionStatistics( _connectHandle, ref rasStats );
					_connectDuration = rasStats.dwConnectDuration;
					_connectSpeed = rasStats.dwBps;
					_sentBytes = rasStats.dwBytesXmited;
					_receivedBytes = rasStats.dwBytesRcved;
				}
				// Win32(9x系)
				else
				{
					// 開始時間の記録から接続時間を算出
					_connectDuration = (int) ((DateTime.Now.Ticks - _startTicks) / TimeSpan.TicksPerMillisecond);

					// レジストリから接続速度や送受信バイト数を取得
					RegistryKey registryKey = Registry.DynData.OpenSubKey( "PerfStats\\StatData", false );
					if( registryKey != null )
					{
						// Each value is read as a byte array and converted with BitConverter; a
						// missing value falls back to new byte[4], which converts to 0.
						_connectSpeed = BitConverter.ToInt32( (byte[]) registryKey.GetValue( "Dial-Up Adapter\\ConnectSpeed", new byte[4] ), 0 );
						_sentBytes = BitConverter.ToInt32( (byte[]) registryKey.GetValue( "Dial-Up Adapter\\BytesXmit", new byte[4] ), 0 );
						_receivedBytes = BitConverter.ToInt32( (byte[]) registryKey.GetValue( "Dial-Up Adapter\\BytesRecvd", new byte[4] ), 0 );
						// The key is closed only when it was opened; if PerfStats\StatData is
						// absent, speed and byte counts keep their previous values.
						registryKey.Close();
					}
				}
			}
			else
			{
				// 接続していない
				_connected = false;
				// With no connection, dialling is allowed again and all statistics and the start
				// time are reset to 0.
				_permitDial = true;
				_startTicks = 0;
				_connectDuration = 0;
				_connectSpeed = 0;
				_sentBytes = 0;
				_receivedBytes = 0;
			}
		}

		/// <summary>
		/// Returns the marshaled size of the RASENTRYNAME_BASE layout, used as dwSize and as the
		/// initial buffer length in GetEntryNames.
		/// </summary>
		private int getDwSize_RASENTRYNAME_BASE()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASENTRYNAME_BASE ) );
		}

		private int getDwSize_RASENTRYNAME_500()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASENTRYNAME_500 ) );
		}

		private int getDwSize_RASCONN_400()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASCONN_400 ) );
		}

		private int getDwSize_RASCONN_500()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASCONN_500 ) );
		}

		private int getDwSize_RASCONN_501()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASCONN_501 ) );
		}

		/// <summary>
		/// Unlike the Marshal.SizeOf helpers, this one and the RASENTRY and RASDIALPARAMS helpers
		/// return fixed per-version values to put into dwSize.
		/// </summary>
		private int getDwSize_RASCONNSTATUS()
		{
			int size = 0;
			// Version.ToString(2) keeps only major and minor, so version 6.1.7601 becomes "6.1"
			// and Windows 98's minor 10 gives "4.10".
			switch( _os.Version.ToString( 2 ) )   // メジャーバージョン、マイナーバージョンのみを抽出
			{
				case "4.0":		// Windows NT 4.0(?)
				case "4.10":    // Microsoft Windows 98(98 SE?)
				case "4.90":    // Windows Me
					size = 160;
					break;
				case "5.0":		// Windows 2000
				case "5.1":		// Windows XP
				case "6.0":		// Windows Vista
				case "6.1":		// Windows 7
					size = 288;
					break;
				// Unlisted versions get the same size as the newest listed ones.
				default:		// 標準構造体の指定のまま適用
					size = 288;
					break;
			}
			return size;
		}

		private int getDwSize_RAS_STATS()
		{
			return Marshal.SizeOf(typeof( RAS_STATS ) );
		}

		/// <summary>
		/// The returned value goes only into RASENTRY.dwSize; the buffer length passed to RAS is
		/// the marshaled struct size computed separately.
		/// </summary>
		private int getDwSize_RASENTRY()
		{
			int size = 0;
			switch( _os.Version.ToString( 2 ) )   // メジャーバージョン、マイナーバージョンのみを抽出
			{
				case "4.0":		// Windows NT 4.0(?)
				case "4.10":	// Microsoft Windows 98(98 SE?)
				case "4.90":    // Windows Me
					size = 1768;
					break;
				case "5.0":		// Windows 2000
					size = 2088;
					break;
				case "5.1":		// Windows XP
					size = 2884;
					break;
				case "6.0":		// Windows Vista
					size = 2924;
					break;
				case "6.1":		// Windows 7
					size = 2948;
					break;
				// Any unlisted version, newer or older, falls back to the largest value in the
				// table.
				default:		// 標準構造体の指定のまま適用
					size = 2948;
					break;
			}
			return size;
		}

		/// <summary>
		/// Fixed for every OS version; CopyEntry writes it into RASSUBENTRY.dwSize.
		/// </summary>
		private int getDwSize_RASSUBENTRY()
		{
			// 特に分岐の記述が確認できないので固定。
			return 288;
		}

		/// <summary>
		/// Per-version dwSize for RASDIALPARAMS, used by every dial-parameter read and write as
		/// well as by RasDial.
		/// </summary>
		private int getDwSize_RASDIALPARAMS()
		{
			int size = 0;
			switch( _os.Version.ToString( 2 ) )   // メジャーバージョン、マイナーバージョンのみを抽出
			{
				case "4.0":		// Windows NT 4.0(?)
				case "4.10":	// Microsoft Windows 98(98 SE?)
				case "4.90":    // Windows Me
					size = 1052;
					break;
				case "5.0":		// Windows 2000
				case "5.1":		// Windows XP
				case "6.0":		// Windows Vista
					size = 1060;
					break;
				case "6.1":		// Windows 7
					size = 1064;
					break;
				default:		// 標準構造体の指定のまま適用
					size = 1064;
					break;
			}
			return size;
		}

		/// <summary>
		/// Returns the marshaled size of RASDEVINFO, used in GetModemNames for each record's
		/// dwSize.
		/// </summary>
		private int getDwSize_RASDEVINFO()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASDEVINFO ) );
		}

		/// <summary>
		/// Returns the marshaled size of the Unicode RASENTRYDLG layout, used by both entry
		/// dialogs.
		/// </summary>
		private int getDwSize_RASENTRYDLG()
		{
			// windows.hの値に依存
			return Marshal.SizeOf(typeof( RASENTRYDLG ) );
		}

		/// <summary>
		/// Returns true only if GetModemNames lists a name equal to modemName (ordinal,
		/// case-sensitive); it is false when no modems are found. Each call enumerates the devices
		/// again.
		/// </summary>
		private bool modemNameExists( string modemName )
		{
			bool isExists = false;
			string[] modemNames = GetModemNames();
			if( modemNames == null )
			{
				return isExists;
			}
			foreach( string modemName2 in modemNames )
			{
				if( modemName2 == modemName )
				{
					isExists = true;
					break;
				}
			}
			return isExists;
		}

		/// <summary>RAS接続の状態</summary>
		private enum RASCONNSTATE : int
		{
			RASCS_OpenPort = 0,
			RASCS_PortOpened = 1,
			RASCS_ConnectDevice = 2,
			RASCS_DeviceConnected = 3,
			RASCS_AllDevicesConnected = 4,
			RASCS_Authenticate = 5,
			RASCS_AuthNotify = 6,
			RASCS_AuthRetry = 7,
			RASCS_AuthCallback = 8,
			RASCS_AuthChangePassword = 9,
			RASCS_AuthProject = 10,
			RASCS_AuthLinkSpeed = 11,
			RASCS_AuthAck = 12,
			RASCS_ReAuthenticate = 13,
			RASCS_Authenticated = 14,
			RASCS_PrepareForCallback = 15,
			RASCS_WaitForModemReset = 16,
			RASCS_WaitForCallback = 17,
			RASCS_Projected = 18,
			RASCS_StartAuthentication = 19,
			RASCS_CallbackComplete = 20,
			RASCS_LogonNetwork = 21,
			RASCS_SubEntryConnected = 22,
			RASCS_SubEntryDisconnected = 23,
			RASCS_Interactive = RASCS_PAUSED,
			RASCS_RetryAuthentication = RASCS_PAUSED + 1,
			RASCS_CallbackSetByCaller = RASCS_PAUSED + 2,
			RASCS_PasswordExpired = RASCS_PAUSED + 3,
			RASCS_InvokeEapUI = RASCS_PAUSED + 4,
			RASCS_Connected = RASCS_DONE,
			RASCS_Disconnected = RASCS_DONE + 1,
		}

		/// <summary>
		/// Filled by RasGetConnectStatus in HangUp, where only the function's return code is
		/// examined; string fields are fixed ANSI buffers, the default character set for these
		/// structs.
		/// </summary>
		private struct RASCONNSTATUS
		{
			public int dwSize;
			public RASCONNSTATE rasconnstate;
			public int dwError;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1 )]
			public string szPhoneNumber;
		}

		/// <summary>
		/// Layout used for RasEnumConnections when the major version is 4; the field order must
		/// match the native record exactly, since records are laid out back to back in the array.
		/// </summary>
		private struct RASCONN_400
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
		}

		/// <summary>
		/// Extends the base connection record with phonebook path and sub-entry index; RASCONN_500
		/// adds the entry GUID after these.
		/// </summary>
		private struct RASCONN_401
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szPhonebook;
			public int dwSubEntry;
		}

		private struct RASCONN_500
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szPhonebook;
			public int dwSubEntry;
			public Guid guidEntry;
		}

		/// <summary>
		/// Layout for Windows versions after 5.0, which adds flags and a 64-bit locally unique
		/// identifier after the entry GUID.
		/// </summary>
		private struct RASCONN_501
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szPhonebook;
			public int dwSubEntry;
			public Guid guidEntry;
			public int dwFlags;
			public long luid;
		}

		private struct RASCONN_BASE
		{
			public int dwSize;
			public IntPtr hrasconn;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
		}

		/// <summary>
		/// One record per RAS-capable device; GetModemNames filters on szDeviceType.
		/// </summary>
		private struct RASDEVINFO
		{
			public int dwSize;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
		}

		/// <summary>
		/// Passed to RasDialDlg; only dwSize and hwndOwner are set, and the other fields stay zero.
		/// </summary>
		private struct RASDIALDLG
		{
			public int dwSize;
			public IntPtr hwndOwner;
			public int dwFlags;
			public int xDlg;
			public int yDlg;
			public int dwSubEntry;
			public int dwError;
			public int reserved;
			public int reserved2;
		}

		/// <summary>
		/// The field layout shared by RasGetEntryDialParams, RasSetEntryDialParams and RasDial.
		/// szEntryName selects the entry, and szUserName and szPassword carry the stored
		/// credentials.
		/// </summary>
		private struct RASDIALPARAMS
		{
			public int dwSize;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1 )]
			public string szPhoneNumber;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxCallbackNumber + 1 )]
			public string szCallbackNumber;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = UNLEN + 1 )]
			public string szUserName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = PWLEN + 1 )]
			public string szPassword;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = DNLEN + 1 )]
			public string szDomain;
			public int dwSubEntry;
			/// <summary>
			/// Declared as IntPtr, so its width and the struct's marshaled size differ between
			/// 32-bit and 64-bit processes.
			/// </summary>
			public IntPtr dwCallbackId;
			public int dwIfIndex;
		}

		/// <summary>
		/// Full entry-properties layout; readers in this class use szLocalPhoneNumber, szDeviceName
		/// and dwSubEntries. The trailing 1024-byte additionalSpace enlarges the buffer that is
		/// handed to RAS.
		/// </summary>
		private struct RASENTRY
		{
			public int dwSize;
			public int dwfOptions;
			public int dwCountryID;
			public int dwCountryCode;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxAreaCode + 1 )]
			public string szAreaCode;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1 )]
			public string szLocalPhoneNumber;
			public int dwAlternateOffset;
			public RASIPADDR ipaddr;
			public RASIPADDR ipaddrDns;
			public RASIPADDR ipaddrDnsAlt;
			public RASIPADDR ipaddrWins;
			public RASIPADDR ipaddrWinsAlt;
			public int dwFrameSize;
			public int dwfNetProtocols;
			public int dwFramingProtocol;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szScript;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szAutodialDll;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szAutodialFunc;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxPadType + 1 )]
			public string szX25PadType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxX25Address + 1 )]
			public string szX25Address;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxFacilities + 1 )]
			public string szX25Facilities;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxUserData + 1 )]
			public string szX25UserData;
			public int dwChannels;
			public int dwReserved1;
			public int dwReserved2;
			public int dwSubEntries;
			public int dwDialMode;
			public int dwDialExtraPercent;
			public int dwDialExtraSampleSeconds;
			public int dwHangUpExtraPercent;
			public int dwHangUpExtraSampleSeconds;
			public int dwIdleDisconnectSeconds;
			public int dwType;
			public int dwEncryptionType;
			public int dwCustomAuthKey;
			/// <summary>
			/// Entry GUID; the fields from here to dwNetworkOutageTime follow guidId in declaration
			/// order, matching the layout RAS writes for the dwSize in use.
			/// </summary>
			public Guid guidId;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szCustomDialDll;
			public int dwVpnStrategy;
			public int dwfOptions2;
			public int dwfOptions3;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDnsSuffix )]
			public string szDnsSuffix;
			public int dwTcpWindowSize;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH )]
			public string szPrerequisitePbk;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szPrerequisiteEntry;
			public int dwRedialCount;
			public int dwRedialPause;
			public in6_addr ipv6addrDns;
			public in6_addr ipv6addrDnsAlt;
			public int dwIPv4InterfaceMetric;
			public int dwIPv6InterfaceMetric;
			public in6_addr ipv6addr;
			public int dwIPv6PrefixLength;
			public int dwNetworkOutageTime;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 1024 )]
			public byte[] additionalSpace;
		}

		/// <summary>
		/// Unicode layout to match the Unicode RasEntryDlg import; ShowAddEntryDialog sets dwFlags
		/// to create a new entry, while ShowEntryDialog leaves it 0 to edit one.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		private struct RASENTRYDLG
		{
			public int dwSize;
			public IntPtr hwndOwner;
			public int dwFlags;
			public int xDlg;
			public int yDlg;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntry;
			public int dwError;
			public int reserved;
			public int reserved2;
		}

		/// <summary>
		/// Entry-name record for major version 5 and above, carrying flags and the phonebook path
		/// after the name.
		/// </summary>
		private struct RASENTRYNAME_500
		{
			public int dwSize;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
			public int dwFlags;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1 )]
			public string szPhonebookPath;
		}

		/// <summary>
		/// Minimal entry-name record (size and name) used on major version 4.
		/// </summary>
		private struct RASENTRYNAME_BASE
		{
			public int dwSize;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1 )]
			public string szEntryName;
		}

		/// <summary>
		/// IPv4 address stored as four bytes in field order a, b, c, d.
		/// </summary>
		private struct RASIPADDR
		{
			public byte a;
			public byte b;
			public byte c;
			public byte d;
		}

		/// <summary>
		/// Sub-entry record copied by CopyEntry; the trailing 1024-byte array enlarges the buffer
		/// beyond the declared fields, as in RASENTRY.
		/// </summary>
		private struct RASSUBENTRY
		{
			public int dwSize;
			public int dwfFlags;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1 )]
			public string szDeviceType;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1 )]
			public string szDeviceName;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1 )]
			public string szLocalPhoneNumber;
			public int dwAlternateOffset;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 1024 )]
			public byte[] additionalSpace;
		}

		/// <summary>
		/// Counters filled by RasGetConnectionStatistics; setupConnectData copies dwBytesXmited,
		/// dwBytesRcved, dwBps and dwConnectDuration into its fields.
		/// </summary>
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

		/// <summary>
		/// Delegate type for the RasDial notifier argument; RasDial in this class passes null, so
		/// it is never invoked.
		/// </summary>
		private delegate void callback_RasDialFunc( uint unMsg, RASCONNSTATE rasconnstate, int dwError );

		/// <summary>
		/// IPv6 address marshaled inline as a 16-byte array inside RASENTRY.
		/// </summary>
		private struct in6_addr
		{
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 16 )]
			public byte[] u;
		}
	}
}
