extern alias SE_CS2002;
extern alias LE_VB2005;
extern alias SE_VB2002;
extern alias CS2005;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DialupMgr.Tests
{
	/// <summary>The four programs, by their project's name without DialupMgr_ and _En, and reflection on their private members.</summary>
	static class Programs
	{
		public static readonly Dictionary<string, Type> FormMain = new Dictionary<string, Type>
		{
			{ "SE_CS2002", typeof(SE_CS2002::DialupMgr.FormMain) },
			{ "LE_VB2005", typeof(LE_VB2005::jp.co.telsano.Dialup.FormMain) },
			{ "SE_VB2002", typeof(SE_VB2002::FormMain) },
			{ "CS2005", typeof(CS2005::DialupMgr.FormMain) },
		};

		/// <summary>The program's dial-up engine: AwDialup, or IxviTec in LE_VB2005; "LE_CS2005" is the IxviTec of DialupMgr_LE_CS2005_En, built into CS2005.</summary>
		public static object NewEngine(string program, bool windowsNT = false)
		{
			Type type = FormMain[program == "LE_CS2005" ? "CS2005" : program].Assembly.GetType(program == "LE_VB2005" || program == "LE_CS2005" ? "Telsano.Dialup.IxviTec" : "Telsano.Dialup.AwDialup");
			object engine = Activator.CreateInstance(type);
			if (windowsNT)
				Set(engine, "_os", new OperatingSystem(PlatformID.Win32NT, new Version(6, 1)));
			return engine;
		}

		static MemberInfo Member(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				MemberInfo member = (MemberInfo)type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					?? type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (member != null)
					return member;
			}
			throw new MissingMemberException(name);
		}

		public static object Get(object o, string name)
		{
			MemberInfo member = Member(o.GetType(), name);
			return member is FieldInfo field ? field.GetValue(o) : ((PropertyInfo)member).GetValue(o);
		}

		public static T Get<T>(object o, string name) => (T)Get(o, name);

		public static void Set(object o, string name, object value)
		{
			MemberInfo member = Member(o.GetType(), name);
			if (member is FieldInfo field)
				field.SetValue(o, value);
			else
				((PropertyInfo)member).SetValue(o, value);
		}

		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo method = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.First(m => m.Name == name && m.GetParameters().Length == args.Length
					&& m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
			try
			{
				return method.Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}

	/// <summary>
	/// A fresh folder for the stand-in of stubs/ (RASSTUB_DIR) with the sample phonebook and devices,
	/// and for Mono's registry; each test that uses it starts from there.
	/// </summary>
	public class StandIn : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "rasstub-test-" + Guid.NewGuid().ToString("N"));

		/// <summary>Mono reads MONO_REGISTRY_PATH once a process, so every test shares one registry.</summary>
		static readonly string Registry = Path.Combine(Path.GetTempPath(), "rasstub-test-registry-" + Guid.NewGuid().ToString("N"));

		public StandIn()
		{
			Directory.CreateDirectory(Dir);
			foreach (string name in new[] { "devices", "rasphone.pbk" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Dir, name));
			Environment.SetEnvironmentVariable("RASSTUB_DIR", Dir);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
		}

		public string Phonebook => Path.Combine(Dir, "rasphone.pbk");

		/// <summary>Ends every connection, as if the machine's dial-up networking were reset.</summary>
		public void DropConnections() => File.Delete(Path.Combine(Dir, "connections"));

		public virtual void Dispose()
		{
			DropConnections();
			Directory.Delete(Dir, true);
		}
	}

	/// <summary>A program's main window, shown, with its settings in the test's folder.</summary>
	public class Window : IDisposable
	{
		public readonly Form Form;
		public readonly string IniFile;

		public Window(string program, string iniFile)
		{
			Form = (Form)Activator.CreateInstance(Programs.FormMain[program]);
			IniFile = iniFile;
			Programs.Set(Form, "_ini", Activator.CreateInstance(Programs.FormMain[program].Assembly.GetType("Telsano.Setting.AwIni"), iniFile));
			Form.Show();
			Application.DoEvents();
		}

		public T Control<T>(string name) => Programs.Get<T>(Form, name);

		public ListView List => Control<ListView>("listEntry");

		public string[] Names => List.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();

		public string[] Row(string name) => List.Items.Cast<ListViewItem>().First(item => item.Text == name)
			.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray();

		public void Select(string name)
		{
			List.Items.Cast<ListViewItem>().First(item => item.Text == name).Selected = true;
			Application.DoEvents();
		}

		/// <summary>Calls one of the window's event handlers, as a click does.</summary>
		public void Click(string handler) => Programs.Call(Form, handler, null, EventArgs.Empty);

		public string Monitor(string label) => Control<Label>(label).Text;

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}

	/// <summary>Runs an action while a timer on the same message loop hands the newest open window to each step in turn.</summary>
	public static class Driver
	{
		/// <summary>
		/// A step returns true when it is done with the window it was given. Whatever is still open
		/// after 20 seconds is cancelled and every connection dropped, so that the action returns.
		/// </summary>
		public static int Run(Action action, StandIn standIn, params Func<Form, bool>[] steps)
		{
			int done = 0;
			DateTime deadline = DateTime.Now.AddSeconds(20);
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form newest = Application.OpenForms.Count == 0 ? null : Application.OpenForms[Application.OpenForms.Count - 1];
				if (DateTime.Now > deadline)
				{
					timer.Stop();
					standIn?.DropConnections();
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
						form.DialogResult = DialogResult.Cancel;
				}
				else if (done < steps.Length && newest != null && newest.Visible && steps[done](newest))
				{
					done++;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return done;
		}

		/// <summary>A step that answers a modal window of type T: set it up, then close it with the result.</summary>
		public static Func<Form, bool> Answer<T>(DialogResult result, Action<T> setUp = null) where T : Form => form =>
		{
			if (!(form is T) || !form.Modal)
				return false;
			setUp?.Invoke((T)form);
			form.DialogResult = result;
			return true;
		};

		/// <summary>A step that answers a message box, keeping its text.</summary>
		public static Func<Form, bool> MessageBox(DialogResult result, List<string> texts) => form =>
		{
			if (form.GetType().Name != "MessageBoxForm")
				return false;
			texts.Add(((string)Programs.Get(form, "msgbox_text")).Trim());
			form.DialogResult = result;
			return true;
		};
	}
}
