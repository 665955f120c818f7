using System;
using Telsano.Setting;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Telsano.Setting
{
	public class AwIni
	{
		private string _fileName;

		[DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Ansi)]
		private static extern int apiGetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
		[DllImport("Kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Ansi)]
		private static extern int apiWritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);


		public AwIni(string fileName)
		{
			_fileName = fileName;
		}

		public AwIni()
		{
			_fileName = Application.StartupPath + @"\" + Application.ProductName + ".ini";
		}

		public string GetValue(string section, string key, string defaultValue)
		{
			StringBuilder s;
			s = new StringBuilder(256);
			AwIni.apiGetPrivateProfileString(section, key, defaultValue, s, 256, _fileName);
			return s.ToString();
		}

		public void WriteValue(string section, string key, string value)
		{
			if (string.Compare(value, "", false) == 0)
			{
				apiWritePrivateProfileString(section, key, "", _fileName);
			}
			else
			{
				value = value.Trim();
				AwIni.apiWritePrivateProfileString(section, key, value, _fileName);
			}
		}
	}
}
