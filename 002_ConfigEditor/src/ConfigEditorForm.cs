using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ConfigEditor {
	public partial class ConfigEditorForm : Form {
		TextBox[] TextBoxes;
		String[] TextBoxesBackup;
		
		CheckedListBox[] CheckBoxes;
		List<bool[]> CheckBoxesBackup;
		
		ComboBox[] ColorBoxes;
		
		Dictionary<string, Label> TagLabels;
		
		Dictionary<string, Color> DefaultColors;
		Dictionary<string, Color> Colors;
		Dictionary<string, Color> ColorsBackup;
		
		//Version the program was written for:
		String CurrentVersion;
		//Version the loaded config file was written for:
		String FileVersion;
		String FileName;
		
		//Config editor constructor
		public ConfigEditorForm(String FileName) {
			InitializeComponent();
			
			//Set the directory the "open file" dialog will automatically open at to the current directory
			OpenConfigDialog.InitialDirectory = Environment.CurrentDirectory;
			
			//List of default colors.
			DefaultColors = new Dictionary<string, Color>{
				{ "Event", Color.Aqua },
				{ "Join", Color.Yellow },
				{ "Leave", Color.Purple },
				{ "Death", Color.Red },
				{ "All", Color.RoyalBlue },
				{ "Team", Color.Navy },
				{ "Squad", Color.HotPink },
				{ "Response", Color.LimeGreen },
				{ "Admin", Color.Olive },
				{ "TeamChange", Color.Teal },
				{ "TeamBalance", Color.LightGray },
				{ "Spawn", Color.DarkGray }
			};
			
			Colors = new Dictionary<string, Color>();
			
			//All text boxes. Bad variable naming quickfix.
			TextBoxes = new TextBox[] {
				IRCServerBox, IRCPortBox, NickBox, AdminChanBox, PubChanBox, AdminChanPassBox, PubChanPassBox, ServerIPBox, ServerPortBox, ServerAdminPassBox, PerformBox
			};
			
			//Checkbox array for easier looping
			CheckBoxes = new CheckedListBox[] {
				AdminCheckBox, UserCheckBox, FuncsCheckBox, InGameUserCheckBox, MiscCheckBox
			};
			
			//Combobox array
			ColorBoxes = new ComboBox[]{
				EventColorBox, JoinColorBox, LeaveColorBox, DeathColorBox, AllColorBox, TeamColorBox, SquadColorBox, ResponseColorBox, AdminColorBox, TeamChangeColorBox, TeamBalanceColorBox, SpawnColorBox
			};
			
			//Dictionary of all the labels that represent the tags.
			TagLabels = new Dictionary<string, Label>{
				{ "Event", EventTagLabel },
				{ "Join", JoinTagLabel },
				{ "Leave", LeaveTagLabel },
				{ "Death", DeathTagLabel },
				{ "All", AllTagLabel },
				{ "Team", TeamTagLabel },
				{ "Squad", SquadTagLabel },
				{ "Response", ResponseTagLabel },
				{ "Admin", AdminTagLabel },
				{ "TeamChange", TeamChangeTagLabel },
				{ "TeamBalance", TeamBalanceTagLabel },
				{ "Spawn", SpawnTagLabel }
			};
			
			//Version number hardcoded because I don't fully trust .NET Version numbers :(
			CurrentVersion = "1.00";
			
			//Set up color list in color selection comboboxes
			foreach(ComboBox Box in ColorBoxes) {
				// The lists must be filled and the handlers attached before any load, since
				// UpdateColors looks up colour names in Items.
				AddColorsToComboBox(Box);
				Box.DrawItem += new DrawItemEventHandler(PickColor_DrawItem);
				Box.SelectedIndexChanged += new EventHandler(ColorBox_SelectedIndexChanged);
			}
			
			//Set the window label to the loaded file
			UpdateFileName(FileName);
			// A file that fails to load leaves the form empty, and closing compares against that.
			CreateLoadedDataBackup();
			
			//Try loading the config file:
			if(File.Exists(FileName))
				ReadConfig();
			else {
				//If it doesn't exist, make a config file with the default values.
				Colors = new Dictionary<String, Color>(DefaultColors);
				// With no config file, the defaults are written out and then read back, so the
				// form holds exactly what is on disk.
				CheckAllBoxes();
				SaveConfig();
				ReadConfig();
			}
			
			// This runs after loading so the combo boxes and tag labels show the loaded colours.
			UpdateColors();
		}
		
		void UpdateColors() {
			//Set all the text colors correctly
			foreach(ComboBox Box in ColorBoxes) {
				// The tag key is the box name minus "ColorBox": "TeamBalanceColorBox" gives
				// "TeamBalance". It must match the keys of Colors, DefaultColors and TagLabels.
				String TagName = Box.Name.Replace("ColorBox", "");
				
				if(Colors.ContainsKey(TagName)) {
					String ColorName = Colors[TagName].Name;
					// Setting SelectedIndex raises SelectedIndexChanged, which also writes Colors
					// and tints the tag label. Color.Name matches the list entries because the
					// colours were made by Color.FromName from those names.
					Box.SelectedIndex = Box.Items.IndexOf(ColorName);
				}
			}
		}
		
		void UpdateFileName(String FileName) {
			this.FileName = FileName;
			this.Text = "Config Editor @ " + (FileName == "" ? "new file" : GetFileNameString()) + ".";
		}
		
		String GetFileNameString() {
			String Temp = FileName;
			
			//Shorten the file name so it fits.
			if(Temp.Count() > 50) {
				while(Temp.Contains('\\') && Temp.Count() > 50)
					Temp = Temp.Substring(Temp.IndexOf('\\') + 1);
				Temp = "...\\" + Temp;
			}
			
			return '\'' + Temp + '\'';
		}
		
		void AddColorsToComboBox(ComboBox Box) {
			//All the colors MIRC supports
			String[] ColorList = new string[]{ "Black", "Navy", "Green", "Red", "Brown", "Purple", "Olive", "Yellow", "LimeGreen", "Teal", "Aqua", "RoyalBlue", "HotPink", "DarkGray", "LightGray", "White" };
			
			Box.Items.AddRange(ColorList);
		}
		
		void CheckAllBoxes() {
			//Checks all checkboxes
			foreach(CheckedListBox ListBox in CheckBoxes)
				for(int i = 0; i < ListBox.Items.Count; i++)
					ListBox.SetItemChecked(i, true);
		}
		
		void ReadConfig() {
			// The file holds a fixed header line, then a version line, then one setting per line.
			TextReader Reader = new StreamReader(FileName);
			
			//Verify the config file is right:
			if(Reader.ReadLine() == "BFBC2Bot Config File")
				StatusBarText.Text = "Opened config file " + GetFileNameString() + ".";
			else {
				StatusBarText.Text = "Failed to read config from file " + GetFileNameString() + ".";
				Reader.Close();
				return;
			}
			
			//Read file version
			FileVersion = Reader.ReadLine();
			
			//Read all lines into list
			List<String> InputFile = new List<string>();
			while(Reader.Peek() >= 0)
				InputFile.Add(Reader.ReadLine());
			
			//Parse data
			for(int i = 0; i < InputFile.Count; i++) {
				//Split line into pieces
				String[] ParsedLine = InputFile[i].Split('\u0002');
				String VarName = ParsedLine[1];
				String VarValue = ParsedLine[2];
				
				// Colour lines are written as "Color", then the tag name plus "Color", then the
				// colour name, so "JoinColor" loads into key "Join". Any variable whose name
				// contains "Color" is sent here, never to the text or check boxes.
				if(VarName.Contains("Color"))
					Colors[VarName.Replace("Color", "")] = Color.FromName(VarValue);
				else {
					//Search through TextBoxes for a matching name and update value
					if(SetTextBox(VarName, VarValue.Replace("\u0003", "\r\n")))
						continue;
					
					//Search through CheckBoxes for a matching name and update value
					foreach(CheckedListBox ListBox in CheckBoxes) {
						SetListBoxVar(VarName, VarValue, ListBox);
					}
				}
			}
			
			Reader.Close();
			
			CreateLoadedDataBackup();
		}
		
		/// <summary>
		/// The backup arrays line up by index with TextBoxes and CheckBoxes. OnFormClosing compares
		/// against them, so this must run after every load and save.
		/// </summary>
		void CreateLoadedDataBackup() {
			//Creates a backup of what was loaded so we can see if changes were made
			TextBoxesBackup = new String[TextBoxes.Length];
			// This is a copy, so later edits to Colors leave the backup unchanged.
			ColorsBackup = new Dictionary<string, Color>(Colors);
			CheckBoxesBackup = new List<bool[]>();
			
			for(int i = 0; i < TextBoxes.Length; i++)
				TextBoxesBackup[i] = TextBoxes[i].Text;
			
			for(int i = 0; i < CheckBoxes.Length; i++) {
				CheckBoxesBackup.Add(new bool[CheckBoxes[i].Items.Count]);
				for(int j = 0; j < CheckBoxes[i].Items.Count; j++)
					CheckBoxesBackup[i][j] = CheckBoxes[i].GetItemChecked(j);
			}
		}
		
		bool SetTextBox(String Property, String Value) {
			// Saved names drop the three-letter "Box" suffix ("NickBox" is stored as "Nick"), so
			// it is added back before matching control names.
			Property += "Box";
			
			//Search all the textboxes for a matching name
			foreach(TextBox Box in TextBoxes) {
				if(Property == Box.Name) {
					Box.Text = Value;
					return true;
				}
			}
			
			return false;
		}
		
		void SetListBoxVar(String Property, String Value, CheckedListBox ListBox) {
			//Check all the checkboxes for a matching name and update it
			for(int i = 0; i < ListBox.Items.Count; i++) {
				if(Property == ListBox.Items[i].ToString()) {
					// Values come from bool.ToString, so only the exact string "True" checks an
					// item. Any other value unchecks it.
					ListBox.SetItemChecked(i, Value == "True" ? true : false);
					return;
				}
			}
		}
		
		void SaveConfig() {
			TextWriter MyWriter = new StreamWriter(FileName);
			
			try {
				//Write magic header
				MyWriter.WriteLine("BFBC2Bot Config File");
			}
			catch(Exception) {
				StatusBarText.Text = "Failed to write config to file " + GetFileNameString() + ".";
				return;
			}
			
			//Write version number
			MyWriter.WriteLine(CurrentVersion);
			
			//Save all textbox data
			foreach(TextBox Box in TextBoxes)
				MyWriter.WriteLine(Box.Name + '\u0002' + Box.Name.Substring(0, Box.Name.Count() - 3) + '\u0002' + Box.Text.Replace("\r\n", "\n").Replace('\n', '\u0003'));
			
			//Save all checkbox data
			foreach(CheckedListBox ListBox in CheckBoxes) {
				for(int i = 0; i < ListBox.Items.Count; i++)
				MyWriter.WriteLine(ListBox.Name + '\u0002' + ListBox.Items[i] + '\u0002' + ListBox.GetItemChecked(i));
			}
			
			//Save all the colors
			foreach(KeyValuePair<string, Color> C in Colors) {
				MyWriter.WriteLine("Color" + '\u0002' + C.Key + "Color" + '\u0002' + C.Value.Name);
			}
			
			MyWriter.Close();
			StatusBarText.Text = "Saved config file " + GetFileNameString() + ".";
			OpenConfigDialog.InitialDirectory = SaveConfigDialog.InitialDirectory;
			
			CreateLoadedDataBackup();
		}
		
		void LoadMenuItem_Click(object sender, EventArgs e) {
			//Pre-set filename to open as the current config file (will go to the right directory since we set it to that at the start already)
			OpenConfigDialog.FileName = FileName.Split('\\').Last();
			
			if(OpenConfigDialog.ShowDialog() == DialogResult.OK) {
				UpdateFileName(OpenConfigDialog.FileName);
				ReadConfig();
				UpdateColors();
			}
		}
		
		void SaveAsMenuItem_Click(object sender, EventArgs e) {
			//Pre-set filename to open as the current config file
			SaveConfigDialog.FileName = FileName.Split('\\').Last();
			
			if(SaveConfigDialog.ShowDialog() == DialogResult.OK) {
				UpdateFileName(SaveConfigDialog.FileName);
				SaveConfig();
			}
		}
		
		void SaveMenuItem_Click(object sender, EventArgs e) {
			// An empty name means a new file that was never saved, so Save goes to Save As.
			if(FileName == "")
				SaveAsMenuItem_Click(sender, e);
			else
				SaveConfig();
		}
		
		void PickColor_DrawItem(object sender, DrawItemEventArgs e) {
			//Colorful dropdown list
			Rectangle DrawingRect = e.Bounds;
			
			// The index is -1 when there is no item to draw, for example with no selection.
			if(e.Index < 0)
				return;
			
			Rectangle TextRect = DrawingRect;
			// The background is white only when the state is exactly these two flags, so the item
			// is neither selected nor focused. Otherwise it is light blue.
			Color BoundsColor = e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect) ? Color.White : Color.LightBlue;
			String ColorString = ((ComboBox)sender).Items[e.Index].ToString();
			
			// The swatch ends 50 px past the left edge and the name is drawn to its right. For
			// example, Left 2 gives width 52, so the swatch ends and the text starts at x 54.
			TextRect.Width = TextRect.Left + 50;
			DrawingRect.X = TextRect.Right;
			
			//Draw our colorful thingy
			e.Graphics.FillRectangle(new SolidBrush(Color.FromName(ColorString)), TextRect);
			e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Black), 2), DrawingRect);
			e.Graphics.FillRectangle(new SolidBrush(BoundsColor), DrawingRect);
			e.Graphics.DrawString(ColorString, new Font("Ariel", 8, FontStyle.Bold), new SolidBrush(Color.Black), DrawingRect);
			e.DrawFocusRectangle();
		}
		
		void ColorBox_SelectedIndexChanged(object sender, EventArgs e) {
			ComboBox Box = (ComboBox)sender;
			Color C = Color.FromName((String)Box.Items[Box.SelectedIndex]);
			
			String TagName = Box.Name.Replace("ColorBox", "");
			
			Colors[TagName] = C;
			TagLabels[TagName].ForeColor = C;
		}
		
		void NewMenuItem_Click(object sender, EventArgs e) {
			UpdateFileName("");
			
			foreach(TextBox Box in TextBoxes)
				Box.Text = "";
			
			// This is a fresh copy, so picking colours never alters DefaultColors.
			Colors = new Dictionary<string, Color>(DefaultColors);
			
			CheckAllBoxes();
			UpdateColors();
			
			StatusBarText.Text = "New (empty) config file loaded.";
		}
		
		void ColorDefaultsButton_Click(object sender, EventArgs e) {
			Colors = new Dictionary<string, Color>(DefaultColors);
			UpdateColors();
			StatusBarText.Text = "Default colors loaded.";
		}
		
		//Event that happens when editor window is closing
		protected override void OnFormClosing(FormClosingEventArgs E) {
			//Check if all textboxes still have the same value as when they were loaded
			for(int i = 0; i < TextBoxes.Length; i++)
				if(TextBoxes[i].Text != TextBoxesBackup[i]) {
					UnsavedChangesDialog(E);
					return;
				}
			
			//Check if colors are the same
			foreach(KeyValuePair<string, Color> C in Colors)
				if(!ColorsBackup.ContainsKey(C.Key) || ColorsBackup[C.Key] != C.Value) {
					UnsavedChangesDialog(E);
					return;
				}
			
			//Check if checks are the same
			for(int i = 0; i < CheckBoxes.Length; i++)
				for(int j = 0; j < CheckBoxes[i].Items.Count; j++)
					if(CheckBoxesBackup[i][j] != CheckBoxes[i].GetItemChecked(j)) {
						UnsavedChangesDialog(E);
						return;
					}
		}
		
		void UnsavedChangesDialog(FormClosingEventArgs E) {
			var Result = MessageBox.Show("Are you sure you want to quit without saving?", "Unsaved changes detected.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			// The default button is No, so Enter keeps the editor open. Choosing No cancels the
			// close.
			if(Result == DialogResult.No)
				E.Cancel = true;
		}
		
		#region Number only textboxes:
		
		//IRC Port/BC2 server port box is number only
		void ServerPortBox_KeyPress(object sender, KeyPressEventArgs e) {
			TextBox_KeyPress(sender, e);
		}
		
		void IRCPortBox_KeyPress(object sender, KeyPressEventArgs e) {
			TextBox_KeyPress(sender, e);
		}
		
		void TextBox_KeyPress(object sender, KeyPressEventArgs e) {
			//Backspace can be used even with this junk:
			if(e.KeyChar == 8)
				e.Handled = false;
			else {
				int i;
				// Parsing one character succeeds only for the digits 0-9, so any other key is
				// swallowed.
				e.Handled = !int.TryParse(e.KeyChar.ToString(), out i);
			}
		}
		
		#endregion
		
	}
}
