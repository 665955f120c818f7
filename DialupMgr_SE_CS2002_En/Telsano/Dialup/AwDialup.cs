/*
 * Manages dial-up networking by calling the Windows Remote Access Service (RAS), RAS dialog and
 * WinINet dialing functions through P/Invoke. Most public methods fill a marshalled structure,
 * call one API and turn a return code of 0 into true; the entry-copy and credential setters read
 * an entry's settings with a Get call and write them back with a Set call. Structure sizes written
 * into dwSize come from Marshal.SizeOf or from per-OS tables keyed on the captured OS version.
 * Live connection state is cached in private fields that setupConnectData refreshes, with property
 * reads throttled by DataUpdateInterval and dial or hang-up calls forcing a refresh. The
 * _permitDial flag blocks a second dial from starting until a refresh finds no active connection.
 */
namespace Telsano.Dialup {
	using System;
	using System.Threading;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;

	/// <summary>
	/// Class that manages Dial-Up Networking
	/// </summary>
	public class AwDialup {

		#region Dll

			#region private const int

				/// <summary>
				/// Maximum lengths for the fixed ANSI character buffers below; most buffer fields
				/// add 1 for the terminating null, so an entry name buffer holds 256 + 1 = 257
				/// characters.
				/// </summary>
				private const int RAS_MaxDeviceType        = 16;
				private const int RAS_MaxPhoneNumber       = 128;
				private const int RAS_MaxEntryName         = 256;
				private const int RAS_MaxDeviceName        = 128;
				private const int RAS_MaxCallbackNumber    = 128;
				private const int RAS_MaxAreaCode          = 10;
				private const int RAS_MaxPadType           = 32;
				private const int RAS_MaxX25Address        = 200;
				private const int RAS_MaxFacilities        = 200;
				private const int RAS_MaxUserData          = 200;
				private const int RAS_MaxDnsSuffix         = 256;

				/// <summary>
				/// Base values for the paused and finished groups of RASCONNSTATE; the enum numbers
				/// the members after each base one by one, so RASCS_RetryAuthentication is 0x1001
				/// and RASCS_Disconnected is 0x2001.
				/// </summary>
				private const int RASCS_PAUSED             = 0x1000;
				private const int RASCS_DONE               = 0x2000;

				/// <summary>
				/// GetModemNames compares device types against this string with ordinary ==, so the
				/// match is exact and case-sensitive.
				/// </summary>
				private const string RASDT_Modem           = "modem";
				/// <summary>
				/// Set in RASENTRYDLG.dwFlags by ShowAddEntryDialog so RasEntryDlg opens for a new
				/// entry; ShowEntryDialog leaves dwFlags at 0 to edit an existing one.
				/// </summary>
				private const int RASEDFLAG_NewPhoneEntry  = 0x00000010;
				private const int MAX_PATH                 = 260;

				/// <summary>
				/// The only dial flag ShowInternetDialDialog passes to InternetDial.
				/// </summary>
				private const int INTERNET_AUTODIAL_FORCE_UNATTENDED = 2;

				/// <summary>
				/// Buffer lengths for the user name, password and domain fields of RASDIALPARAMS,
				/// each sized with one extra character for the null.
				/// </summary>
				private const int UNLEN  = 256;
				private const int PWLEN  = 256;
				private const int CNLEN  = 15;
				private const int DNLEN  = 15;

				/// <summary>
				/// HangUp keeps polling the old handle until RasGetConnectStatus returns this code,
				/// which it takes to mean the connection is gone.
				/// </summary>
				private const int ERROR_INVALID_HANDLE     = 6;
				/// <summary>
				/// Separator GetModemNames uses to join device names into one string before
				/// splitting them back into an array.
				/// </summary>
				private const char NULL_CHAR               = '\0';

			#endregion


			#region private struct

				/// <summary>
				/// Entry-name record for OS major version 4; GetEntryNames passes an array of these
				/// to RasEnumEntries, and every element's dwSize must hold the marshalled size.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASENTRYNAME_BASE {
					public int dwSize;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
				}


