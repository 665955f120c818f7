using System;

using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Telsano.Dialup {
    public class AwDialup {
        #region 定数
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

        private const int RASCS_PAUSED = 0x1000;

        private const int RASCS_DONE = 0x2000;


        private const string RASDT_Modem = "modem";


        private const int RASEDFLAG_NewPhoneEntry = 0x00000010;

        private const int MAX_PATH = 260;

        private const int INTERNET_AUTODIAL_FORCE_UNATTENDED = 2;

        private const int UNLEN = 256;

        private const int PWLEN = 256;

        private const int CNLEN = 15;

        private const int DNLEN = 15;

        private const int ERROR_INVALID_HANDLE = 6;

        private const char NULL_CHAR = '\0';
        #endregion

        #region 列挙定義
        /// <summary>
        /// 接続状態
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
            RASCS_Disconnected,
        }
        #endregion

        #region 構造体定義
        /// <summary>
        /// 接続状態
        /// </summary>
        private struct RASCONNSTATUS {
            public Int32 dwSize;
            public RASCONNSTATE rasconnstate;
            public Int32 dwError;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
            public string szPhoneNumber;
        }

        /// <summary>
        /// 接続情報
        /// </summary>
        private struct RASCONN_BASE {
            public Int32 dwSize;
            public IntPtr hrasconn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
        }

        /// <summary>
        /// 接続情報
        /// </summary>
        private struct RASCONN_400 {
            public Int32 dwSize;
            public IntPtr hrasconn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
        }

        /// <summary>
        /// 接続情報
        /// </summary>
        private struct RASCONN_401 {
            public Int32 dwSize;
            public IntPtr hrasconn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szPhonebook;
            public Int32 dwSubEntry;
        }

        /// <summary>
        /// 接続情報
        /// </summary>
        private struct RASCONN_500 {
            public Int32 dwSize;
            public IntPtr hrasconn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szPhonebook;
            public Int32 dwSubEntry;
            public Guid guidEntry;
        }

        /// <summary>
        /// 接続情報
        /// </summary>
        private struct RASCONN_501 {
            public Int32 dwSize;
            public IntPtr hrasconn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szPhonebook;
            public Int32 dwSubEntry;
            public Guid guidEntry;
            public Int32 dwFlags;
            public Int64 luid;
        }

        /// <summary>
        /// 基本エントリ情報
        /// </summary>
        private struct RASENTRYNAME_BASE {
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
        }

        /// <summary>
        /// 基本エントリ情報
        /// </summary>
        private struct RASENTRYNAME_500 {
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
            public Int32 dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
            public string szPhonebookPath;
        }

        /// <summary>
        /// デバイス情報
        /// </summary>
        private struct RASDEVINFO {
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
        }

        private struct RASDIALDLG {
            public Int32 dwSize;
            public IntPtr hwndOwner;
            public Int32 dwFlags;
            public Int32 xDlg;
            public Int32 yDlg;
            public Int32 dwSubEntry;
            public Int32 dwError;
            public Int32 reserved;
            public Int32 reserved2;
        }

        /// <summary>
        /// ダイアルパラメータ
        /// </summary>
        private struct RASDIALPARAMS {
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
            public string szPhoneNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxCallbackNumber + 1)]
            public string szCallbackNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = UNLEN + 1)]
            public string szUserName;
            [MarshalAs(UnmanagedType.ByValTStr,
            SizeConst = PWLEN + 1)]
            public string szPassword;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DNLEN + 1)]
            public string szDomain;

            public Int32 dwSubEntry;

            public IntPtr dwCallbackId;
            public Int32 dwIfIndex;
        }

        /// <summary>
        /// エントリ情報
        /// </summary>
        private struct RASENTRY {
            public Int32 dwSize;
            public Int32 dwfOptions;
            public Int32 dwCountryID;
            public Int32 dwCountryCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxAreaCode + 1)]
            public string szAreaCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
            public string szLocalPhoneNumber;
            public Int32 dwAlternateOffset;

            public RASIPADDR ipaddr;   // PPPのみ
            public RASIPADDR ipaddrDns;
            public RASIPADDR ipaddrDnsAlt;
            public RASIPADDR ipaddrWins;
            public RASIPADDR ipaddrWinsAlt;
            public Int32 dwFrameSize;
            public Int32 dwfNetProtocols;
            public Int32 dwFramingProtocol;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szScript;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szAutodialDll;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szAutodialFunc;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPadType + 1)]
            public string szX25PadType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxX25Address + 1)]
            public string szX25Address;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxFacilities + 1)]
            public string szX25Facilities;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxUserData + 1)]
            public string szX25UserData;
            public Int32 dwChannels;
            public Int32 dwReserved1;
            public Int32 dwReserved2;
            public Int32 dwSubEntries;
            public Int32 dwDialMode;
            public Int32 dwDialExtraPercent;
            public Int32 dwDialExtraSampleSeconds;
            public Int32 dwHangUpExtraPercent;
            public Int32 dwHangUpExtraSampleSeconds;
            public Int32 dwIdleDisconnectSeconds;
            public Int32 dwType;
            public Int32 dwEncryptionType;
            public Int32 dwCustomAuthKey;
            public Guid guidId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szCustomDialDll;
            public Int32 dwVpnStrategy;
            public Int32 dwfOptions2;
            public Int32 dwfOptions3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDnsSuffix)]
            public string szDnsSuffix;
            public Int32 dwTcpWindowSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szPrerequisitePbk;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szPrerequisiteEntry;
            public Int32 dwRedialCount;
            public Int32 dwRedialPause;
            public in6_addr ipv6addrDns;
            public in6_addr ipv6addrDnsAlt;
            public Int32 dwIPv4InterfaceMetric;
            public Int32 dwIPv6InterfaceMetric;
            public in6_addr ipv6addr;
            public Int32 dwIPv6PrefixLength;
            public Int32 dwNetworkOutageTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public Byte[] additionalSpace;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct RASENTRYDLG {
            public Int32 dwSize;
            public IntPtr hwndOwner;
            public Int32 dwFlags;
            public Int32 xDlg;
            public Int32 yDlg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntry;
            public Int32 dwError;
            public Int32 reserved;
            public Int32 reserved2;
        }

        /// <summary>
        /// サブエントリ情報
        /// </summary>
        private struct RASSUBENTRY {
            public Int32 dwSize;
            public Int32 dwfFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPhoneNumber + 1)]
            public string szLocalPhoneNumber;
            public Int32 dwAlternateOffset;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public Byte[] additionalSpace;
        }

        /// <summary>
        /// 統計情報
        /// </summary>
        private struct RAS_STATS {
            public Int32 dwSize;
            public Int32 dwBytesXmited;
            public Int32 dwBytesRcved;
            public Int32 dwFramesXmited;
            public Int32 dwFramesRcved;
            public Int32 dwCrcErr;
            public Int32 dwTimeoutErr;
            public Int32 dwAlignmentErr;
            public Int32 dwHardwareOverrunErr;
            public Int32 dwFramingErr;
            public Int32 dwBufferOverrunErr;
            public Int32 dwCompressionRatioIn;
            public Int32 dwCompressionRatioOut;
            public Int32 dwBps;
            public Int32 dwConnectDuration;
        }

        private struct RASIPADDR {
            public Byte a;
            public Byte b;
            public Byte c;
            public Byte d;
        }

        private struct in6_addr {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] u;
        }
        #endregion

        #region プライベート変数
        /// <summary>
        /// OSに関する情報
        /// </summary>
        private OperatingSystem _os;

        /// <summary>
        /// 値更新のタイミング
        /// </summary>
        private Int32 _dataUpdateInterval;

        /// <summary>
        /// 接続エントリ
        /// </summary>
        private string _connectEntryName;
        /// <summary>
        /// 接続状態
        /// </summary>
        private bool _connected;
        /// <summary>
        /// 接続時間
        /// </summary>
        private Int32 _connectDuration;
        /// <summary>
        /// 接続速度
        /// </summary>
        private Int32 _connectSpeed;
        /// <summary>
        /// 送信バイト数
        /// </summary>
        private Int32 _sentBytes;
        /// <summary>
        /// 受信バイト数
        /// </summary>
        private Int32 _receivedBytes;

        private Int64 _startTicks;

        private Int64 _dataUpdatedTicks;

        /// <summary>
        /// 接続ハンドル
        /// </summary>
        private IntPtr _connectHandle;

        private bool _permitDial;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AwDialup() {
            this._os = System.Environment.OSVersion;

            this._dataUpdateInterval = 100;

            this._connectEntryName = "";
            this._connected = false;
            this._connectDuration = 0;
            this._connectSpeed = 0;
            this._sentBytes = 0;
            this._receivedBytes = 0;

            this._startTicks = 0;

            this._connectHandle = System.IntPtr.Zero;

            this._permitDial = true;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ダイアルアップ接続情報を更新する間隔
        /// (デフォルトは、100ms)
        /// </summary>
        public Int32 DataUpdateInterval {
            get { return this._dataUpdateInterval; }
            set { this._dataUpdateInterval = value; }
        }

        /// <summary>
        /// 接続エントリ
        /// </summary>
        public string ConnectEntryName {
            get {
                setupConnectData(true);
                return this._connectEntryName;
            }
        }

        /// <summary>
        /// 接続状態
        /// </summary>
        public bool Connected {
            get {
                setupConnectData(true);
                return this._connected;
            }
        }

        /// <summary>
        /// 接続時間
        /// </summary>
        public Int32 ConnectDuration {
            get {
                setupConnectData(true);
                return this._connectDuration;
            }
        }

        /// <summary>
        /// 接続速度
        /// </summary>
        public Int32 ConnectSpeed {
            get {
                setupConnectData(true);
                return this._connectSpeed;
            }
        }
        
        /// <summary>
        /// 送信バイト数
        /// </summary>
        public Int32 SentBytes { 
            get {
                setupConnectData(true);
                return this._sentBytes;
            }
        }
        
        /// <summary>
        /// 受信バイト数
        /// </summary>
        public Int32 ReceivedBytes { 
            get { 
                setupConnectData(true);
                return this._receivedBytes;
            }
        }
        #endregion

        #region 接続・切断
        /// <summary>
        /// InternetDialダイアログを表示し、
        /// ダイアルアップ接続を試行する。
        /// </summary>
        public bool ShowInternetDialDialog(IntPtr handle, string entryName) {
            bool isSuccessed = false;

            if (this._permitDial) {
                this._permitDial = false;

                IntPtr connectionHandle = System.IntPtr.Zero;
                int status = apiInternetDial(handle, entryName, INTERNET_AUTODIAL_FORCE_UNATTENDED, out connectionHandle, 0);
                if (status == 0) {
                    isSuccessed = true;
                }
                setupConnectData(false);
            }
            return isSuccessed;
        }

        /// <summary>
        /// RasHangUpを実行し接続を解除する。
        /// 
        /// 切断コマンド実行後、切断が完了するまで待機する。
        /// </summary>
        /// <returns>true→切断成功</returns>
        public bool HangUp() {
            bool isSuccessed = false;

            if (this._connectHandle != System.IntPtr.Zero) {
                int status = apiRasHangUp(this._connectHandle);

                RASCONNSTATUS rasStatus = new RASCONNSTATUS();
                rasStatus.dwSize = this.getDwSize_RASCONNSTATUS();
                while (true) {
                    int connectStatus = apiRasGetConnectStatus(this._connectHandle, ref rasStatus);
                    // 切断が完了すると、handle error(6)となる。
                    if (connectStatus == ERROR_INVALID_HANDLE) {
                        break;
                    }
                    // 処理を返す
                    System.Threading.Thread.Sleep(0);
                }
                if (status == 0) {
                    isSuccessed = true;
                }
            }
            setupConnectData(false);

            return isSuccessed;
        }
        #endregion

        #region その他ユーティリティ関数
        /// <summary>
        /// 接続状態のデータを更新する。
        /// </summary>
        public void UpdateConnectData() {
            setupConnectData(false);
        }

        public string[] GetEntryNames() {
            return GetEntryNames(null);
        }

        /// <summary>
        /// ダイアルアップアダプタのエントリ名の一覧を取得する。
        /// 
        /// 指定方法については、下記の通りです。
        /// Windows 95/98/Meでは、引数にNothingを、
        /// Windows NT 4では、rassrv.cpbのレジストリ値を指定し、
        /// Windows2000 / XP / Vistaでは、*.pbkファイルのパス&ファイル名を指定する。
        /// </summary>
        public string[] GetEntryNames(string phonebookPath) {
            string[] entryNames = null;
            int i;
            int dwSize = 0;
            int count;
            int num = 0;

            if (this._os.Version.Major == 4) {
                dwSize = this.getDwSize_RASENTRYNAME_BASE();
                RASENTRYNAME_BASE[] rasEntryName = new RASENTRYNAME_BASE[1];
                
                rasEntryName[0].dwSize = dwSize;

                num = dwSize;
                apiRasEnumEntries(null, phonebookPath, rasEntryName, ref num, out count);

                if (0 < count) {
                    rasEntryName = new RASENTRYNAME_BASE[count];
                    for (i = 0; i <= rasEntryName.Length - 1; i++) {
                        rasEntryName[i].dwSize = dwSize;
                    }

                    apiRasEnumEntries(null, phonebookPath, rasEntryName, ref num, out count);

                    entryNames = new string[rasEntryName.Length];
                    for (i = 0; i <= rasEntryName.Length - 1; i++) {
                        entryNames[i] = rasEntryName[i].szEntryName;
                    }
                } else {
                    entryNames = null;
                }
            } else if (5 <= this._os.Version.Major) {
                dwSize = this.getDwSize_RASENTRYNAME_500();
                RASENTRYNAME_500[] rasEntryName = new RASENTRYNAME_500[1];

                rasEntryName[0].dwSize = dwSize;

                num = dwSize;
                apiRasEnumEntries(null, phonebookPath, rasEntryName, ref num, out count);
                if (0 < count) {
                    rasEntryName = new RASENTRYNAME_500[count];
                    for (i = 0; i <= rasEntryName.Length - 1; i++) {
                        rasEntryName[i].dwSize = dwSize;
                    }

                    apiRasEnumEntries(null, phonebookPath, rasEntryName, ref num, out count);

                    entryNames = new string[rasEntryName.Length];
                    for (i = 0; i <= rasEntryName.Length - 1; i++) {
                        entryNames[i] = rasEntryName[i].szEntryName;
                    }
                } else {
                    entryNames = null;
                }
            }

            return entryNames;
        }

        /// <summary>
        /// RasDialDlgを実行し、RASダイアルアップ接続を行うダイアログを表示する。
        /// </summary>
        /// <param name="handle">ウィンドウハンドル</param>
        /// <param name="entryName">ダイアルアップエントリ名</param>
        /// <returns>true→成功</returns>
        public bool ShowRasDialDialog(IntPtr handle, string entryName) {
            RASDIALDLG rasDialDlg = new RASDIALDLG();
            bool isSuccessed = false;

            rasDialDlg.dwSize = Marshal.SizeOf(typeof(RASDIALDLG));
            rasDialDlg.hwndOwner = handle;

            int status = apiRasDialDlg(null, entryName, null, ref rasDialDlg);

            if (status != 0) {
                isSuccessed = true;
            }

            return isSuccessed;
        }

        public bool RasDial(string entryName) {
            return this.RasDial(null, entryName);
        }

        /// <summary>
        /// entryNameで指定されたダイアルアップエントリを使用し、
        /// ダイアルアップ接続を行う。
        /// 
        /// 指定方法については、下記の通りです。
        /// Windows 95/98/Meでは、引数にNothingを、
        /// Windows NT 4では、rassrv.cpbのレジストリ値を指定し、
        /// Windows2000 / XP / Vistaでは、*.pbkファイルのパス&ファイル名を指定する。
        /// </summary>
        /// <param name="phonebookPath">電話帳情報です。</param>
        /// <param name="entryName">ダイアルアップエントリ名</param>
        public bool RasDial(string phonebookPath, string entryName) {
            bool isSuccessed = false;
            int status = 0;

            if (this._permitDial) {
                this._permitDial = false;

                bool fPassword;
                RASDIALPARAMS rasDialParams = new RASDIALPARAMS();
                rasDialParams.dwSize = getDwSize_RASDIALPARAMS();
                rasDialParams.szEntryName = entryName;

                fPassword = false;
                status += apiRasGetEntryDialParams(phonebookPath, ref rasDialParams, out fPassword);

                if (status == 0) {
                    IntPtr hrasconn = System.IntPtr.Zero;
                    status += apiRasDial(0, phonebookPath, ref rasDialParams, 0, null, ref hrasconn);
                    if (status != 0 && hrasconn != System.IntPtr.Zero) {
                        apiRasHangUp(hrasconn);
                    }
                }
                if (status == 0) {
                    isSuccessed = true;
                }

                // 接続状態を更新
                setupConnectData(false);
            }

            return isSuccessed;
        }

        public bool ShowAddEntryDialog(IntPtr handle) {
            return ShowAddEntryDialog(handle, null);
        }

        /// <summary>
        /// ダイアルアップを新規登録する為のダイアログを表示する。
        /// </summary>
        public bool ShowAddEntryDialog(IntPtr handle, string phonebookPath) {
            bool isSuccessed = false;
            int status = 0;

            if (this._os.Platform == PlatformID.Win32NT) {
                RASENTRYDLG rasEntryDlg = new RASENTRYDLG();

                rasEntryDlg.dwSize = getDwSize_RASENTRYDLG();
                rasEntryDlg.hwndOwner = handle;
                rasEntryDlg.dwFlags = RASEDFLAG_NewPhoneEntry;

                status = (apiRasEntryDlg(phonebookPath, null, ref rasEntryDlg) != 0) ? 0 : 1;
            } else {
                status = apiRasCreatePhonebookEntry(handle, phonebookPath);
            }
            if (status == 0) {
                isSuccessed = true;
            }

            return isSuccessed;
        }

        public bool DeleteEntry(string entryName) {
            return DeleteEntry(null, entryName);
        }

        /// <summary>
        /// 既存のダイアルアップエントリを削除する。
        /// </summary>
        public bool DeleteEntry(string phonebookPath, string entryName) {
            bool isSuccessed = false;

            int status = apiRasDeleteEntry(phonebookPath, entryName);

            if (status == 0) {
                isSuccessed = true;
            }

            return isSuccessed;
        }

        /// <summary>
        /// srcPhonebookPathから既定の電話帳へ、ダイアルアップエントリを移行する。
        /// </summary>
        public bool ImportEntry(string srcPhonebookPath, string entryName) {
            return CopyEntry(srcPhonebookPath, null, entryName);
        }

        /// <summary>
        /// 既定の電話帳からdstPhonebookPathへ、ダイアルアップエントリを移行する。
        /// </summary>
        public bool ExportEntry(string dstPhonebookPath, string entryName) {
            return CopyEntry(null, dstPhonebookPath, entryName);
        }

        /// <summary>
        /// srcPhonebookPathからdstPhonebookPathへ、ダイアルアップエントリを移行する。
        /// </summary>
        public bool CopyEntry(string srcPhonebookPath, string dstPhonebookPath, string entryName) {
            if (this._os.Platform != PlatformID.Win32NT) {
                return false;
            }
            bool isSucceeded = false;
            int status = 0;
            int dwSize, i;

            RASENTRY rasEntry = new RASENTRY();

            dwSize = Marshal.SizeOf(rasEntry);
            rasEntry.dwSize = getDwSize_RASENTRY();
            status = apiRasGetEntryProperties(srcPhonebookPath, entryName, ref rasEntry, ref dwSize, 0, 0);
            if (status == 0) {
                dwSize = Marshal.SizeOf(rasEntry);
                status = apiRasSetEntryProperties(dstPhonebookPath, entryName, ref rasEntry, dwSize, 0, 0);
                if (status == 0) {
                    isSucceeded = true;
                }
            }

            for (i = 0; i <= rasEntry.dwSubEntries - 1; i++) {
                RASSUBENTRY rasSubEntry = new RASSUBENTRY();
                int dwSizeOf = Marshal.SizeOf(rasSubEntry);


                rasSubEntry.dwSize = getDwSize_RASSUBENTRY();
                dwSize = dwSizeOf;
                status = apiRasGetSubEntryProperties(srcPhonebookPath, entryName, i + 1, ref rasSubEntry, ref dwSize, 0, 0);

                if (status == 0) {
                    dwSize = dwSizeOf;
                    status = apiRasSetSubEntryProperties(dstPhonebookPath, entryName, i + 1, ref rasSubEntry, dwSize, 0, 0);
                }
                if (status != 0) {
                    isSucceeded = false;
                }
            }

            RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

            rasDialParams.dwSize = this.getDwSize_RASDIALPARAMS();
            rasDialParams.szEntryName = entryName;

            bool fPassword = false;
            status = apiRasGetEntryDialParams(srcPhonebookPath, ref rasDialParams, out fPassword);

            if (status == 0) {
                status = apiRasSetEntryDialParams(dstPhonebookPath, ref rasDialParams, false);
            }
            if (status != 0) {
                isSucceeded = false;
            }
            return isSucceeded;
        }

        public bool RenameEntry(string oldEntryName, string newEntryName) {
            return RenameEntry(null, oldEntryName, newEntryName);
        }

        /// <summary>
        /// ダイアルアップエントリの名称を変更する。
        /// </summary>
        public bool RenameEntry(string phonebookPath, string oldEntryName, string newEntryName) {
            bool isSuccessed = false;

            int status = apiRasRenameEntry(phonebookPath, oldEntryName, newEntryName);

            if (status == 0) {
                isSuccessed = true;
            }

            return isSuccessed;
        }

        public bool ShowEntryDialog(IntPtr handle, string entryName) {
            return ShowEntryDialog(handle, null, entryName);
        }

        public bool ShowEntryDialog(IntPtr handle, string phonebookPath, string entryName) {
            bool isSuccessed = false;
            int status = 0;

            if (this._os.Platform == PlatformID.Win32NT) {
                RASENTRYDLG rasEntryDlg = new RASENTRYDLG();

                rasEntryDlg.dwSize = getDwSize_RASENTRYDLG();
                rasEntryDlg.hwndOwner = handle;

                status = (apiRasEntryDlg(phonebookPath, entryName, ref rasEntryDlg) != 0) ? 0 : 1;
            } else {
                status = apiRasEditPhonebookEntry(handle, phonebookPath, entryName);
            }
            if (status == 0) {
                isSuccessed = true;
            }

            return isSuccessed;
        }
        #endregion

        #region ユーザ名・パスワードの取得・設定
        /// <summary>
        /// 指定したダイアルアップエントリのユーザ名を取得する。
        /// </summary>
        public string GetEntryUserName(string entryName) {
            return GetEntryUserName(null, entryName);
        }

        /// <summary>
        /// 指定したダイアルアップエントリのユーザ名を取得する。
        /// </summary>
        public string GetEntryUserName(string phonebookPath, string entryName) {
            bool fPassword;
            RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

            rasDialParams.dwSize = getDwSize_RASDIALPARAMS();
            rasDialParams.szEntryName = entryName;

            fPassword = false;
            apiRasGetEntryDialParams(phonebookPath, ref rasDialParams, out fPassword);

            return rasDialParams.szUserName;
        }

        /// <summary>
        /// 指定したダイアルアップエントリのパスワードを取得する。
        /// </summary>
        public string GetEntryPassword(string entryName) {
            return GetEntryPassword(null, entryName);
        }

        /// <summary>
        /// 指定したダイアルアップエントリのパスワードを取得する。
        /// </summary>
        public string GetEntryPassword(string phonebookPath, string entryName) {
            bool fPassword;
            RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

            rasDialParams.dwSize = getDwSize_RASDIALPARAMS();
            rasDialParams.szEntryName = entryName;

            fPassword = false;
            apiRasGetEntryDialParams(phonebookPath, ref rasDialParams, out fPassword);

            return rasDialParams.szPassword;
        }
        #endregion

        #region モデム名の取得・設定
        public string GetEntryPhoneNumber(string entryName) {
            return GetEntryPhoneNumber(null, entryName);
        }

        public string GetEntryPhoneNumber(string phonebookPath, string entryName) {
            int dwSize;
            RASENTRY rasEntry = new RASENTRY();

            dwSize = Marshal.SizeOf(rasEntry);
            rasEntry.dwSize = getDwSize_RASENTRY();
            apiRasGetEntryProperties(phonebookPath, entryName, ref rasEntry, ref dwSize, 0, 0);

            return rasEntry.szLocalPhoneNumber;
        }

        public string GetEntryModemName(string entryName) {
            return GetEntryModemName(null, entryName);
        }

        public string GetEntryModemName(string phonebookPath, string entryName) {
            int dwSize;
            RASENTRY rasEntry = new RASENTRY();

            dwSize = Marshal.SizeOf(rasEntry);
            rasEntry.dwSize = getDwSize_RASENTRY();
            apiRasGetEntryProperties(phonebookPath, entryName, ref rasEntry, ref dwSize, 0, 0);

            return rasEntry.szDeviceName;
        }

        public string[] GetModemNames() {
            int i;
            RASDEVINFO[] devInfo;
            string[] modemNames = null;
            int dwSize = 0;
            int cDevices = 0;
            int num = 0;

            dwSize = getDwSize_RASDEVINFO();
            devInfo = new RASDEVINFO[1];
            devInfo[0].dwSize = dwSize;

            num = dwSize;
            apiRasEnumDevices(devInfo, ref num, ref cDevices);
            if (0 < cDevices) {
                devInfo = new RASDEVINFO[cDevices];
                for (i = 0; i <= devInfo.Length - 1; i++) {
                    devInfo[i].dwSize = dwSize;
                }
                apiRasEnumDevices(devInfo, ref num, ref cDevices);

                string wrkModemName = "";
                for (i = 0; i <= devInfo.Length - 1; i++) {
                    if (devInfo[i].szDeviceType == RASDT_Modem) {
                        wrkModemName = wrkModemName + devInfo[i].szDeviceName + NULL_CHAR;
                    }
                }
                wrkModemName = wrkModemName.Trim(new char[] { NULL_CHAR });
                if (0 < wrkModemName.Length) {
                    modemNames = wrkModemName.Split(new char[] { NULL_CHAR });
                }
            }

            return modemNames;
        }

        public bool SetEntryUserName(string entryName, string userName) {
            return SetEntryUserName(null, entryName, userName);
        }

        /// <summary>
        /// 指定したダイアルアップエントリのユーザ名を変更する。
        /// </summary>
        public bool SetEntryUserName(string phonebookPath, string entryName, string userName) {
            bool fPassword;
            bool isSuccessed = false;
            int status = 0;
            RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

            rasDialParams.dwSize = getDwSize_RASDIALPARAMS();
            rasDialParams.szEntryName = entryName;

            fPassword = false;
            status = apiRasGetEntryDialParams(phonebookPath, ref rasDialParams, out fPassword);

            if (status == 0) {
                rasDialParams.szUserName = userName;
                status = apiRasSetEntryDialParams(phonebookPath, ref rasDialParams, false);
                if (status == 0) {
                    isSuccessed = true;
                }
            }

            return isSuccessed;
        }

        /// <summary>
        /// 指定したダイアルアップエントリのパスワードを変更する。
        /// </summary>
        public bool SetEntryPassword(string entryName, string password) {
            return SetEntryPassword(null, entryName, password);
        }

        /// <summary>
        /// 指定したダイアルアップエントリのパスワードを変更する。
        /// </summary>
        public bool SetEntryPassword(string phonebookPath, string entryName, string password) {
            bool fPassword;
            bool isSuccessed = false;
            int status = 0;
            RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

            rasDialParams.dwSize = getDwSize_RASDIALPARAMS();
            rasDialParams.szEntryName = entryName;

            fPassword = false;
            status = apiRasGetEntryDialParams(phonebookPath, ref rasDialParams, out fPassword);

            if (status == 0) {
                rasDialParams.szPassword = password;
                status = apiRasSetEntryDialParams(phonebookPath, ref rasDialParams, false);
                if (status == 0) {
                    isSuccessed = true;
                }
            }

            return isSuccessed;
        }
        #endregion

        #region Win9X/2000/XP/Vista API
        [DllImport("rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumEntries(
            string reserved,
            string lpszPhonebook,
            [In, Out] RASENTRYNAME_BASE[] lprasentryname,
            ref Int32 lpcb,
            out Int32 lpcEntries);

        [DllImport("rasapi32.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumEntries(
            string reserved,
            string lpszPhonebook,
            [In, Out] RASENTRYNAME_500[] lprasentryname,
            ref Int32 lpcb,
            out Int32 lpcEntries);

        [DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumConnections(
            [In, Out] RASCONN_400[] lprasconn,
            ref Int32 lpcb,
            out Int32 lpcConnections);

        [DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumConnections(
            [In, Out] RASCONN_500[] lprasconn,
            ref Int32 lpcb,
            out Int32 lpcConnections);

        [DllImport("rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumConnections(
            [In, Out] RASCONN_501[] lprasconn,
            ref Int32 lpcb,
            out Int32 lpcConnections);

        [DllImport("rasapi32.dll", EntryPoint = "RasGetConnectStatus", CharSet = CharSet.Ansi)]
        private static extern int apiRasGetConnectStatus(
            IntPtr hrasconn,
            ref RASCONNSTATUS lprasconnstatus);

        [DllImport("rasapi32.dll", EntryPoint = "RasGetConnectionStatistics", CharSet = CharSet.Auto)]
        private static extern int apiRasGetConnectionStatistics(
            IntPtr hRasConn,
            ref RAS_STATS lpStatistics);


        [DllImport("rasapi32.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto)]
        private static extern int apiRasHangUp(
            IntPtr hrasconn);

        [DllImport("wininet.dll", EntryPoint = "InternetDial", CharSet = CharSet.Auto)]
        private static extern int apiInternetDial(
            IntPtr hwndParent,
            string lpszConnectoid,
            int dwFlags,
            out IntPtr lpdwConnection,
            int dwReserved);

        #region 接続ダイアログ
        delegate void callback_RasDialFunc(
            uint unMsg,
            RASCONNSTATE rasconnstate,
            Int32 dwError);

        [DllImport("rasdlg.dll", EntryPoint = "RasDialDlg", CharSet = CharSet.Ansi)]
        private static extern int apiRasDialDlg (
            string lpszPhonebook,
            string lpszEntry, // entryName
            string lpszPhoneNumber,
            ref RASDIALDLG lpInfo);
        #endregion

        #region 直接接続
        [DllImport("rasapi32.dll", EntryPoint = "RasDial", CharSet = CharSet.Ansi)]
        private static extern int apiRasDial(
            int lpRasDialExtensions,
            string lpszPhonebook,
            ref RASDIALPARAMS lpRasDialParams,
            Int32 dwNotifierType,
            callback_RasDialFunc lpvNotifier,
            ref IntPtr lphRasConn);
        #endregion

        #region エントリ情報のGET/SET
        [DllImport("rasapi32.dll", EntryPoint = "RasGetEntryProperties", CharSet = CharSet.Ansi)]
        private static extern int apiRasGetEntryProperties(
            string lpszPhonebook,
            string lpszEntry,
            ref RASENTRY lpRasEntry,
            ref Int32 lpdwEntryInfoSize,
            Int32 lpbDeviceInfo,
            Int32 lpdwDeviceInfoSize);

        [DllImport("rasapi32.dll", EntryPoint = "RasSetEntryProperties", CharSet = CharSet.Ansi)]
        private static extern int apiRasSetEntryProperties(
            string lpszPhonebook,
            string lpszEntry,
            ref RASENTRY lpRasEntry,
            Int32 dwEntryInfoSize,
            Int32 lpbDeviceInfo,
            Int32 dwDeviceInfoSize);

        [DllImport("rasapi32.dll", EntryPoint = "RasGetSubEntryProperties", CharSet = CharSet.Ansi)]
        private static extern int apiRasGetSubEntryProperties(
            string lpszPhonebook,
            string lpszEntry,
            Int32 dwSubEntry,
            ref RASSUBENTRY lpRasSubEntry,
            ref Int32 lpdwcb,
            Int32 lpbDeviceConfig,
            Int32 lpcbDeviceConfig);

        [DllImport("rasapi32.dll", EntryPoint = "RasSetSubEntryProperties", CharSet = CharSet.Ansi)]
        private static extern int apiRasSetSubEntryProperties(
            string lpszPhonebook,
            string lpszEntry,
            Int32 dwSubEntry,
            ref RASSUBENTRY lpRasSubEntry,
            Int32 dwcbRasSubEntry,
            Int32 lpbDeviceConfig,
            Int32 dwcbDeviceConfig);

        [DllImport("rasapi32.dll", EntryPoint = "RasGetEntryDialParams", CharSet = CharSet.Ansi)]
        private static extern int apiRasGetEntryDialParams(
            string lpszPhonebook,
            ref RASDIALPARAMS lprasdialparams,
            out bool lpfPassword);

        [DllImport("rasapi32.dll", EntryPoint = "RasSetEntryDialParams", CharSet = CharSet.Ansi)]
        private static extern int apiRasSetEntryDialParams(
            string lpszPhonebook,
            ref RASDIALPARAMS lprasdialparams,
            bool fRemovePassword);

        #region エントリ生成/ダイアログ
        [DllImport("rasapi32.dll", EntryPoint = "RasCreatePhonebookEntry", CharSet = CharSet.Ansi)]
        private static extern int apiRasCreatePhonebookEntry(
            IntPtr hwnd,
            string lpszPhonebook);
        #endregion

        #region エントリ編集
        [DllImport("rasapi32.dll", EntryPoint = "RasEditPhonebookEntry", CharSet = CharSet.Ansi)]
        private static extern int apiRasEditPhonebookEntry(
            IntPtr hwnd,
            string lpszPhonebook,
            string lpszEntryName);

        [DllImport("rasapi32.dll", EntryPoint = "RasRenameEntry", CharSet = CharSet.Ansi)]
        private static extern int apiRasRenameEntry(
            string lpszPhonebook,
            string lpszOldEntry,
            string lpszNewEntry);

        [DllImport("rasapi32.dll", EntryPoint = "RasDeleteEntry", CharSet = CharSet.Ansi)]
        private static extern int apiRasDeleteEntry(
            string lpszPhonebook,
            string lpszEntry);

        [DllImport("rasapi32.dll", EntryPoint = "RasValidateEntryName", CharSet = CharSet.Ansi)]
        private static extern int apiRasValidateEntryName(
            string lpszPhonebook,
            string lpszEntry);

        [DllImport("rasdlg.dll", EntryPoint = "RasEntryDlg", CharSet = CharSet.Unicode)]
        private static extern int apiRasEntryDlg(
            string lpszPhonebook,
            string lpszEntry,
            ref RASENTRYDLG lpInfo);
        #endregion
        #endregion
        
        #region モデム名の取得・設定
        [DllImport("rasapi32.dll", EntryPoint = "RasEnumDevices", CharSet = CharSet.Ansi)]
        private static extern int apiRasEnumDevices (
            [In, Out] RASDEVINFO[] lpRasDevInfo,
            ref Int32 lpcb,
            ref Int32 lpcDevices);
        #endregion
        #endregion

        #region プライベート関数
        private void setupConnectData(bool isPeriodicalUpdate) {
            // 定期的な更新の場合、前回の更新より、
            // 一定の時間経過している場合のみ、更新を行う。
            if (isPeriodicalUpdate) {
                if ((System.DateTime.Now.Ticks - this._dataUpdatedTicks) < (this._dataUpdateInterval * TimeSpan.TicksPerMillisecond)) {
                    return;
                }
            }

            this._dataUpdatedTicks = System.DateTime.Now.Ticks;

            Int32 dwSize = 0;
            Int32 cConnections = 0;

            if (this._os.Version.Major == 4) {
                RASCONN_400[] rasConn = new RASCONN_400[1];
                rasConn[0].dwSize = getDwSize_RASCONN_400();

                dwSize = rasConn[0].dwSize;
                apiRasEnumConnections(rasConn, ref dwSize, out cConnections);

                if (0 < cConnections) {
                    rasConn = new RASCONN_400[cConnections];
                    rasConn[0].dwSize = getDwSize_RASCONN_400();
                    apiRasEnumConnections(rasConn, ref dwSize, out cConnections);
                    this._connectHandle = rasConn[0].hrasconn;
                    this._connectEntryName = rasConn[0].szEntryName;
                } else {
                    this._connectHandle = System.IntPtr.Zero;
                    this._connectEntryName = "";
                }

            } else if (5 <= this._os.Version.Major) {
                if ((this._os.Version.Major == 5) && (this._os.Version.Minor == 0)) {
                    // Windows 2000用
                    RASCONN_500[] rasConn = new RASCONN_500[1];

                    rasConn[0].dwSize = getDwSize_RASCONN_500();

                    dwSize = rasConn[0].dwSize;
                    apiRasEnumConnections(rasConn, ref dwSize, out cConnections);
                    if (0 < cConnections) {
                        rasConn = new RASCONN_500[cConnections];
                        rasConn[0].dwSize = getDwSize_RASCONN_500();
                        apiRasEnumConnections(rasConn, ref dwSize, out cConnections);
                        this._connectHandle = rasConn[0].hrasconn;
                        this._connectEntryName = rasConn[0].szEntryName;
                    } else {
                        this._connectHandle = System.IntPtr.Zero;
                        this._connectEntryName = "";
                    }
                } else {
                    // Windows XP / Vista用
                    RASCONN_501[] rasConn = new RASCONN_501[1];
                    rasConn[0].dwSize = getDwSize_RASCONN_501();

                    dwSize = rasConn[0].dwSize;
                    apiRasEnumConnections(rasConn, ref dwSize, out cConnections);
                    if (0 < cConnections) {
                        rasConn = new RASCONN_501[cConnections];
                        rasConn[0].dwSize = getDwSize_RASCONN_501();
                        apiRasEnumConnections(rasConn, ref dwSize, out cConnections);
                        this._connectHandle = rasConn[0].hrasconn;
                        this._connectEntryName = rasConn[0].szEntryName;
                    } else {
                        this._connectHandle = System.IntPtr.Zero;
                        this._connectEntryName = "";
                    }
                }
            }

            RegistryKey dynData;
            RAS_STATS rasStats;

            if (0 < cConnections) {
                this._connected = true;
                this._permitDial = false;

                if (this._startTicks == 0) {
                    this._startTicks = System.DateTime.Now.Ticks;
                }

                if (this._os.Platform == PlatformID.Win32NT) {
                    rasStats = new RAS_STATS();
                    rasStats.dwSize = this.getDwSize_RAS_STATS();
                    apiRasGetConnectionStatistics(this._connectHandle, ref rasStats);

                    this._connectDuration = rasStats.dwConnectDuration;
                    this._connectSpeed = rasStats.dwBps;
                    this._sentBytes = rasStats.dwBytesXmited;
                    this._receivedBytes = rasStats.dwBytesRcved;
                } else {
                    this._connectDuration = (Int32)Math.Round((DateTime.Now.Ticks - this._startTicks) / 10000d);

                    dynData = Registry.DynData.OpenSubKey("PerfStats\\StatData", false);
                    if (dynData != null) {
                        this._connectSpeed = System.BitConverter.ToInt32((byte[])dynData.GetValue("Dial-Up Adapter\\ConnectSpeed", new byte[4]), 0);
                        this._sentBytes = System.BitConverter.ToInt32((byte[])dynData.GetValue("Dial-Up Adapter\\BytesXmit", new byte[4]), 0);
                        this._receivedBytes = System.BitConverter.ToInt32((byte[])dynData.GetValue("Dial-Up Adapter\\BytesRecvd", new byte[4]), 0);
                        dynData.Close();
                    }
                }
            } else {
                this._connected = false;
                this._permitDial = true;

                this._startTicks = 0;

                this._connectDuration = 0;
                this._connectSpeed = 0;
                this._sentBytes = 0;
                this._receivedBytes = 0;
            }
        }

        /// <summary>
        /// 構造体 RASENTRYNAME_BASE（RasEnumEntriesのlprasentrynameパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// Windows 95 と Windows NT 4.0 環境下で使用する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASENTRYNAME_BASE() {
            return Marshal.SizeOf(typeof(RASENTRYNAME_BASE));
        }

        /// <summary>
        /// 構造体 RASENTRYNAME_500（RasEnumEntriesのlprasentrynameパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// Windows2000 / XP / Vista 環境下で使用する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASENTRYNAME_500() {
            return Marshal.SizeOf(typeof(RASENTRYNAME_500));
        }

        /// <summary>
        /// 構造体 RASCONN_400（RasEnumConnectionsのlprasconnパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// Windows 95 と Windows NT 4.0 環境下で使用する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASCONN_400() {
            return Marshal.SizeOf(typeof(RASCONN_400));
        }

        /// <summary>
        /// 構造体 RASCONN_500（RasEnumConnectionsのlprasconnパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// Windows2000 環境下で使用する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASCONN_500() {
            return Marshal.SizeOf(typeof(RASCONN_500));
        }

        /// <summary>
        /// 構造体 RASCONN_501（RasEnumConnectionsのlprasconnパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// Windows XP / Vista 環境下で使用する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASCONN_501() {
            return Marshal.SizeOf(typeof(RASCONN_501));
        }

        /// <summary>
        /// 構造体 RASCONNSTATUS（RasGetConnectStatusのlprasconnstatusパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASCONNSTATUS() {

            Int32 dwSize;
            string osVersion = _os.Version.ToString(2);

            if ((osVersion == "4.0") ||
                (osVersion == "4.10") ||
                (osVersion == "4.90")) {
                dwSize = 160;
            } else if ((osVersion == "5.0") ||
                        (osVersion == "5.1") ||
                        (osVersion == "6.0") ||
                        (osVersion == "6.1")) {
                dwSize = 288;
            } else {
                dwSize = 288;
            }

            return dwSize;
        }

        /// <summary>
        /// 構造体 RAS_STATS（RasGetConnectionStatisticsのlpStatisticsパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RAS_STATS() {
            return Marshal.SizeOf(typeof(RAS_STATS));
        }

        /// <summary>
        /// 構造体 RASENTRY（RasGetEntryPropertiesのlpRasEntryパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASENTRY() {
            Int32 dwSize;
            string osVersion = _os.Version.ToString(2);

            if ((osVersion == "4.0") ||
                (osVersion == "4.10") ||
                (osVersion == "4.90")) {
                dwSize = 1768;
            } else if (osVersion == "5.0") {
                dwSize = 2088;
            } else if (osVersion == "5.1") {
                dwSize = 2884;
            } else if (osVersion == "6.0") {
                dwSize = 2924;
            } else if (osVersion == "6.1") {
                dwSize = 2948;
            } else {
                dwSize = 2948;
            }

            return dwSize;
        }

        /// <summary>
        /// 構造体 RASSUBENTRY（RasGetSubEntryPropertiesのlpRasSubEntryパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASSUBENTRY() {
            return 288;
        }

        /// <summary>
        /// 構造体 RASDIALPARAMS（RasGetEntryDialParamsのlprasdialparamsパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASDIALPARAMS() {
            Int32 dwSize;
            string osVersion = _os.Version.ToString(2);

            if ((osVersion == "4.0") ||
                (osVersion == "4.10") ||
                (osVersion == "4.90")) {
                dwSize = 1052;
            } else if ((osVersion == "5.0") ||
                        (osVersion == "5.1")) {
                dwSize = 1060;
            } else if (osVersion == "6.0") {
                dwSize = 1060;
            } else if (osVersion == "6.1") {
                dwSize = 1064;
            } else {
                dwSize = 1064;
            }

            return dwSize;
        }

        /// <summary>
        /// 構造体 RASDEVINFO（RasEnumDevicesのlpRasDevInfoパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASDEVINFO() {
            return Marshal.SizeOf(typeof(RASDEVINFO));
        }

        /// <summary>
        /// 構造体 RASENTRYDLG（RasEntryDlgのlpInfoパラメータ）の、
        /// dwSizeメンバにセットする値を取得する。
        /// </summary>
        /// <returns>dwSizeメンバにセットする値</returns>
        private Int32 getDwSize_RASENTRYDLG() {
            return Marshal.SizeOf(typeof(RASENTRYDLG));
        }

        /// <summary>
        /// 指定したモデムのエントリ名が、既に存在するかをチェックする。
        /// </summary>
        /// <param name="modemName">モデム名</param>
        /// <returns>存在していた場合、true</returns>
        private bool modemNameExists(string modemName) {
            int i;
            string[] modemNames;
            bool entryExists = false;

            modemNames = GetModemNames();

            if (modemNames != null) {
                for (i = 0; i <= modemNames.Length - 1; i++) {
                    if (modemNames[i] == modemName) {
                        entryExists = true;
                        break;
                    }
                }
            }

            return entryExists;
        }
        #endregion
    }
}
