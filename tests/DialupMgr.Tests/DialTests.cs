using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace DialupMgr.Tests
{
	/// <summary>Dialing, the connection monitor and hanging up, through the main windows and the engines.</summary>
	public class DialTests : StandIn
	{
		string Ini => Path.Combine(Dir, "DialupMgr.ini");

		/// <summary>Sends bytes over the loopback interface, where the stand-in counts a connection's bytes.</summary>
		static void Traffic(int bytes)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (TcpClient client = new TcpClient())
			{
				client.Connect((IPEndPoint)listener.LocalEndpoint);
				using (TcpClient server = listener.AcceptTcpClient())
				{
					client.GetStream().Write(new byte[bytes], 0, bytes);
					byte[] buffer = new byte[8192];
					for (int read = 0; read < bytes; )
						read += server.GetStream().Read(buffer, 0, buffer.Length);
				}
			}
			listener.Stop();
		}

		static long Number(string text) => long.Parse(text.Replace(",", ""));

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void DialWithWininetMonitorsTheConnectionUntilHangup(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				window.Select("Telsano Access");
				DateTime dialed = DateTime.Now;
				string name = null, time = null, speed = null;
				long sent = 0, received = 0;
				bool sentTraffic = false;
				int steps = Driver.Run(() => window.Click("buttonDial_Click"), this, form =>
				{
					if (!sentTraffic)
					{
						Traffic(100000);
						sentTraffic = true;
					}
					if (DateTime.Now - dialed < TimeSpan.FromSeconds(2.5))
						return false;
					name = window.Monitor("labelEntryName");
					time = window.Monitor("labelConnectDuration");
					speed = window.Monitor("labelConnectSpeed");
					sent = Number(window.Monitor("labelSentBytes"));
					received = Number(window.Monitor("labelReceivedBytes"));
					window.Click("buttonHangup_Click");
					return true;
				});

				Assert.Equal(1, steps);
				Assert.Equal("Telsano Access", name);
				Assert.True(string.CompareOrdinal(time, "00:00:01") >= 0 && string.CompareOrdinal(time, "00:00:04") <= 0, time);
				Assert.Equal("56,000", speed);
				Assert.True(sent >= 100000 && received >= 100000, sent + " / " + received);
				Assert.False(Programs.Get<bool>(Programs.NewEngine(program), "Connected"));
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void UpdateMonitorsAConnectionMadeElsewhereAndClearsWhenNone(string program)
		{
			object elsewhere = Programs.NewEngine("CS2005");
			Assert.True((bool)Programs.Call(elsewhere, "ShowInternetDialDialog", IntPtr.Zero, "Office"));
			using (Window window = new Window(program, Ini))
			{
				string name = null, speed = null;
				int steps = Driver.Run(() => window.Click("buttonUpdate_Click"), this, form =>
				{
					name = window.Monitor("labelEntryName");
					speed = window.Monitor("labelConnectSpeed");
					Programs.Call(elsewhere, "HangUp");
					return true;
				});
				Assert.Equal(1, steps);
				Assert.Equal("Office", name);
				Assert.Equal("33,600", speed);

				window.Click("buttonUpdate_Click");
				Assert.Equal("", window.Monitor("labelEntryName"));
				Assert.Equal("00:00:00", window.Monitor("labelConnectDuration"));
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void RasdlgAndRasDialConnectOnWindowsNT(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				// the NT branch: the engine's Windows version and the rasdlg choice that FormMain_Load leaves enabled there
				Programs.Set(Programs.Get(window.Form, "_dialup"), "_os", new OperatingSystem(PlatformID.Win32NT, new Version(5, 1)));
				RadioButton rasdlg = window.Control<RadioButton>("radioDialRasdlg");
				rasdlg.Enabled = true;
				rasdlg.Checked = true;
				window.Select("Office");
				string name = null, speed = null;
				int steps = Driver.Run(() => window.Click("buttonDial_Click"), this, form =>
				{
					name = window.Monitor("labelEntryName");
					speed = window.Monitor("labelConnectSpeed");
					window.Click("buttonHangup_Click");
					return true;
				});
				Assert.Equal(1, steps);
				Assert.Equal("Office", name);
				Assert.Equal("33,600", speed);
			}

			object engine = Programs.NewEngine(program, windowsNT: true);
			Assert.False(Programs.Get<bool>(engine, "Connected"));
			Assert.True((bool)Programs.Call(engine, "RasDial", "ISDN Line"));
			Assert.Equal("ISDN Line", Programs.Get(engine, "ConnectEntryName"));
			Assert.Equal(64000, Programs.Get(engine, "ConnectSpeed"));
			Assert.True((bool)Programs.Call(engine, "HangUp"));
			Assert.False((bool)Programs.Call(engine, "RasDial", "Nowhere"));

			// a dial that fails after RasDial gave a handle (the modem is gone) hangs that handle up
			File.AppendAllText(Phonebook, "\n[Old Modem]\nPhoneNumber=0655500001\nDeviceType=modem\nDeviceName=Removed 28800 bps Modem\n");
			Assert.False((bool)Programs.Call(engine, "RasDial", "Old Modem"));
			Assert.False(Programs.Get<bool>(Programs.NewEngine(program), "Connected"));
			Assert.False((bool)Programs.Call(engine, "ShowRasDialDialog", IntPtr.Zero, "Nowhere"));
		}

		[Theory]
		[InlineData("SE_CS2002", false)]
		[InlineData("SE_CS2002", true)]
		[InlineData("LE_VB2005", false)]
		[InlineData("LE_VB2005", true)]
		[InlineData("SE_VB2002", false)]
		[InlineData("SE_VB2002", true)]
		[InlineData("CS2005", false)]
		[InlineData("CS2005", true)]
		public void TheFiguresOnThe9xAndTheNTBranch(string program, bool windowsNT)
		{
			object engine = Programs.NewEngine(program, windowsNT);
			Assert.True((bool)Programs.Call(engine, "ShowInternetDialDialog", IntPtr.Zero, "Telsano Access"));
			Traffic(50000);
			System.Threading.Thread.Sleep(300);

			Assert.Equal(56000, Programs.Get(engine, "ConnectSpeed"));
			Assert.True(Programs.Get<int>(engine, "SentBytes") >= 50000);
			Assert.True(Programs.Get<int>(engine, "ReceivedBytes") >= 50000);
			Assert.InRange(Programs.Get<int>(engine, "ConnectDuration"), 200, 5000);
			Assert.True((bool)Programs.Call(engine, "HangUp"));
			Assert.Equal(0, Programs.Get(engine, "ConnectSpeed"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void ClosingTheWindowEndsTheMonitorButNotTheConnection(string program)
		{
			Window window = new Window(program, Ini);
			window.Select("Office");
			int steps = Driver.Run(() => window.Click("buttonDial_Click"), this, form =>
			{
				window.Form.Close();
				return true;
			});

			// the Dial handler returned at the close, not when the connection was dropped at the driver's deadline
			Assert.Equal(1, steps);
			Assert.True(window.Form.IsDisposed);
			Assert.Equal("Office", Programs.Get(Programs.NewEngine(program), "ConnectEntryName"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("LE_CS2005")]
		[InlineData("CS2005")]
		public void WithTwoConnectionsTheFirstIsMonitoredAndHungUp(string program)
		{
			// the RASCONN layouts of Windows 98, 2000 and XP
			foreach (OperatingSystem os in new[] { new OperatingSystem(PlatformID.Win32Windows, new Version(4, 10)),
				new OperatingSystem(PlatformID.Win32NT, new Version(5, 0)), new OperatingSystem(PlatformID.Win32NT, new Version(5, 1)) })
			{
				Assert.True((bool)Programs.Call(Programs.NewEngine(program), "ShowInternetDialDialog", IntPtr.Zero, "Office"));
				Assert.True((bool)Programs.Call(Programs.NewEngine(program), "ShowInternetDialDialog", IntPtr.Zero, "Telsano Access"));
				object engine = Programs.NewEngine(program);
				Programs.Set(engine, "_os", os);

				Assert.Equal("Office", Programs.Get(engine, "ConnectEntryName"));
				Assert.True((bool)Programs.Call(engine, "HangUp"));
				Assert.Equal("Telsano Access", Programs.Get(engine, "ConnectEntryName"));
				Assert.True((bool)Programs.Call(engine, "HangUp"));
				Assert.False(Programs.Get<bool>(engine, "Connected"));
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("LE_CS2005")]
		[InlineData("CS2005")]
		public void AFigureMissingFromTheRegistryOnThe9xBranchReadsAsZero(string program)
		{
			object engine = Programs.NewEngine(program);
			Assert.True((bool)Programs.Call(engine, "ShowInternetDialDialog", IntPtr.Zero, "Office"));

			// Mono's registry, whose path it read once, keeps the speed alone; the stand-in publishes elsewhere meanwhile
			string registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
			File.WriteAllText(Path.Combine(registry, "DynData", "perfstats", "statdata", "values.xml"),
				"<values><value name=\"Dial-Up Adapter\\ConnectSpeed\" type=\"bytearray\">QIMAAA==</value></values>");
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
			try
			{
				Programs.Call(engine, "UpdateConnectData");
				Assert.Equal(33600, Programs.Get(engine, "ConnectSpeed"));
				Assert.Equal(0, Programs.Get(engine, "SentBytes"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
				// a key left open keeps Mono's figures of that moment for the later tests: closing it here drops them
				Microsoft.Win32.Registry.DynData.OpenSubKey("PerfStats\\StatData").Close();
			}
			Assert.True((bool)Programs.Call(engine, "HangUp"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void DialingIsRefusedForAnUnknownEntryOrWhileConnected(string program)
		{
			object engine = Programs.NewEngine(program);
			Assert.False((bool)Programs.Call(engine, "HangUp"));
			Assert.False((bool)Programs.Call(engine, "ShowInternetDialDialog", IntPtr.Zero, "Nowhere"));
			Assert.False(Programs.Get<bool>(engine, "Connected"));

			Assert.True((bool)Programs.Call(engine, "ShowInternetDialDialog", IntPtr.Zero, "Office"));
			Assert.False((bool)Programs.Call(engine, "ShowInternetDialDialog", IntPtr.Zero, "Telsano Access"));
			Assert.Equal("Office", Programs.Get(engine, "ConnectEntryName"));
			Assert.True((bool)Programs.Call(engine, "HangUp"));
		}
	}
}
