using System.Reflection;
using System.Runtime.CompilerServices;

//
// 以下の属性で、アセンブリに関する全般情報を制御します。
// アセンブリに関連付けられた情報を変更するには、
// これらの属性値を変更してください。
//
[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// バージョン情報はメジャー バージョン、マイナー バージョン、
// ビルド番号、およびリビジョン番号の 4 つの値で構成されています。
[assembly: AssemblyVersion("2.0.3448.41093")]
[assembly: AssemblyFileVersion("1.0.0.0")]

#if Trial

// アセンブリに名前を付けるために使用する署名に使用する、
// キー ペアを指定します。
// アセンブリで使用する特定のキー ペアを指定するには AssemblyKeyFileAttribute、アセンブリ キー名を
// 指定するには AssemblyKeyNameAttribute を使用します。
//
// 厳密に名前付けされたアセンブリの詳細は、MSDN を参照してください。
//
// 整理されたキー、keyName.snk を作成するには sn.exe (Strong Name) ユーティリティを使用します。
[assembly: AssemblyDelaySign(true)]
[assembly: AssemblyKeyFile("AwStrongNameKey.snk")]

#endif
