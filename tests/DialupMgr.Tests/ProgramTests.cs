extern alias SE_CS2002;

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using SE_CS2002::DialupMgr;

namespace DialupMgr.Tests
{
	/// <summary>Each program's start, its dialogs, and what its edition enables.</summary>
	public class ProgramTests : StandIn
	{
		[Theory]
		[InlineData("SE_CS2002")]
		[InlineData("LE_VB2005")]
		[InlineData("SE_VB2002")]
		[InlineData("CS2005")]
		public void StartShowsTheMainWindow(string program)
		{
			string title = null;
			int entries = -1;
			int steps = Driver.Run(() => Programs.FormMain[program].Assembly.EntryPoint.Invoke(null, null), this, form =>
			{
				if (form.GetType() != Programs.FormMain[program])
					return false;
				title = form.Text;
				entries = Programs.Get<ListView>(form, "listEntry").Items.Count;
				form.Close();
				return true;
			});

			Assert.Equal(1, steps);
			Assert.Equal("Telsano Dialup Manager", title);
			Assert.Equal(3, entries);
		}

		[Theory]
		[InlineData("SE_CS2002", "Standard Edition")]
		[InlineData("LE_VB2005", "Light Edition")]
		[InlineData("SE_VB2002", "Standard Edition")]
		[InlineData("CS2005", "Standard Edition")]
		public void AboutShowsTheEditionOfItsProgram(string program, string edition)
		{
			string[] texts = null;
			using (Window window = new Window(program, Path.Combine(Dir, "test.ini")))
			{
				Driver.Run(() => window.Click("menuHelpAbout_Click"), this, form =>
				{
					if (form.GetType().Name != "FormDlgAbout")
						return false;
					texts = form.Controls.Cast<Control>().Select(c => c.Text).ToArray();
					form.DialogResult = DialogResult.OK;
					return true;
				});
			}

			Assert.Contains("Telsano Dialup Manager", texts);
			Assert.Contains(edition, texts);
			Assert.Contains(texts, text => text.StartsWith("Version "));
		}

		[Fact]
		public void SelectEntryReturnsThePickedNamesInListOrderAndNoneOnCancel()
		{
			FormDlgSelectEntry dlg = new FormDlgSelectEntry(new[] { "A", "B", "C" }, 1);
			ListBox list = Programs.Get<ListBox>(dlg, "listEntry");
			Assert.Equal(new[] { "B" }, dlg.SelectedEntryNames);

			DialogResult ok = DialogResult.None;
			Driver.Run(() => ok = dlg.ShowDialog(), null, Driver.Answer<FormDlgSelectEntry>(DialogResult.OK, d =>
			{
				list.SetSelected(2, true);
				list.SetSelected(0, true);
			}));
			Assert.Equal(DialogResult.OK, ok);
			Assert.Equal(new[] { "A", "B", "C" }, dlg.SelectedEntryNames);

			FormDlgSelectEntry cancelled = new FormDlgSelectEntry(new[] { "A", "B" }, 0);
			DialogResult result = DialogResult.None;
			Driver.Run(() => result = cancelled.ShowDialog(), null, Driver.Answer<FormDlgSelectEntry>(DialogResult.Cancel));
			Assert.Equal(DialogResult.Cancel, result);
		}

		[Fact]
		public void EditAuthReportsAnEditedPasswordOnly()
		{
			FormDlgEditAuth userOnly = new FormDlgEditAuth("guest", "secret");
			Programs.Get<TextBox>(userOnly, "textUserName").Text = "admin";
			Assert.Equal("admin", userOnly.UserName);
			Assert.Equal("secret", userOnly.Password);
			Assert.False(userOnly.EditPassword);

			FormDlgEditAuth password = new FormDlgEditAuth("guest", "secret");
			Programs.Get<TextBox>(password, "textPassword").Text = "changed";
			Assert.True(password.EditPassword);
			Assert.Equal("changed", password.Password);
		}

		[Theory]
		[InlineData("SE_CS2002", true)]
		[InlineData("LE_VB2005", false)]
		[InlineData("SE_VB2002", true)]
		[InlineData("CS2005", true)]
		public void TheEditionDecidesWhatIsEnabled(string program, bool standard)
		{
			using (Window window = new Window(program, Path.Combine(Dir, "test.ini")))
			{
				foreach (string button in new[] { "buttonAdd", "buttonDelete", "buttonProperty", "buttonAuth" })
					Assert.Equal(standard, window.Control<Button>(button).Enabled);
				Assert.Equal(standard, window.List.LabelEdit);
				Assert.True(window.Control<RadioButton>("radioDialWininet").Checked);

				// Off Windows NT the program itself disables Import, Export and rasdlg, whatever the edition.
				Assert.False(window.Control<RadioButton>("radioDialRasdlg").Enabled);
				object import = window.Control<object>("menuFileImport");
				Assert.False(import is MenuItem item ? item.Enabled : ((ToolStripItem)import).Enabled);
			}
		}
	}
}
