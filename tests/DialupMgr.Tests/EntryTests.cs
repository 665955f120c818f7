using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DialupMgr.Tests
{
	/// <summary>Settings and phonebook entries, through the main windows and the engines.</summary>
	public class EntryTests : StandIn
	{
		string Ini => Path.Combine(Dir, "DialupMgr.ini");

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void SettingsAreSavedAtCloseAndRestoredAtStart(string program)
		{
			using (Window first = new Window(program, Ini))
			{
				// no settings file yet: the defaults
				Assert.Equal(new[] { 150, 250, 110 }, first.List.Columns.Cast<ColumnHeader>().Select(c => c.Width));
				Assert.Equal(new[] { 0 }, first.List.SelectedIndices.Cast<int>());
				first.List.Columns[1].Width = 222;
				first.Select("Telsano Access");
			}
			Assert.True(File.Exists(Ini));

			using (Window second = new Window(program, Ini))
			{
				Assert.Equal(new[] { 150, 222, 110 }, second.List.Columns.Cast<ColumnHeader>().Select(c => c.Width));
				Assert.Equal("Telsano Access", second.List.SelectedItems[0].Text);
				Assert.True(second.Control<RadioButton>("radioDialWininet").Checked);
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void AddPutsNewConnectionsOnTheFirstModem(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				window.Click("buttonAdd_Click");
				window.Click("buttonAdd_Click");

				Assert.Equal(new[] { "ISDN Line", "New Connection", "New Connection 2", "Office", "Telsano Access" }, window.Names);
				Assert.Equal("Standard 56000 bps Modem", window.Row("New Connection 2")[1]);
			}

			// on Windows NT the entry dialog answers nonzero when an entry was added
			object engine = Programs.NewEngine(program, windowsNT: true);
			Assert.True((bool)Programs.Call(engine, "ShowAddEntryDialog", IntPtr.Zero));
			Assert.Contains("New Connection 3", (string[])Programs.Call(engine, "GetEntryNames"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void DeleteAsksThenRemovesTheEntryAndMovesTheSelection(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				List<string> asked = new List<string>();
				window.Select("Office");
				Driver.Run(() => window.Click("buttonDelete_Click"), this, Driver.MessageBox(DialogResult.No, asked));
				Assert.Contains("Office", window.Names);

				Driver.Run(() => window.Click("buttonDelete_Click"), this, Driver.MessageBox(DialogResult.Yes, asked));
				Assert.Equal(new[] { "Do you permit delete?", "Do you permit delete?" }, asked);
				Assert.Equal(new[] { "ISDN Line", "Telsano Access" }, window.Names);
				Assert.Equal("Telsano Access", window.List.SelectedItems[0].Text);

				Driver.Run(() => window.Click("buttonDelete_Click"), this, Driver.MessageBox(DialogResult.Yes, asked));
				Assert.Equal(new[] { "ISDN Line" }, window.Names);
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void PropertyRefreshesTheListAfterTheDialog(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				window.Select("Office");
				File.WriteAllText(Phonebook, File.ReadAllText(Phonebook).Replace("0655507788", "0655500000"));
				window.Click("listEntry_DoubleClick");

				Assert.Equal(new[] { "Office", "Generic 33600 bps Modem", "0655500000" }, window.Row("Office"));
			}

			// on Windows NT the properties dialog answers nonzero on OK, zero for an unknown entry
			object engine = Programs.NewEngine(program, windowsNT: true);
			Assert.True((bool)Programs.Call(engine, "ShowEntryDialog", IntPtr.Zero, "Office"));
			Assert.False((bool)Programs.Call(engine, "ShowEntryDialog", IntPtr.Zero, "Nowhere"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void AuthDataSavesTheUserNameAndAnEditedPassword(string program)
		{
			object engine = Programs.NewEngine(program);
			using (Window window = new Window(program, Ini))
			{
				string shown = null;
				window.Select("Telsano Access");
				Driver.Run(() => window.Click("buttonAuth_Click"), this, Driver.Answer<Form>(DialogResult.OK, dlg =>
				{
					shown = Programs.Get<string>(dlg, "UserName") + "/" + Programs.Get<string>(dlg, "Password") + "/" + dlg.Text;
					Programs.Get<TextBox>(dlg, "textUserName").Text = "alice";
				}));
				Assert.Equal("guest/guest/Telsano Access", shown);
				Assert.Equal("alice", Programs.Call(engine, "GetEntryUserName", "Telsano Access"));
				Assert.Equal("guest", Programs.Call(engine, "GetEntryPassword", "Telsano Access"));

				Driver.Run(() => window.Click("buttonAuth_Click"), this, Driver.Answer<Form>(DialogResult.OK, dlg =>
					Programs.Get<TextBox>(dlg, "textPassword").Text = "s3cret"));
				Assert.Equal("s3cret", Programs.Call(engine, "GetEntryPassword", "Telsano Access"));

				Driver.Run(() => window.Click("buttonAuth_Click"), this, Driver.Answer<Form>(DialogResult.Cancel, dlg =>
					Programs.Get<TextBox>(dlg, "textUserName").Text = "bob"));
				Assert.Equal("alice", Programs.Call(engine, "GetEntryUserName", "Telsano Access"));
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void EditingALabelRenamesTheEntryButNotOntoATakenName(string program)
		{
			using (Window window = new Window(program, Ini))
			{
				window.Select("Office");
				Programs.Call(window.Form, "listEntry_AfterLabelEdit", window.List, new LabelEditEventArgs(1, "Work"));
				Assert.Equal(new[] { "ISDN Line", "Telsano Access", "Work" }, window.Names);
				Assert.Equal("0655507788", window.Row("Work")[2]);

				window.Select("Work");
				Programs.Call(window.Form, "listEntry_AfterLabelEdit", window.List, new LabelEditEventArgs(2, "ISDN Line"));
				Programs.Call(window.Form, "listEntry_AfterLabelEdit", window.List, new LabelEditEventArgs(2, null));
				Assert.Equal(new[] { "ISDN Line", "Telsano Access", "Work" }, window.Names);
			}
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void ExportThenImportCopyEntriesWithTheirAuthData(string program)
		{
			string file = Path.Combine(Dir, "export.pbk");
			Assert.False((bool)Programs.Call(Programs.NewEngine(program), "ExportEntry", file, "Office"));

			object engine = Programs.NewEngine(program, windowsNT: true);
			Assert.True((bool)Programs.Call(engine, "ExportEntry", file, "Telsano Access"));
			Assert.True((bool)Programs.Call(engine, "ExportEntry", file, "Office"));
			Assert.Equal(new[] { "Telsano Access", "Office" }, (string[])Programs.Call(engine, "GetEntryNames", file));

			Assert.True((bool)Programs.Call(engine, "DeleteEntry", "Telsano Access"));
			Assert.True((bool)Programs.Call(engine, "ImportEntry", file, "Telsano Access"));
			Assert.Equal("0355501234", Programs.Call(engine, "GetEntryPhoneNumber", "Telsano Access"));
			Assert.Equal("Standard 56000 bps Modem", Programs.Call(engine, "GetEntryModemName", "Telsano Access"));
			Assert.Equal("guest", Programs.Call(engine, "GetEntryUserName", "Telsano Access"));
			Assert.False((bool)Programs.Call(engine, "ImportEntry", file, "Nowhere"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void ModemNamesAndCopyBetweenTwoPhonebooks(string program)
		{
			object engine = Programs.NewEngine(program, windowsNT: true);
			Assert.Equal(new[] { "Standard 56000 bps Modem", "Generic 33600 bps Modem" }, (string[])Programs.Call(engine, "GetModemNames"));

			string target = Path.Combine(Dir, "target.pbk");
			Assert.True((bool)Programs.Call(engine, "CopyEntry", Phonebook, target, "ISDN Line"));
			Assert.Equal(new[] { "ISDN Line" }, (string[])Programs.Call(engine, "GetEntryNames", target));
			Assert.Equal("ISDN Adapter Channel 1", Programs.Call(engine, "GetEntryModemName", target, "ISDN Line"));
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void AnUnknownEntryIsRefused(string program)
		{
			object engine = Programs.NewEngine(program);
			Assert.True(string.IsNullOrEmpty((string)Programs.Call(engine, "GetEntryPhoneNumber", "Nowhere")));
			Assert.False((bool)Programs.Call(engine, "DeleteEntry", "Nowhere"));
			Assert.False((bool)Programs.Call(engine, "RenameEntry", "Nowhere", "Somewhere"));
			Assert.False((bool)Programs.Call(engine, "SetEntryUserName", "Nowhere", "alice"));
			Assert.False((bool)Programs.Call(engine, "ShowEntryDialog", IntPtr.Zero, "Nowhere"));
			Assert.Equal(3, ((string[])Programs.Call(engine, "GetEntryNames")).Length);
		}

		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void AnEmptyPhonebookHasNoEntryToExport(string program)
		{
			File.WriteAllText(Phonebook, "");
			using (Window window = new Window(program, Ini))
			{
				List<string> said = new List<string>();
				Assert.Empty(window.Names);
				Driver.Run(() => window.Click("menuFileExport_Click"), this, Driver.MessageBox(DialogResult.OK, said));
				Assert.Equal(new[] { "Entry does not exist." }, said);
			}
		}
	}
}
