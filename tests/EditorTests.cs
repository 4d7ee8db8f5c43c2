/*
 * Runs the config editor's form, mostly without showing it, finding its controls by name, clicking
 * its menu items and calling its protected event methods through reflection. Files the editor
 * saves are read back with the bot's Config, so both sides must agree on the format. Dialogs the
 * form opens are answered by Answering, whose WinForms timer ticks on the form's thread while the
 * dialog's own message loop runs. Each test gets a new temporary file name and deletes that file
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BFBC2Bot;
using ConfigEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The config editor's form as its Main creates it, on the display xvfb-run gives.
	/// </summary>
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new EditorTests for each test, so every test gets its own random file name
		/// in the temp folder.
		/// </summary>
		private readonly string FileName = Path.Combine(Path.GetTempPath(), "e" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".cfg");

		public void Dispose()
		{
			// File.Delete does nothing if the file was never created.
			File.Delete(FileName);
		}

		private static T Find<T>(Form F, string Name) where T : Control
		{
			// Searches all nested controls and takes the first match; a name with no match throws.
			return (T)F.Controls.Find(Name, true)[0];
		}

		/// <summary>
		/// Clicks, by its item name, an entry of the first menu on the form's MenuBar.
		/// </summary>
		private static void ClickMenu(Form F, string Item)
		{
			((ToolStripMenuItem)Find<MenuStrip>(F, "MenuBar").Items[0]).DropDownItems[Item].PerformClick();
		}

		private static void Raise(Control C, string Method, EventArgs E)
		{
			// Calls the control's protected method of that name whose one parameter has E's exact
			// type, as if the event had happened, so the test can read back what the handler set
			// on E.
			C.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { E.GetType() }, null).Invoke(C, new object[] { E });
		}

		[Fact]
		public void ANewFileGetsTheDefaults()
		{
			// Opening a path that does not exist writes a default config there, which the test
			// reads back.
			using (ConfigEditorForm F = new ConfigEditorForm(FileName))
			{
				Assert.Equal("Config Editor @ '" + FileName + "'.", F.Text);
				string[] Lines = File.ReadAllLines(FileName);
				// The file starts with a header line and a version line, then one field per line
				// with \x2 between box, key and value.
				Assert.Equal(new[] { "BFBC2Bot Config File", "1.00" }, Lines.Take(2));
				Assert.Contains("AdminCheckBox\x2!kick\x2True", Lines);
				Assert.Contains("MiscCheckBox\x2Logging\x2True", Lines);
				Assert.Contains("Color\x2JoinColor\x2Yellow", Lines);
				// All twenty admin commands are checked by default.
				Assert.Equal(Enumerable.Range(0, 20), Find<CheckedListBox>(F, "AdminCheckBox").CheckedIndices.Cast<int>());
				Assert.Equal("Yellow", Find<ComboBox>(F, "JoinColorBox").SelectedItem);
				Assert.Equal(Color.Yellow, Find<Label>(F, "JoinTagLabel").ForeColor);
			}
		}

		[Fact]
		public void SavedEditsAreWhatTheBotReads()
		{
			using (ConfigEditorForm F = new ConfigEditorForm(FileName))
			{
				// Each text box is named after its field plus 'Box'; Perform takes one command per
				// line.
				foreach (string Field in new[] { "IRCServer=127.0.0.1", "IRCPort=6667", "Nick=EdBot", "AdminChan=#Ops", "PubChan=#pub",
					"ServerIP=127.0.0.1", "ServerPort=48888", "ServerAdminPass=pw", "Perform=/a\n/b" })
					Find<TextBox>(F, Field.Split('=')[0] + "Box").Text = Field.Substring(Field.IndexOf('=') + 1);
				CheckedListBox Admin = Find<CheckedListBox>(F, "AdminCheckBox");
				Admin.SetItemChecked(Admin.Items.IndexOf("!kick"), false);
				ClickMenu(F, "SaveMenuItem");

				Config Cfg = new Config(new[] { FileName });
				Assert.Equal("EdBot", Cfg.NickName);
				// The bot reads the admin channel in lower case, so #Ops comes back as #ops.
				Assert.Equal("#ops", Cfg.AdminChan);
				Assert.Equal(48888, Cfg.ServerPort);
				Assert.Equal(new[] { "/a", "/b" }, Cfg.PerformLines);
				Assert.False(Cfg.Funcs["!kick"]);
				Assert.True(Cfg.Funcs["!kill"]);

				// New clears the fields, retitles the form and restores the default checks.
				ClickMenu(F, "NewMenuItem");
				Assert.Equal("", Find<TextBox>(F, "NickBox").Text);
				Assert.Equal("Config Editor @ new file.", F.Text);
				Assert.True(Admin.GetItemChecked(Admin.Items.IndexOf("!kick")));
			}
		}

		[Fact]
		public void ColoursShowInTheListsAndTagsAndRestore()
		{
			using (ConfigEditorForm F = new ConfigEditorForm(FileName))
			{
				ComboBox Box = Find<ComboBox>(F, "JoinColorBox");
				Box.SelectedIndex = Box.Items.IndexOf("Red");
				Assert.Equal(Color.Red, Find<Label>(F, "JoinTagLabel").ForeColor);

				using (Bitmap Image = new Bitmap(120, 16))
				using (Graphics G = Graphics.FromImage(Image))
				{
					// Drawing the Navy item onto a bitmap checks that the list paints a swatch of
					// that colour; the pixel at (20,8) lies inside it.
					Raise(Box, "OnDrawItem", new DrawItemEventArgs(G, Box.Font, new Rectangle(0, 0, 120, 16), Box.Items.IndexOf("Navy"), DrawItemState.None));
					Assert.Equal(Color.Navy.ToArgb(), Image.GetPixel(20, 8).ToArgb());
				}

				// Button.PerformClick does nothing unless the button can be selected, so the form
				// is shown and the tab holding the defaults button is made current.
				F.Show();
				Find<TabControl>(F, "TabControl").SelectedIndex = 1;
				Find<Button>(F, "ColorDefaultsButton").PerformClick();
				Assert.Equal("Yellow", Box.SelectedItem);
				Assert.Equal(Color.Yellow, Find<Label>(F, "JoinTagLabel").ForeColor);

				string Other = FileName.Replace(".cfg", "b.cfg");
				// A copy of the saved file with Join set to Red is opened through the Load menu,
				// and the form must take its colour and title from it.
				File.WriteAllText(Other, File.ReadAllText(FileName).Replace("JoinColor\x2Yellow", "JoinColor\x2Red"));
				Answering(F, "Open", () => ClickMenu(F, "LoadMenuItem"), Other);
				File.Delete(Other);
				Assert.Equal("Config Editor @ '" + Other + "'.", F.Text);
				Assert.Equal("Red", Box.SelectedItem);
				Assert.Equal(Color.Red, Find<Label>(F, "JoinTagLabel").ForeColor);
			}
		}

		[Fact]
		public void PortsTakeDigitsOnlyAndUnsavedChangesAskFirst()
		{
			using (ConfigEditorForm F = new ConfigEditorForm(FileName))
			{
				foreach (string Port in new[] { "IRCPortBox", "ServerPortBox" })
				{
					// Setting Handled rejects the key, so in both port boxes letters are refused
					// and digits pass.
					KeyPressEventArgs Letter = new KeyPressEventArgs('a'), Digit = new KeyPressEventArgs('7');
					Raise(Find<TextBox>(F, Port), "OnKeyPress", Letter);
					Raise(Find<TextBox>(F, Port), "OnKeyPress", Digit);
					Assert.True(Letter.Handled);
					Assert.False(Digit.Handled);
				}

				F.Show();
				Find<TextBox>(F, "NickBox").Text = "Changed";
				// Closing with unsaved text asks first, and answering No keeps the form open.
				Assert.Equal("Unsaved changes detected.", Answering(F, "No", F.Close));
				Assert.True(F.Visible);
			}

			// A file not in the editor's format is opened; a colour change alone must also count
			// as unsaved.
			File.WriteAllText(FileName, "something else\n");
			using (ConfigEditorForm F = new ConfigEditorForm(FileName))
			{
				F.Show();
				ComboBox Box = Find<ComboBox>(F, "JoinColorBox");
				Box.SelectedIndex = Box.Items.IndexOf("Red");
				Assert.Equal("Unsaved changes detected.", Answering(F, "No", F.Close));
				Assert.True(F.Visible);
			}
		}

		/// <summary>
		/// Runs Act while a timer answers each dialog it opens with Button, after putting FileToOpen
		/// into a file dialog's file name box. Returns the title of the last dialog answered.
		/// </summary>
		private static string Answering(Form F, string Button, Action Act, string FileToOpen = null)
		{
			// Keeps the title of the last dialog answered, and stays null if none opened.
			string Asked = null;
			Timer Answer = new Timer { Interval = 200 };
			Answer.Tick += (S, E) =>
			{
				// Any open form other than F is taken as a dialog; the list is copied first
				// because clicking a button closes the dialog and changes OpenForms.
				foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(D => D != F).ToList())
				{
					Asked = Dialog.Text;
					if (FileToOpen != null)
						Controls(Dialog).OfType<ComboBox>().First(C => C.Text.EndsWith(".cfg")).Text = FileToOpen;
					// Captions may carry an & for a mnemonic, which is removed before comparing.
					Controls(Dialog).OfType<Button>().First(B => B.Text.Replace("&", "") == Button).PerformClick();
				}
			};
			Answer.Start();
			// Act blocks while a modal dialog is open; the timer ticks inside the dialog's message
			// loop and closes it, letting Act return.
			Act();
			Answer.Stop();
			return Asked;
		}

		private static IEnumerable<Control> Controls(Control Parent)
		{
			// Flattens the control tree depth first, each control before its children.
			return Parent.Controls.Cast<Control>().SelectMany(C => new[] { C }.Concat(Controls(C)));
		}
	}
}