				/// <summary>
				/// Entry-name record GetEntryNames uses when the OS major version is 5 or higher;
				/// it adds flags and the phonebook path after the name.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASENTRYNAME_500 {
					public int dwSize;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
					public int dwFlags;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (MAX_PATH + 1))] public string szPhonebookPath;
				}


				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONN_BASE {
					public int dwSize;
					public IntPtr hrasconn;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
				}


				/// <summary>
				/// Connection record setupConnectData enumerates when the OS major version is 4.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONN_400 {
					public int dwSize;
					public IntPtr hrasconn;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceType + 1))] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceName + 1))] public string szDeviceName;
				}


				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONN_401 {
					public int dwSize;
					public IntPtr hrasconn;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceType + 1))] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceName + 1))] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szPhonebook;
					public int dwSubEntry;
				}


				/// <summary>
				/// Connection record setupConnectData uses only when the OS version is exactly 5.0.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONN_500 {
					public int dwSize;
					public IntPtr hrasconn;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceType + 1))] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceName + 1))] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szPhonebook;
					public int dwSubEntry;
					public System.Guid guidEntry;
				}


				/// <summary>
				/// Connection record setupConnectData uses for every other version with a major of
				/// 5 or more; it appends flags and a 64-bit LUID to the 500 layout.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONN_501 {
					public int dwSize;
					public IntPtr hrasconn;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxEntryName + 1))] public string szEntryName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceType + 1))] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (RAS_MaxDeviceName + 1))] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szPhonebook;
					public int dwSubEntry;
					public System.Guid guidEntry;
					public int dwFlags;
					public long luid;
				}


				/// <summary>
				/// Connection states, marshalled as an int inside RASCONNSTATUS and used in the
				/// dial callback signature.
				/// </summary>
				private enum RASCONNSTATE : int {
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


				/// <summary>
				/// Status record that HangUp fills while waiting for the disconnect; its dwSize
				/// comes from the per-OS table in getDwSize_RASCONNSTATUS rather than from
				/// Marshal.SizeOf.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASCONNSTATUS {
					public int dwSize;
					public RASCONNSTATE rasconnstate;
					public int dwError;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)] public string szPhoneNumber;
				}


				/// <summary>
				/// Device record; GetModemNames passes an array of these to RasEnumDevices and
				/// keeps names whose type is the modem string.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASDEVINFO {
					public int dwSize;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)] public string szDeviceName;
				}


				/// <summary>
				/// Has no StructLayout attribute, but C# structs are laid out sequentially by
				/// default; ShowRasDialDialog sizes it with Marshal.SizeOf and leaves every field
				/// except size and owner at zero.
				/// </summary>
				private struct RASDIALDLG {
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
				/// Dial parameters; the caller fills dwSize and the entry name,
				/// RasGetEntryDialParams fills the stored phone number and credentials, and the
				/// same struct is then handed to RasDial or RasSetEntryDialParams. dwCallbackId is
				/// an IntPtr, so its width follows the process bitness.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASDIALPARAMS {
					public int dwSize;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)] public string szEntryName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)] public string szPhoneNumber;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxCallbackNumber + 1)] public string szCallbackNumber;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = UNLEN + 1)] public string szUserName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PWLEN + 1)] public string szPassword;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = DNLEN + 1)] public string szDomain;
					public int dwSubEntry;
					public IntPtr dwCallbackId;
					public int dwIfIndex;
				}


				/// <summary>
				/// An IPv4 address held as four bytes in a.b.c.d order.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASIPADDR {
					public byte a;
					public byte b;
					public byte c;
					public byte d;
				}


				/// <summary>
				/// Full entry properties; callers pass Marshal.SizeOf of this struct as the buffer
				/// size but write a per-OS value from getDwSize_RASENTRY into dwSize, and the
				/// 1024-byte tail makes the buffer larger than the declared fields alone.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASENTRY {
					public int dwSize;
					public int dwfOptions;
					public int dwCountryID;
					public int dwCountryCode;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxAreaCode + 1)] public string szAreaCode;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)] public string szLocalPhoneNumber;
					public int dwAlternateOffset;
					public RASIPADDR ipaddr;
					public RASIPADDR ipaddrDns;
					public RASIPADDR ipaddrDnsAlt;
					public RASIPADDR ipaddrWins;
					public RASIPADDR ipaddrWinsAlt;
					public int dwFrameSize;
					public int dwfNetProtocols;
					public int dwFramingProtocol;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szScript;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szAutodialDll;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szAutodialFunc;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPadType + 1)] public string szX25PadType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxX25Address + 1)] public string szX25Address;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxFacilities + 1)] public string szX25Facilities;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxUserData + 1)] public string szX25UserData;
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
					public System.Guid guidId;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szCustomDialDll;
					public int dwVpnStrategy;
					public int dwfOptions2;
					public int dwfOptions3;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDnsSuffix)] public string szDnsSuffix;
					public int dwTcpWindowSize;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)] public string szPrerequisitePbk;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)] public string szPrerequisiteEntry;
					public int dwRedialCount;
					public int dwRedialPause;
					public in6_addr ipv6addrDns;
					public in6_addr ipv6addrDnsAlt;
					public int dwIPv4InterfaceMetric;
					public int dwIPv6InterfaceMetric;
					public in6_addr ipv6addr;
					public int dwIPv6PrefixLength;
					public int dwNetworkOutageTime;
					[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)] public byte[] additionalSpace;
				}


				/// <summary>
				/// A 16-byte IPv6 address kept as a by-value array; without StructLayout it uses
				/// the default sequential layout.
				/// </summary>
				private struct in6_addr {
					[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] u;
				}


				/// <summary>
				/// Declared Unicode to match the Unicode RasEntryDlg import, so szEntry is a buffer
				/// of 257 UTF-16 characters while every other struct here uses ANSI.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
				private struct RASENTRYDLG {
					public int dwSize;
					public IntPtr hwndOwner;
					public int dwFlags;
					public int xDlg;
					public int yDlg;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)] public string szEntry;
					public int dwError;
					public int reserved;
					public int reserved2;
				}


				/// <summary>
				/// Sub-entry properties copied by CopyEntry; dwSize is the fixed value from
				/// getDwSize_RASSUBENTRY, while the buffer size passed is Marshal.SizeOf including
				/// the 1024-byte tail.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RASSUBENTRY {
					public int dwSize;
					public int dwfFlags;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)] public string szDeviceType;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)] public string szDeviceName;
					[MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)] public string szLocalPhoneNumber;
					public int dwAlternateOffset;
					[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)] public byte[] additionalSpace;
				}


				/// <summary>
				/// Connection counters setupConnectData reads on Win32NT; every field is an int, so
				/// a count above int.MaxValue reads back as a negative number.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
				private struct RAS_STATS {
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


			#region DllImport / callback_function

				/* <DllImport: rasapi32.dll, RasEnumEntries, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumEntries", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumEntries(
						string reserved,
						string lpszPhonebook, 
						[In, Out] RASENTRYNAME_BASE[] lprasentryname,
						ref int lpcb, 
						out int lpcEntries);

				/* <DllImport: rasapi32.dll, RasEnumEntries, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumEntries", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumEntries(
						string reserved,
						string lpszPhonebook, 
						[In, Out] RASENTRYNAME_500[] lprasentryname,
						ref int lpcb, 
						out int lpcEntries);

				/* <DllImport: rasapi32.dll, RasEnumConnections, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumConnections", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumConnections(
						[In, Out] RASCONN_400[] lprasconn,
						ref int lpcb, 
						out int lpcConnections);

				/* <DllImport: rasapi32.dll, RasEnumConnections, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumConnections", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumConnections(
						[In, Out] RASCONN_500[] lprasconn,
						ref int lpcb, 
						out int lpcConnections);

				/* <DllImport: rasapi32.dll, RasEnumConnections, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumConnections", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumConnections(
						[In, Out] RASCONN_501[] lprasconn,
						ref int lpcb, 
						out int lpcConnections);

				/* <DllImport: rasapi32.dll, RasGetConnectStatus, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasGetConnectStatus", CharSet=CharSet.Ansi)]
				private static extern int apiRasGetConnectStatus(
						IntPtr hrasconn,
						ref RASCONNSTATUS lprasconnstatus);

				/* <DllImport: rasapi32.dll, RasGetConnectionStatistics, Auto> */
				[DllImport("rasapi32.dll", EntryPoint="RasGetConnectionStatistics", CharSet=CharSet.Auto)]
				private static extern int apiRasGetConnectionStatistics(
						IntPtr hRasConn, 
						ref RAS_STATS lpStatistics);

				/* <DllImport: rasapi32.dll, RasHangUp, Auto> */
				[DllImport("rasapi32.dll", EntryPoint="RasHangUp", CharSet=CharSet.Auto)]
				private static extern int apiRasHangUp(
						IntPtr hrasconn);

				/* <DllImport: wininet.dll, InternetDial, Auto> */
				[DllImport("wininet.dll", EntryPoint="InternetDial", CharSet=CharSet.Auto)]
				private static extern int apiInternetDial(
						IntPtr hwndParent,
						string lpszConnectoid,
						int dwFlags,
						out IntPtr lpdwConnection,
						int dwReserved );

				/* <DllImport: rasdlg.dll, RasDialDlg, A> */
				[DllImport("rasdlg.dll", EntryPoint="RasDialDlg", CharSet=CharSet.Ansi)]
				private static extern int apiRasDialDlg(
						string lpszPhonebook,
						string lpszEntry,
						string lpszPhoneNumber,
						ref RASDIALDLG lpInfo );

				/* <DllImport: rasapi32.dll, RasDial, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasDial", CharSet=CharSet.Ansi)]
				private static extern int apiRasDial(
						int lpRasDialExtensions,
						string lpszPhonebook,
						ref RASDIALPARAMS lpRasDialParams,
						int dwNotifierType,
						callback_RasDialFunc lpvNotifier,
						ref IntPtr lphRasConn);

				/* <DllImport: rasapi32.dll, RasGetEntryProperties, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasGetEntryProperties", CharSet=CharSet.Ansi)]
				private static extern int apiRasGetEntryProperties(
						string lpszPhonebook,
						string lpszEntry,
						ref RASENTRY lpRasEntry,
						ref int lpdwEntryInfoSize,
						int lpbDeviceInfo,
						int lpdwDeviceInfoSize);

				/* <DllImport: rasapi32.dll, RasSetEntryProperties, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasSetEntryProperties", CharSet=CharSet.Ansi)]
				private static extern int apiRasSetEntryProperties(
						string lpszPhonebook,
						string lpszEntry,
						ref RASENTRY lpRasEntry,
						int dwEntryInfoSize,
						int lpbDeviceInfo,
						int dwDeviceInfoSize);

				/* <DllImport: rasapi32.dll, RasGetSubEntryProperties, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasGetSubEntryProperties", CharSet=CharSet.Ansi)]
				private static extern int apiRasGetSubEntryProperties(
						string lpszPhonebook, 
						string lpszEntry, 
						int dwSubEntry,
						ref RASSUBENTRY lpRasSubEntry, 
						ref int lpdwcb,
						int lpbDeviceConfig,
						int lpcbDeviceConfig);

				/* <DllImport: rasapi32.dll, RasSetSubEntryProperties, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasSetSubEntryProperties", CharSet=CharSet.Ansi)]
				private static extern int apiRasSetSubEntryProperties(
						string lpszPhonebook, 
						string lpszEntry, 
						int dwSubEntry,
						ref RASSUBENTRY lpRasSubEntry, 
						int dwcbRasSubEntry,
						int lpbDeviceConfig,
						int dwcbDeviceConfig);

				/* <DllImport: rasapi32.dll, RasGetEntryDialParams, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasGetEntryDialParams", CharSet=CharSet.Ansi)]
				private static extern int apiRasGetEntryDialParams(
						string lpszPhonebook, 
						ref RASDIALPARAMS lprasdialparams, 
						out bool lpfPassword);

				/* <DllImport: rasapi32.dll, RasSetEntryDialParams, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasSetEntryDialParams", CharSet=CharSet.Ansi)]
				private static extern int apiRasSetEntryDialParams(
						string lpszPhonebook,
						ref RASDIALPARAMS lprasdialparams,
						bool fRemovePassword );

				/* <DllImport: rasapi32.dll, RasCreatePhonebookEntry, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasCreatePhonebookEntry", CharSet=CharSet.Ansi)]
				private static extern int apiRasCreatePhonebookEntry(
						IntPtr hwnd,
						string lpszPhonebook );

				/* <DllImport: rasapi32.dll, RasEditPhonebookEntry, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEditPhonebookEntry", CharSet=CharSet.Ansi)]
				private static extern int apiRasEditPhonebookEntry(
						IntPtr hwnd,
						string lpszPhonebook,
						string lpszEntryName );

				/* <DllImport: rasapi32.dll, RasRenameEntry, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasRenameEntry", CharSet=CharSet.Ansi)]
				private static extern int apiRasRenameEntry(
						string lpszPhonebook,
						string lpszOldEntry,
						string lpszNewEntry );

				/* <DllImport: rasapi32.dll, RasDeleteEntry, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasDeleteEntry", CharSet=CharSet.Ansi)]
				private static extern int apiRasDeleteEntry(
						string lpszPhonebook,
						string lpszEntry );

				/* <DllImport: rasapi32.dll, RasValidateEntryName, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasValidateEntryName", CharSet=CharSet.Ansi)]
				private static extern int apiRasValidateEntryName(
						string lpszPhonebook,
						string lpszEntry );

				/* <DllImport: rasdlg.dll, RasEntryDlg, Unicode> */
				[DllImport("rasdlg.dll", EntryPoint="RasEntryDlg", CharSet=CharSet.Unicode)]
				private static extern int apiRasEntryDlg(
						string lpszPhonebook, 
						string lpszEntry, 
						ref RASENTRYDLG lpInfo);

				/* <DllImport: rasapi32.dll, RasEnumDevices, A> */
				[DllImport("rasapi32.dll", EntryPoint="RasEnumDevices", CharSet=CharSet.Ansi)]
				private static extern int apiRasEnumDevices(
						[In, Out] RASDEVINFO[] lpRasDevInfo, 
						ref int lpcb, 
						ref int lpcDevices);


				/// <summary>
				/// Notifier signature for RasDial; RasDial in this class is always passed null
				/// here, which makes the dial run synchronously until it finishes or fails.
				/// </summary>
				private delegate void callback_RasDialFunc(
						uint unMsg,
						RASCONNSTATE rasconnstate,
						int dwError);

			#endregion

		#endregion


		#region Private instance field

			/// <summary>
			/// Captured once per instance; every OS branch and every per-OS size table reads this
			/// value.
			/// </summary>
			private System.OperatingSystem _os = Environment.OSVersion;

			/// <summary>
			/// DateTime ticks of the last refresh; it starts at 0, so the first property read
			/// always triggers an enumeration.
			/// </summary>
			private long	_dataUpdatedTicks;
			/// <summary>
			/// Minimum milliseconds between refreshes made by property getters; the default of 100
			/// equals 1,000,000 ticks.
			/// </summary>
			private int		_dataUpdateInterval = 100;
			/// <summary>
			/// Values below hold the results of the last refresh; when no connection is found they
			/// fall back to an empty name, false and zeros.
			/// </summary>
			private string	_connectEntryName = "";
			private bool	_connected = false;
			private int		_connectDuration = 0;
			private int		_connectSpeed = 0;
			private int		_sentBytes = 0;
			private int		_receivedBytes = 0;

			/// <summary>
			/// Ticks when a connection was first seen; 0 means none has been seen since the last
			/// disconnected refresh, and the non-NT branch measures duration from it.
			/// </summary>
			private long	_startTicks = 0;
			/// <summary>
			/// Handle of the first enumerated connection, or IntPtr.Zero when none; HangUp acts
			/// only when it is non-zero.
			/// </summary>
			private IntPtr	_connectHandle = IntPtr.Zero;
			/// <summary>
			/// Cleared when a dial starts or a connection is seen, and set again only by a refresh
			/// that finds no connection, so a second dial cannot begin while one is active.
			/// </summary>
			private bool	_permitDial = true;


		#endregion



		#region Public instance property

			/// <summary>
			/// Uint(ms) Data Update frequency
			/// </summary>
			public int DataUpdateInterval { set { _dataUpdateInterval = value; } get { return _dataUpdateInterval; } }


			/// <summary>
			/// Entry name used for current Dial-Up Networking
			/// </summary>
			public string ConnectEntryName { get { setupConnectData(true); return _connectEntryName; } }


			/// <summary>
			/// Connection status
			/// true: connected, false : not connected
			/// </summary>
			public bool Connected { get { setupConnectData(true); return _connected; } }


			/// <summary>
			/// Connection Duration(ms)
			/// </summary>
			public int ConnectDuration { get { setupConnectData(true); return _connectDuration; } }


			/// <summary>
			/// Connection Speed(bps)
			/// </summary>
			public int ConnectSpeed { get { setupConnectData(true); return _connectSpeed; } }


			/// <summary>
			/// Number of send bytes
			/// </summary>
			public int SentBytes { get { setupConnectData(true); return _sentBytes; } }


			/// <summary>
			/// Number of reception bytes
			/// </summary>
			public int ReceivedBytes { get { setupConnectData(true); return _receivedBytes; } }

		#endregion


		#region Public instance method

			/// <summary>
			/// Dialog display （Internet Connect dialog）
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowInternetDialDialog( IntPtr handle, string entryName )
			{
				// When _permitDial is false the method returns false without calling InternetDial.
				bool returnValue = false;

				if( _permitDial ){

					// Cleared before the call so repeated calls are refused until a refresh finds
					// no connection and sets it back.
					_permitDial = false;

					IntPtr lpdwConnection;

					int returnCode_int;

					// InternetDial returns 0 on success; the connection value written to
					// lpdwConnection is not kept, since the handle is picked up from enumeration
					// in setupConnectData.
					returnCode_int = apiInternetDial(
						handle,
						entryName,
						INTERNET_AUTODIAL_FORCE_UNATTENDED,
						out lpdwConnection,
						0);

					if( returnCode_int == 0 ){
						returnValue = true;
					}

					// A forced refresh records the new connection or, when none exists, sets
					// _permitDial back to true so dialing can be tried again.
					setupConnectData(false);
				}

				return returnValue;
			}


			/// <summary>
			/// Disconnect
			/// </summary>
			/// <returns>true: success, false: failure</returns>
			public bool HangUp()
			{
				bool returnValue = false;

				// A handle exists only after a refresh has enumerated a connection; without one
				// nothing is hung up and false is returned.
				if( _connectHandle != IntPtr.Zero ){

					int returnCode_int;

					// Make a Disconnect request
					returnCode_int = apiRasHangUp( _connectHandle );

					// The status struct is reused on every poll; its dwSize is 160 or 288
					// according to the OS version table.
					RASCONNSTATUS status = new RASCONNSTATUS();
					status.dwSize = getDwSize_RASCONNSTATUS();

					// Wait for completion of disconnection
					while( true ){
						
						// Polls until RasGetConnectStatus reports the handle invalid;
						// Thread.Sleep(0) only yields the rest of the time slice and the loop has
						// no timeout, so any other return code keeps it spinning.
						int ret = apiRasGetConnectStatus( _connectHandle, ref status );
						if( ret == ERROR_INVALID_HANDLE ){
							break;
						}
						
						Thread.Sleep( 0 );
					}

					// The result reflects RasHangUp's return code, not the outcome of the wait
					// loop.
					if( returnCode_int == 0 ){
						returnValue = true;
					}
				}

				// Runs even when there was no handle, so the cached fields are cleared once the
				// connection is gone.
				setupConnectData(false);

				return returnValue;
			}


			/// <summary>
			/// Update Dial-Up Network data
			/// </summary>
			public void UpdateConnectData()
			{
				// Passes false so the refresh ignores DataUpdateInterval and enumerates
				// immediately.
				setupConnectData(false);
			}

			
			/// <summary>
			/// Get Dial-Up Network entry names
			/// </summary>
			/// <returns>Dial-Up Network entry names  (Default phonebook file）</returns>
			public string[] GetEntryNames()
			{
				// A null phonebook path is passed through to RAS, which then uses the default
				// phonebook.
				return GetEntryNames(null);
			}


			/// <summary>
			/// Get Dial-Up Network entry names
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <returns>Dial-Up Network entry names</returns>
			public string[] GetEntryNames(string phonebookPath)
			{
				// Two-pass enumeration: the first call with a one-element array learns the entry
				// count in retCount, the second fills an array of that length; return codes are
				// ignored and only retCount decides the result.
				string[] entryList = null;

				int size = 0;
				int size2 = 0;
				int retCount = 0;

				// Windows 95/98
				if( _os.Version.Major == 4 ){

					size = getDwSize_RASENTRYNAME_BASE();
					RASENTRYNAME_BASE[] entry = new RASENTRYNAME_BASE[1];
					entry[0].dwSize = size;
					
					// size2 starts as one element's size; when the buffer is too small RAS writes
					// the required byte count into it, and the second call reuses that value.
					size2 = size;
					apiRasEnumEntries(null, phonebookPath, entry, ref size2, out retCount);

					if( 0 < retCount ){

						// Every element gets dwSize, since RAS checks the size written into the
						// records.
						entry = new RASENTRYNAME_BASE[retCount];
						for(int i=0; i<entry.Length; i++){
							entry[i].dwSize = size;
						}
						
						apiRasEnumEntries(null, phonebookPath, entry, ref size2, out retCount);

						// The result has as many names as elements allocated, even if the second
						// call reports a different count.
						entryList = new string[entry.Length];

						for(int i=0; i<entry.Length; i++){
							entryList[i] = entry[i].szEntryName;
						}
					}else{
						// No entries gives null rather than an empty array, so callers must check
						// for null.
						entryList = null;
					}
				}
				// Windows NT4.0/2000/XP/2003/Vista/7
				else if( 5 <= _os.Version.Major ){

					size = getDwSize_RASENTRYNAME_500();
					RASENTRYNAME_500[] entry = new RASENTRYNAME_500[1];
					entry[0].dwSize = size;
					
					size2 = size;
					apiRasEnumEntries(null, phonebookPath, entry, ref size2, out retCount);

					if( 0 < retCount ){

						entry = new RASENTRYNAME_500[retCount];
						for(int i=0; i<entry.Length; i++){
							entry[i].dwSize = size;
						}
						
						apiRasEnumEntries(null, phonebookPath, entry, ref size2, out retCount);

						entryList = new string[entry.Length];

						for(int i=0; i<entry.Length; i++){
							entryList[i] = entry[i].szEntryName;
						}
					}
					else
					{
						entryList = null;
					}
				}

				return entryList;
			}


			/// <summary>
			/// Dialog display （RasDial dialog）
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowRasDialDialog( IntPtr handle, string entryName )
			{
				bool returnValue = false;

				// Only size and owner are filled; position, flags and sub-entry stay at zero.
				RASDIALDLG info = new RASDIALDLG();
				info.dwSize = Marshal.SizeOf(typeof(RASDIALDLG));
				info.hwndOwner = handle;

				// Null phonebook and phone number let RAS use the default phonebook and the
				// entry's own number. RasDialDlg returns nonzero on success, so the test is
				// reversed compared with the other calls; this path neither checks _permitDial nor
				// refreshes state.
				int returnCode_int = apiRasDialDlg(null, entryName, null, ref info);

				if( returnCode_int != 0 ){
					returnValue = true;
				}

				return returnValue;
			}


			/// <summary>
			/// Start Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns></returns>
			public bool RasDial(string entryName)
			{
				return RasDial(null, entryName);
			}


			/// <summary>
			/// Start Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns></returns>
			public bool RasDial(string phonebookPath, string entryName)
			{
				bool returnValue = false;
				int returnCode_int = 0;

				// Same dial gate as ShowInternetDialDialog: refused while a dial or connection is
				// already known.
				if( _permitDial ){

					_permitDial = false;

					RASDIALPARAMS param = new RASDIALPARAMS();
					// dwSize comes from the per-OS table, for example 1064 on any version not
					// listed there.
					param.dwSize = getDwSize_RASDIALPARAMS();
					param.szEntryName = entryName;

					bool lpfPassword;
					// Loads the entry's stored phone number and credentials into param so the same
					// struct can be passed straight to RasDial; codes are added with +=, and since
					// the dial runs only after a 0, a final 0 means both calls succeeded.
					returnCode_int += apiRasGetEntryDialParams(
						phonebookPath,
						ref param,
						out lpfPassword);

					if( returnCode_int == 0 ){
						IntPtr hRasConn = IntPtr.Zero;
						// With a null notifier the dial is synchronous; hRasConn must start at
						// IntPtr.Zero so a handle written by RAS can be told apart from none.
						returnCode_int += apiRasDial(
							0,
							phonebookPath,
							ref param,
							0,
							null,
							ref hRasConn);
						// If the dial failed after RAS handed back a handle, the handle is hung up
						// so no partly opened connection is left behind.
						if( returnCode_int != 0 && hRasConn != IntPtr.Zero ){
							apiRasHangUp( hRasConn );
						}
					}

					if( returnCode_int == 0 ){
						returnValue = true;
					}

					// Refreshes right away so a successful dial is recorded and a failed one sets
					// _permitDial back to true.
					setupConnectData(false);
				}

				return returnValue;
			}


			/// <summary>
			/// Add entry
			/// </summary>
			/// <param name="handle">Window handle</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowAddEntryDialog( IntPtr handle )
			{
				return ShowAddEntryDialog(handle, null);
			}


			/// <summary>
			/// Add entry
			/// </summary>
			/// <param name="handle">Window handle</param>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowAddEntryDialog( IntPtr handle, string phonebookPath )
			{
				bool returnValue = false;
				int returnCode_int = 0;

				// Win32NT uses RasEntryDlg with the new-entry flag; other platforms use
				// RasCreatePhonebookEntry.
				if( _os.Platform == System.PlatformID.Win32NT ){

					RASENTRYDLG info = new RASENTRYDLG();
					info.dwSize = getDwSize_RASENTRYDLG();
					info.hwndOwner = handle;
					info.dwFlags = RASEDFLAG_NewPhoneEntry;

					// RasEntryDlg returns nonzero on success, so it is mapped to 0 to share the
					// 0-means-success test with the other branch.
					returnCode_int = ( apiRasEntryDlg(phonebookPath, null, ref info) != 0 ) ? 0 : 1;
				}else{
					returnCode_int = apiRasCreatePhonebookEntry(handle, phonebookPath);
				}

				if( returnCode_int == 0 ){
					returnValue = true;
				}

				return returnValue;
			}

		
			/// <summary>
			/// Delete entry
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool DeleteEntry( string entryName )
			{
				return DeleteEntry(null, entryName);
			}


			/// <summary>
			/// Delete entry
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool DeleteEntry( string phonebookPath, string entryName )
			{
				bool returnValue = false;

				// No platform check; the RAS return code alone decides the result.
				int returnCode_int = apiRasDeleteEntry(phonebookPath, entryName);

				if( returnCode_int == 0 ){
					returnValue = true;
				}

				return returnValue;
			}


			/// <summary>
			/// Import entry
			/// </summary>
			/// <param name="srcPhonebookPath">Source phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ImportEntry( string srcPhonebookPath, string entryName )
			{
				// A null destination makes CopyEntry write into the default phonebook.
				return CopyEntry(srcPhonebookPath, null, entryName);
			}


			/// <summary>
			/// Export entry
			/// </summary>
			/// <param name="dstPhonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ExportEntry( string dstPhonebookPath, string entryName )
			{
				// A null source makes CopyEntry read from the default phonebook.
				return CopyEntry(null, dstPhonebookPath, entryName);
			}
		
		
			/// <summary>
			/// Copy entry
			/// </summary>
			/// <param name="srcPhonebookPath">Source phonebook file</param>
			/// <param name="dstPhonebookPath">Destination phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool CopyEntry( string srcPhonebookPath, string dstPhonebookPath, string entryName )
			{
				// Function disables by Windows 95/98
				if( _os.Platform != System.PlatformID.Win32NT ){
					// Copying needs the property APIs declared here, so anything other than
					// Win32NT returns false at once.
					return false;
				}

				bool returnValue = false;
				int returnCode_int = 0;

				RASENTRY rasentry = new RASENTRY();

				// structureSize includes the 1024-byte tail and is the buffer size passed to RAS,
				// while dwSize carries the per-OS size from getDwSize_RASENTRY.
				int structureSize = Marshal.SizeOf(rasentry);
				rasentry.dwSize = getDwSize_RASENTRY();

				int size = structureSize;

				returnCode_int = apiRasGetEntryProperties(
					srcPhonebookPath,
					entryName,
					ref rasentry,
					ref size,
					0,
					0);

				if( returnCode_int == 0 ){
					// size is reset because the Get call may have rewritten it.
					size = structureSize;
					// Writes the properties under the same entry name in the destination
					// phonebook.
					returnCode_int = apiRasSetEntryProperties(
						dstPhonebookPath,
						entryName,
						ref rasentry,
						size,
						0,
						0);
					// Only this step can set the result to true; the sub-entry and credential
					// steps below can only set it back to false.
					if( returnCode_int == 0 ){
						returnValue = true;
					}
				}

				// Sub-entries are numbered from 1, hence i + 1; the count is the dwSubEntries
				// value left in rasentry by the Get call, and the loop runs whether or not the
				// main copy succeeded.
				for(int i=0; i<rasentry.dwSubEntries; i++){

					RASSUBENTRY subEntry = new RASSUBENTRY();
					int size2 = Marshal.SizeOf(subEntry);
					subEntry.dwSize = getDwSize_RASSUBENTRY();
					// size3 starts as the marshalled size including the tail and is reset before
					// the Set call in case the Get changed it.
					int size3 = size2;

					returnCode_int = apiRasGetSubEntryProperties(
						srcPhonebookPath,
						entryName,
						i + 1,
						ref subEntry,
						ref size3,
						0,
						0);

					if( returnCode_int == 0 ){
						size3 = size2;
						returnCode_int = apiRasSetSubEntryProperties(
							dstPhonebookPath,
							entryName,
							i + 1,
							ref subEntry,
							size3,
							0,
							0);
					}
					// Any failed sub-entry read or write turns the whole copy into a failure.
					if( returnCode_int != 0 ){
						returnValue = false;
					}
				}

				{
					// Copies the stored user name and password too; passing false for
					// fRemovePassword keeps the password in the destination.
					RASDIALPARAMS param = new RASDIALPARAMS();
					param.dwSize = getDwSize_RASDIALPARAMS();
					param.szEntryName = entryName;

					bool lpfPassword;
					returnCode_int = apiRasGetEntryDialParams(
						srcPhonebookPath,
						ref param,
						out lpfPassword);
					if( returnCode_int == 0 ){
						returnCode_int = apiRasSetEntryDialParams(
							dstPhonebookPath,
							ref param,
							false);
					}
					// A failure here also makes the copy report false, even though the properties
					// may already have been written.
					if( returnCode_int != 0 ){
						returnValue = false;
					}
				}


				return returnValue;
			}


			/// <summary>
			/// Rename entry
			/// </summary>
			/// <param name="oldEntryName">Old entry name</param>
			/// <param name="newEntryName">New entry name</param>
			/// <returns>true: success, false: failure</returns>
			public bool RenameEntry( string oldEntryName, string newEntryName )
			{
				return RenameEntry(null, oldEntryName, newEntryName);
			}


			/// <summary>
			/// Rename entry
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="oldEntryName">Old entry name</param>
			/// <param name="newEntryName">New entry name</param>
			/// <returns>true: success, false: failure</returns>
			public bool RenameEntry( string phonebookPath, string oldEntryName, string newEntryName )
			{
				bool returnValue = false;

				// RAS returns 0 on success; the method adds no platform check or name validation.
				int returnCode_int = apiRasRenameEntry(phonebookPath, oldEntryName, newEntryName);

				if( returnCode_int == 0 ){
					returnValue = true;
				}

				return returnValue;
			}

			
			/// <summary>
			/// Dialog display (Entry modification dialog）
			/// </summary>
			/// <param name="handle">Window handle</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowEntryDialog( IntPtr handle, string entryName )
			{
				return ShowEntryDialog(handle, null, entryName);
			}


			/// <summary>
			/// Dialog display (Entry modification dialog）
			/// </summary>
			/// <param name="handle">Window handle</param>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns>true: success, false: failure</returns>
			public bool ShowEntryDialog( IntPtr handle, string phonebookPath, string entryName )
			{
				bool returnValue = false;
				int returnCode_int = 0;

				// Same platform split as ShowAddEntryDialog, but with dwFlags left at 0 so the
				// dialog edits the named entry.
				if( _os.Platform == System.PlatformID.Win32NT ){

					RASENTRYDLG info = new RASENTRYDLG();
					info.dwSize = getDwSize_RASENTRYDLG();
					info.hwndOwner = handle;

					// Reversed test again: a nonzero return from RasEntryDlg means success.
					returnCode_int = ( apiRasEntryDlg(phonebookPath, entryName, ref info) != 0 ) ? 0 : 1;
				}else{
					returnCode_int = apiRasEditPhonebookEntry(handle, phonebookPath, entryName);
				}

				if( returnCode_int == 0 ){
					returnValue = true;
				}

				return returnValue;
			}


			/// <summary>
			/// Get user name of Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns></returns>
			public string GetEntryUserName( string entryName )
			{
				return GetEntryUserName(null, entryName);
			}


			/// <summary>
			/// Get user name of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <returns></returns>
			public string GetEntryUserName( string phonebookPath, string entryName )
			{
				// Reads the stored dial parameters; the return code is ignored, so the caller gets
				// whatever the struct holds after the call and cannot tell a failure from a stored
				// value.
				RASDIALPARAMS param = new RASDIALPARAMS();
				param.dwSize = getDwSize_RASDIALPARAMS();
				param.szEntryName = entryName;

				bool lpfPassword;
				apiRasGetEntryDialParams(
					phonebookPath,
					ref param,
					out lpfPassword);

				return param.szUserName;
			}


			/// <summary>
			/// Get user password of Dial-Up Networking
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// </summary>
			public string GetEntryPassword( string entryName )
			{
				return GetEntryPassword(null, entryName);
			}


			/// <summary>
			/// Get user password of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			public string GetEntryPassword( string phonebookPath, string entryName )
			{
				// Same read as GetEntryUserName; lpfPassword, which RAS sets to say whether a
				// password was returned, is discarded.
				RASDIALPARAMS param = new RASDIALPARAMS();
				param.dwSize = getDwSize_RASDIALPARAMS();
				param.szEntryName = entryName;

				bool lpfPassword;
				apiRasGetEntryDialParams(
					phonebookPath,
					ref param,
					out lpfPassword);

				return param.szPassword;
			}


			/// <summary>
			/// Get phone number of Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			public string GetEntryPhoneNumber( string entryName )
			{
				return GetEntryPhoneNumber(null, entryName);
			}


			/// <summary>
			/// Get phone number of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			public string GetEntryPhoneNumber( string phonebookPath, string entryName )
			{
				// Buffer size is the marshalled size while dwSize comes from the per-OS table; the
				// return code is ignored.
				RASENTRY entry = new RASENTRY();
				int size = Marshal.SizeOf(entry);
				entry.dwSize = getDwSize_RASENTRY();

				apiRasGetEntryProperties(
					phonebookPath,
					entryName,
					ref entry,
					ref size,
					0,
					0);

				// Returns only the local number field; the area code and country code are not
				// added to it.
				return entry.szLocalPhoneNumber;
			}


			/// <summary>
			/// Get modem name of Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			public string GetEntryModemName( string entryName )
			{
				return GetEntryModemName(null, entryName);
			}


			/// <summary>
			/// Get modem name of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			public string GetEntryModemName( string phonebookPath, string entryName )
			{
				// Same property read as GetEntryPhoneNumber, with the return code ignored.
				RASENTRY entry = new RASENTRY();
				int size = Marshal.SizeOf(entry);
				entry.dwSize = getDwSize_RASENTRY();

				apiRasGetEntryProperties(
					phonebookPath,
					entryName,
					ref entry,
					ref size,
					0,
					0);

				// Returns the entry's device name, whatever its device type.
				return entry.szDeviceName;
			}


			/// <summary>
			/// Get list of modem name
			/// </summary>
			public string[] GetModemNames()
			{
				string[] modemNames = null;

				// Two-pass enumeration like GetEntryNames: the first call with one element learns
				// the device count, the second fills an array of that length.
				int structureSize = getDwSize_RASDEVINFO();
				RASDEVINFO[] rasDevInfoArray = new RASDEVINFO[1];
				rasDevInfoArray[0].dwSize = structureSize;
				int size = structureSize;
				int numberOfEntries = 0;

				apiRasEnumDevices(rasDevInfoArray, ref size, ref numberOfEntries);

				if( 0 < numberOfEntries ){

					rasDevInfoArray = new RASDEVINFO[numberOfEntries];
					for(int i=0; i<rasDevInfoArray.Length ; i++){
						rasDevInfoArray[i].dwSize = structureSize;
					}

					// size may already hold the required byte count written by the first call, and
					// that value is passed again here.
					apiRasEnumDevices(rasDevInfoArray, ref size, ref numberOfEntries);

					// Names of modem-type devices are joined with null separators, then trimmed
					// and split; for modems A and B the string "A\0B\0" trims to "A\0B" and splits
					// into two names.
					string joinedStr = "";
					for(int i=0; i<rasDevInfoArray.Length; i++){
						if( rasDevInfoArray[i].szDeviceType == RASDT_Modem ){
							joinedStr = joinedStr + rasDevInfoArray[i].szDeviceName + NULL_CHAR;
						}
					}
					joinedStr = joinedStr.Trim(new char[]{NULL_CHAR});

					// When no device has the modem type the string is empty and null is returned
					// instead of an empty array.
					if( 0 < joinedStr.Length ){
						modemNames = joinedStr.Split(new char[]{NULL_CHAR});
					}
				}
				return modemNames;
			}



			/// <summary>
			/// Set user name of Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <param name="userName">User name</param>
			/// <returns>true: success, false: failure</returns>
			public bool SetEntryUserName( string entryName, string userName )
			{
				return SetEntryUserName(null, entryName, userName);
			}


			/// <summary>
			/// Set user name of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <param name="userName">User name</param>
			/// <returns>true: success, false: failure</returns>
			public bool SetEntryUserName( string phonebookPath, string entryName, string userName )
			{
				bool returnValue = false;
				int returnCode_int = 0;

				RASDIALPARAMS param = new RASDIALPARAMS();
				param.dwSize = getDwSize_RASDIALPARAMS();
				param.szEntryName = entryName;

				bool lpfPassword;


				// Read-modify-write: the current parameters are loaded first so the password and
				// other fields are written back unchanged and only the user name is replaced.
				returnCode_int = apiRasGetEntryDialParams(
					phonebookPath,
					ref param,
					out lpfPassword);

				if( returnCode_int == 0 ){

					param.szUserName = userName;
					returnCode_int = apiRasSetEntryDialParams(
						phonebookPath,
						ref param,
						false);

					if( returnCode_int == 0 ){
						returnValue = true;
					}

				}

				return returnValue;
			}


			/// <summary>
			/// Set user password of Dial-Up Networking
			/// </summary>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <param name="password">Password</param>
			/// <returns>true: success, false: failure</returns>
			public bool SetEntryPassword( string entryName, string password )
			{
				return SetEntryPassword(null, entryName, password);
			}


			/// <summary>
			/// Set user password of Dial-Up Networking
			/// </summary>
			/// <param name="phonebookPath">Phonebook file</param>
			/// <param name="entryName">Entry name used for Dial-Up Networking</param>
			/// <param name="password">Password</param>
			/// <returns>true: success, false: failure</returns>
			public bool SetEntryPassword( string phonebookPath, string entryName, string password )
			{
				bool returnValue = false;
				int returnCode_int = 0;

				RASDIALPARAMS param = new RASDIALPARAMS();
				param.dwSize = getDwSize_RASDIALPARAMS();
				param.szEntryName = entryName;

				bool lpfPassword;
				returnCode_int = apiRasGetEntryDialParams(
					phonebookPath,
					ref param,
					out lpfPassword);

				if( returnCode_int == 0 ){

					// Same read-modify-write as SetEntryUserName, replacing only the password and
					// writing back with fRemovePassword false.
					param.szPassword = password;
					returnCode_int = apiRasSetEntryDialParams(
						phonebookPath,
						ref param,
						false);

					if( returnCode_int == 0 ){
						returnValue = true;
					}

				}

				return returnValue;
			}

		#endregion


		#region Private instance method

			/// <summary>
			/// Setup Dial-Up Network data
			/// </summary>
			/// <param name="isPeriodicalUpdate"></param>
			private void setupConnectData(bool isPeriodicalUpdate)
			{
				// Periodic update
				if( isPeriodicalUpdate ){
					// Throttle for property reads: with the default 100 ms, a read 0.5 ms (5,000
					// ticks) after the last refresh returns the cached values; forced calls skip
					// this check.
					if( _dataUpdateInterval*TimeSpan.TicksPerMillisecond > (DateTime.Now.Ticks - _dataUpdatedTicks) ){
						return;
					}
				}

				// The timestamp is taken before enumerating, so a refresh counts toward the
				// interval even when nothing is found.
				_dataUpdatedTicks = DateTime.Now.Ticks;


				int size = 0;
				int retCount = 0;

				RASCONN_400[] rasconn_400Array_base;
				RASCONN_500[] rasconn_500Array_base;
				RASCONN_501[] rasconn_501Array_base;

				// Windows 95/98
				if( _os.Version.Major == 4 ){

					rasconn_400Array_base = new RASCONN_400[1];
					rasconn_400Array_base[0].dwSize = getDwSize_RASCONN_400();
					// First pass with one element to learn the connection count; size is the byte
					// count of that one element.
					size = rasconn_400Array_base[0].dwSize;
					apiRasEnumConnections(
						rasconn_400Array_base,
						ref size,
						out retCount);

					if( 0 < retCount ){
						rasconn_400Array_base = new RASCONN_400[retCount];
						rasconn_400Array_base[0].dwSize = getDwSize_RASCONN_400();
						apiRasEnumConnections(
							rasconn_400Array_base,
							ref size,
							out retCount);
						// Only the first enumerated connection is tracked; any further connections
						// are ignored.
						_connectHandle = rasconn_400Array_base[0].hrasconn;
						_connectEntryName = rasconn_400Array_base[0].szEntryName;
					}else{
						_connectHandle = IntPtr.Zero;
						_connectEntryName = "";
					}
				}
				// Windows NT/XP/2000/2003/Vista/7
				else if( 5 <= _os.Version.Major ){

					// Exactly version 5.0 takes the 500 record; every other version with a major
					// of 5 or more takes the 501 record.
					if( (5 == _os.Version.Major) && (0 == _os.Version.Minor) ){
						// Windows 2000 can not use RASCONN501.
						rasconn_500Array_base = new RASCONN_500[1];
						rasconn_500Array_base[0].dwSize = getDwSize_RASCONN_500();
						size = rasconn_500Array_base[0].dwSize;
						apiRasEnumConnections(
							rasconn_500Array_base,
							ref size,
							out retCount);

						if( 0 < retCount ){
							rasconn_500Array_base = new RASCONN_500[retCount];
							rasconn_500Array_base[0].dwSize = getDwSize_RASCONN_500();
							apiRasEnumConnections(
								rasconn_500Array_base,
								ref size,
								out retCount);
							_connectHandle = rasconn_500Array_base[0].hrasconn;
							_connectEntryName = rasconn_500Array_base[0].szEntryName;
						}else{
							_connectHandle = IntPtr.Zero;
							_connectEntryName = "";
						}
					}else{
						// Same two-pass enumeration as the branches above, using the 501 record.
						rasconn_501Array_base = new RASCONN_501[1];
						rasconn_501Array_base[0].dwSize = getDwSize_RASCONN_501();
						size = rasconn_501Array_base[0].dwSize;
						apiRasEnumConnections(
							rasconn_501Array_base,
							ref size,
							out retCount);

						if( 0 < retCount ){
							rasconn_501Array_base = new RASCONN_501[retCount];
							rasconn_501Array_base[0].dwSize = getDwSize_RASCONN_501();
							apiRasEnumConnections(
								rasconn_501Array_base,
								ref size,
								out retCount);
							_connectHandle = rasconn_501Array_base[0].hrasconn;
							_connectEntryName = rasconn_501Array_base[0].szEntryName;
						}else{
							_connectHandle = IntPtr.Zero;
							_connectEntryName = "";
						}
					}
				}

				// retCount from the last enumeration decides the state; a major version below 4
				// leaves it at 0, so that case is treated as disconnected.
				if( 0 < retCount ){

					_connected = true;
					// A live connection also blocks dialing, even when it was started outside this
					// class.
					_permitDial = false;

					// The start time is set only on the first refresh that sees the connection and
					// stays until a disconnected refresh resets it.
					if( _startTicks == 0 ){
						_startTicks = DateTime.Now.Ticks;
					}

					// Windows NT/XP/2000/2003/Vista/7
					if( _os.Platform == System.PlatformID.Win32NT ){

						RAS_STATS rasStats = new RAS_STATS();
						rasStats.dwSize = getDwSize_RAS_STATS();

						apiRasGetConnectionStatistics( _connectHandle, ref rasStats );
						_connectDuration       = rasStats.dwConnectDuration;
						_connectSpeed          = rasStats.dwBps;
						_sentBytes             = rasStats.dwBytesXmited;
						_receivedBytes         = rasStats.dwBytesRcved;

					// Windows 95/98
					}else{

						// Elapsed ticks turned into milliseconds: 30 seconds is 300,000,000 ticks
						// divided by 10,000, giving 30,000. The int cast overflows after about
						// 24.8 days.
						_connectDuration       = (int)( ( DateTime.Now.Ticks - _startTicks ) / TimeSpan.TicksPerMillisecond );

						// The counters come from the dynamic-data registry hive, opened read-only;
						// when the key is missing the cached values stay as they were.
						RegistryKey openKey = Registry.DynData.OpenSubKey(
							@"PerfStats\StatData", false);

						if( openKey != null ){

							// Each value is read as four bytes in the machine's byte order; a
							// missing value falls back to four zero bytes and so gives 0.
							_connectSpeed = BitConverter.ToInt32( (byte[])openKey.GetValue( @"Dial-Up Adapter\ConnectSpeed", new byte[4] ), 0 );
							_sentBytes = BitConverter.ToInt32( (byte[])openKey.GetValue( @"Dial-Up Adapter\BytesXmit", new byte[4] ), 0 );
							_receivedBytes = BitConverter.ToInt32( (byte[])openKey.GetValue( @"Dial-Up Adapter\BytesRecvd", new byte[4] ), 0 );

							openKey.Close();
						}

					}

				}else{
					// No connection: clears the cached figures and the start time, and sets
					// _permitDial back to true so the next dial is allowed.
					_connected = false;
					_permitDial = true;
					_startTicks = 0;
					_connectDuration = 0;
					_connectSpeed = 0;
					_sentBytes = 0;
					_receivedBytes = 0;
				}

			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASENTRYNAME_BASE()
			{
				return Marshal.SizeOf( typeof(RASENTRYNAME_BASE) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASENTRYNAME_500()
			{
				return Marshal.SizeOf( typeof(RASENTRYNAME_500) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASCONN_400()
			{
				return Marshal.SizeOf( typeof(RASCONN_400) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASCONN_500()
			{
				return Marshal.SizeOf( typeof(RASCONN_500) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASCONN_501()
			{
				return Marshal.SizeOf( typeof(RASCONN_501) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASCONNSTATUS()
			{
				// Switches on "major.minor", for example "5.1"; versions 4.0, 4.10 and 4.90 get
				// 160, and every other version, listed or not, gets 288.
				switch( _os.Version.ToString(2) ){

					// Windows 95/98
					case "4.0":
					case "4.10":
					case "4.90":
						return 160;

					// Windows 2000
					case "5.0":

					// Windows XP
					case "5.1":

					// Windows Vista
					// Windows Server 2008
					case "6.0":

					// Windows 7
					// Windows Server 2008 R2
					case "6.1":

					default:
						return 288;
				}
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RAS_STATS()
			{
				return Marshal.SizeOf( typeof(RAS_STATS) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASENTRY()
			{
				// Per-OS dwSize for RASENTRY; any version not listed falls through to the same
				// value as 6.1.
				switch( _os.Version.ToString(2) ){

					// Windows 95/98
					case "4.0":
					case "4.10":
					case "4.90":
						return 1768;

					// Windows 2000
					case "5.0":
						return 2088;

					// Windows XP
					case "5.1":
						return 2884;

					// Windows Vista
					// Windows Server 2008
					case "6.0":
						return 2924;

					// Windows 7
					// Windows Server 2008 R2
					case "6.1":

					default:
						return 2948;
				}
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASSUBENTRY()
			{
				// The same fixed value on every OS version, unlike the RASENTRY and RASDIALPARAMS
				// tables.
				return 288;
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASDIALPARAMS()
			{
				// Per-OS dwSize for RASDIALPARAMS: 4.x versions get 1052, 5.0 through 6.0 get
				// 1060, and any other version gets 1064.
				switch( _os.Version.ToString(2) ){

					// Windows95, Windows98
					case "4.0":
					case "4.10":
					case "4.90":
						return 1052;

					// Windows 2000
					case "5.0":

					// Windows XP
					case "5.1":

					// Windows Vista
					// Windows Server 2008
					case "6.0":
						return 1060;

					// Windows 7
					// Windows Server 2008 R2
					case "6.1":

					default:
						return 1064;
				}
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASDEVINFO()
			{
				return Marshal.SizeOf( typeof(RASDEVINFO) );
			}


			/// <summary>
			/// Get the size of structure
			/// </summary>
			/// <returns></returns>
			private int getDwSize_RASENTRYDLG()
			{
				return Marshal.SizeOf( typeof(RASENTRYDLG) );
			}


			/// <summary>
			/// Modem name existent confirmation
			/// </summary>
			/// <returns></returns>
			private bool modemNameExists( string modemName )
			{
				// Linear scan of GetModemNames with an exact, case-sensitive comparison; returns
				// false when no modems are found.
				bool returnValue = false;

				string[] modemNames = this.GetModemNames();
				if( modemNames != null ){
					foreach( string tmp in modemNames ){
						if( tmp == modemName ){
							returnValue = true;
							break;
						}
					}
				}

				return returnValue;
			}

		#endregion
	}
}
