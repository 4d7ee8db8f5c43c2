namespace ConfigEditor {

	partial class ConfigEditorForm {
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigEditorForm));
			this.IRCServerBox = new System.Windows.Forms.TextBox();
			this.IRCPortBox = new System.Windows.Forms.TextBox();
			this.NickBox = new System.Windows.Forms.TextBox();
			this.AdminChanPassBox = new System.Windows.Forms.TextBox();
			this.PubChanBox = new System.Windows.Forms.TextBox();
			this.AdminChanBox = new System.Windows.Forms.TextBox();
			this.IrcServerLabel = new System.Windows.Forms.Label();
			this.IRCPortLabel = new System.Windows.Forms.Label();
			this.NickLabel = new System.Windows.Forms.Label();
			this.AdminChanLabel = new System.Windows.Forms.Label();
			this.PubChanLabel = new System.Windows.Forms.Label();
			this.AdminChanPassLabel = new System.Windows.Forms.Label();
			this.PubChanPassLabel = new System.Windows.Forms.Label();
			this.PubChanPassBox = new System.Windows.Forms.TextBox();
			this.ServerIPLabel = new System.Windows.Forms.Label();
			this.ServerIPBox = new System.Windows.Forms.TextBox();
			this.ServerPortLabel = new System.Windows.Forms.Label();
			this.ServerPortBox = new System.Windows.Forms.TextBox();
			this.ServerAdminPassLabel = new System.Windows.Forms.Label();
			this.ServerAdminPassBox = new System.Windows.Forms.TextBox();
			this.AdminCheckBox = new System.Windows.Forms.CheckedListBox();
			this.IRCBC2GroupBox = new System.Windows.Forms.GroupBox();
			this.AdminCmdsGroupBox = new System.Windows.Forms.GroupBox();
			this.UserCmdsGroupBox = new System.Windows.Forms.GroupBox();
			this.UserCheckBox = new System.Windows.Forms.CheckedListBox();
			this.FuncsGroupBox = new System.Windows.Forms.GroupBox();
			this.FuncsCheckBox = new System.Windows.Forms.CheckedListBox();
			this.MenuBar = new System.Windows.Forms.MenuStrip();
			this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.NewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenConfigDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveConfigDialog = new System.Windows.Forms.SaveFileDialog();
			this.StatusBar = new System.Windows.Forms.StatusStrip();
			this.StatusBarText = new System.Windows.Forms.ToolStripStatusLabel();
			this.TabControl = new System.Windows.Forms.TabControl();
			this.GeneralTab = new System.Windows.Forms.TabPage();
			this.InGameUserCmdsGroupBox = new System.Windows.Forms.GroupBox();
			this.InGameUserCheckBox = new System.Windows.Forms.CheckedListBox();
			this.ColorsTab = new System.Windows.Forms.TabPage();
			this.TeamBalanceMsgLabel = new System.Windows.Forms.Label();
			this.TeamBalanceTagLabel = new System.Windows.Forms.Label();
			this.TeamBalanceLabel = new System.Windows.Forms.Label();
			this.TeamBalanceColorBox = new System.Windows.Forms.ComboBox();
			this.ColorDefaultsButton = new System.Windows.Forms.Button();
			this.SpawnMsgLabel = new System.Windows.Forms.Label();
			this.SpawnTagLabel = new System.Windows.Forms.Label();
			this.SpawnLabel = new System.Windows.Forms.Label();
			this.SpawnColorBox = new System.Windows.Forms.ComboBox();
			this.TeamChangeMsgLabel = new System.Windows.Forms.Label();
			this.AdminMsgLabel = new System.Windows.Forms.Label();
			this.ResponseMsgLabel = new System.Windows.Forms.Label();
			this.SqMsgLabel = new System.Windows.Forms.Label();
			this.TChatMsgLabel = new System.Windows.Forms.Label();
			this.ChatMsgLabel = new System.Windows.Forms.Label();
			this.DeathMsgLabel = new System.Windows.Forms.Label();
			this.LeaveMsgLabel = new System.Windows.Forms.Label();
			this.JoinMsgLabel = new System.Windows.Forms.Label();
			this.EventMsgLabel = new System.Windows.Forms.Label();
			this.TeamChangeTagLabel = new System.Windows.Forms.Label();
			this.AdminTagLabel = new System.Windows.Forms.Label();
			this.TeamChangeLabel = new System.Windows.Forms.Label();
			this.AdminLabel = new System.Windows.Forms.Label();
			this.TeamChangeColorBox = new System.Windows.Forms.ComboBox();
			this.AdminColorBox = new System.Windows.Forms.ComboBox();
			this.ResponseLabel = new System.Windows.Forms.Label();
			this.SquadLabel = new System.Windows.Forms.Label();
			this.TeamLabel = new System.Windows.Forms.Label();
			this.AllLabel = new System.Windows.Forms.Label();
			this.DeathLabel = new System.Windows.Forms.Label();
			this.LeaveLabel = new System.Windows.Forms.Label();
			this.JoinLabel = new System.Windows.Forms.Label();
			this.EventLabel = new System.Windows.Forms.Label();
			this.ResponseTagLabel = new System.Windows.Forms.Label();
			this.SquadTagLabel = new System.Windows.Forms.Label();
			this.TeamTagLabel = new System.Windows.Forms.Label();
			this.AllTagLabel = new System.Windows.Forms.Label();
			this.DeathTagLabel = new System.Windows.Forms.Label();
			this.LeaveTagLabel = new System.Windows.Forms.Label();
			this.JoinTagLabel = new System.Windows.Forms.Label();
			this.JoinColorBox = new System.Windows.Forms.ComboBox();
			this.LeaveColorBox = new System.Windows.Forms.ComboBox();
			this.EventTagLabel = new System.Windows.Forms.Label();
			this.ResponseColorBox = new System.Windows.Forms.ComboBox();
			this.SquadColorBox = new System.Windows.Forms.ComboBox();
			this.TeamColorBox = new System.Windows.Forms.ComboBox();
			this.AllColorBox = new System.Windows.Forms.ComboBox();
			this.DeathColorBox = new System.Windows.Forms.ComboBox();
			this.EventColorBox = new System.Windows.Forms.ComboBox();
			this.PerformTab = new System.Windows.Forms.TabPage();
			this.PerformExplanationLabel = new System.Windows.Forms.Label();
			this.PerformBox = new System.Windows.Forms.TextBox();
			this.MiscGroupBox = new System.Windows.Forms.GroupBox();
			this.MiscCheckBox = new System.Windows.Forms.CheckedListBox();
			this.IRCBC2GroupBox.SuspendLayout();
			this.AdminCmdsGroupBox.SuspendLayout();
			this.UserCmdsGroupBox.SuspendLayout();
			this.FuncsGroupBox.SuspendLayout();
			this.MenuBar.SuspendLayout();
			this.StatusBar.SuspendLayout();
			this.TabControl.SuspendLayout();
			this.GeneralTab.SuspendLayout();
			this.InGameUserCmdsGroupBox.SuspendLayout();
			this.ColorsTab.SuspendLayout();
			this.PerformTab.SuspendLayout();
			this.MiscGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// IRCServerBox
			// 
			this.IRCServerBox.Location = new System.Drawing.Point(106, 17);
			this.IRCServerBox.Name = "IRCServerBox";
			this.IRCServerBox.Size = new System.Drawing.Size(180, 20);
			this.IRCServerBox.TabIndex = 0;
			// 
			// IRCPortBox
			// 
			this.IRCPortBox.Location = new System.Drawing.Point(106, 43);
			this.IRCPortBox.MaxLength = 5;
			this.IRCPortBox.Name = "IRCPortBox";
			this.IRCPortBox.Size = new System.Drawing.Size(180, 20);
			this.IRCPortBox.TabIndex = 1;
			this.IRCPortBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IRCPortBox_KeyPress);
			// 
			// NickBox
			// 
			this.NickBox.Location = new System.Drawing.Point(106, 69);
			this.NickBox.Name = "NickBox";
			this.NickBox.Size = new System.Drawing.Size(180, 20);
			this.NickBox.TabIndex = 2;
			// 
			// AdminChanPassBox
			// 
			this.AdminChanPassBox.Location = new System.Drawing.Point(106, 147);
			this.AdminChanPassBox.Name = "AdminChanPassBox";
			this.AdminChanPassBox.PasswordChar = '*';
			this.AdminChanPassBox.Size = new System.Drawing.Size(180, 20);
			this.AdminChanPassBox.TabIndex = 5;
			// 
			// PubChanBox
			// 
			this.PubChanBox.Location = new System.Drawing.Point(106, 121);
			this.PubChanBox.Name = "PubChanBox";
			this.PubChanBox.Size = new System.Drawing.Size(180, 20);
			this.PubChanBox.TabIndex = 4;
			// 
			// AdminChanBox
			// 
			this.AdminChanBox.Location = new System.Drawing.Point(106, 95);
			this.AdminChanBox.Name = "AdminChanBox";
			this.AdminChanBox.Size = new System.Drawing.Size(180, 20);
			this.AdminChanBox.TabIndex = 3;
			// 
			// IrcServerLabel
			// 
			this.IrcServerLabel.AutoSize = true;
			this.IrcServerLabel.Location = new System.Drawing.Point(7, 20);
			this.IrcServerLabel.Name = "IrcServerLabel";
			this.IrcServerLabel.Size = new System.Drawing.Size(62, 13);
			this.IrcServerLabel.TabIndex = 6;
			this.IrcServerLabel.Text = "IRC Server:";
			// 
			// IRCPortLabel
			// 
			this.IRCPortLabel.AutoSize = true;
			this.IRCPortLabel.Location = new System.Drawing.Point(7, 46);
			this.IRCPortLabel.Name = "IRCPortLabel";
			this.IRCPortLabel.Size = new System.Drawing.Size(50, 13);
			this.IRCPortLabel.TabIndex = 7;
			this.IRCPortLabel.Text = "IRC Port:";
			// 
			// NickLabel
			// 
			this.NickLabel.AutoSize = true;
			this.NickLabel.Location = new System.Drawing.Point(7, 72);
			this.NickLabel.Name = "NickLabel";
			this.NickLabel.Size = new System.Drawing.Size(58, 13);
			this.NickLabel.TabIndex = 8;
			this.NickLabel.Text = "Nickname:";
			// 
			// AdminChanLabel
			// 
			this.AdminChanLabel.AutoSize = true;
			this.AdminChanLabel.Location = new System.Drawing.Point(7, 98);
			this.AdminChanLabel.Name = "AdminChanLabel";
			this.AdminChanLabel.Size = new System.Drawing.Size(81, 13);
			this.AdminChanLabel.TabIndex = 9;
			this.AdminChanLabel.Text = "Admin Channel:";
			// 
			// PubChanLabel
			// 
			this.PubChanLabel.AutoSize = true;
			this.PubChanLabel.Location = new System.Drawing.Point(7, 124);
			this.PubChanLabel.Name = "PubChanLabel";
			this.PubChanLabel.Size = new System.Drawing.Size(81, 13);
			this.PubChanLabel.TabIndex = 10;
			this.PubChanLabel.Text = "Public Channel:";
			// 
			// AdminChanPassLabel
			// 
			this.AdminChanPassLabel.AutoSize = true;
			this.AdminChanPassLabel.Location = new System.Drawing.Point(7, 150);
			this.AdminChanPassLabel.Name = "AdminChanPassLabel";
			this.AdminChanPassLabel.Size = new System.Drawing.Size(96, 13);
			this.AdminChanPassLabel.TabIndex = 11;
			this.AdminChanPassLabel.Text = "Admin Chan. Pass:";
			// 
			// PubChanPassLabel
			// 
			this.PubChanPassLabel.AutoSize = true;
			this.PubChanPassLabel.Location = new System.Drawing.Point(7, 176);
			this.PubChanPassLabel.Name = "PubChanPassLabel";
			this.PubChanPassLabel.Size = new System.Drawing.Size(96, 13);
			this.PubChanPassLabel.TabIndex = 13;
			this.PubChanPassLabel.Text = "Public Chan. Pass:";
			// 
			// PubChanPassBox
			// 
			this.PubChanPassBox.Location = new System.Drawing.Point(106, 173);
			this.PubChanPassBox.Name = "PubChanPassBox";
			this.PubChanPassBox.PasswordChar = '*';
			this.PubChanPassBox.Size = new System.Drawing.Size(180, 20);
			this.PubChanPassBox.TabIndex = 12;
			// 
			// ServerIPLabel
			// 
			this.ServerIPLabel.AutoSize = true;
			this.ServerIPLabel.Location = new System.Drawing.Point(7, 202);
			this.ServerIPLabel.Name = "ServerIPLabel";
			this.ServerIPLabel.Size = new System.Drawing.Size(97, 13);
			this.ServerIPLabel.TabIndex = 15;
			this.ServerIPLabel.Text = "Server IP/Address:";
			// 
			// ServerIPBox
			// 
			this.ServerIPBox.Location = new System.Drawing.Point(106, 199);
			this.ServerIPBox.Name = "ServerIPBox";
			this.ServerIPBox.Size = new System.Drawing.Size(180, 20);
			this.ServerIPBox.TabIndex = 14;
			// 
			// ServerPortLabel
			// 
			this.ServerPortLabel.AutoSize = true;
			this.ServerPortLabel.Location = new System.Drawing.Point(7, 228);
			this.ServerPortLabel.Name = "ServerPortLabel";
			this.ServerPortLabel.Size = new System.Drawing.Size(95, 13);
			this.ServerPortLabel.TabIndex = 17;
			this.ServerPortLabel.Text = "Server Admin Port:";
			// 
			// ServerPortBox
			// 
			this.ServerPortBox.Location = new System.Drawing.Point(106, 225);
			this.ServerPortBox.MaxLength = 5;
			this.ServerPortBox.Name = "ServerPortBox";
			this.ServerPortBox.Size = new System.Drawing.Size(180, 20);
			this.ServerPortBox.TabIndex = 16;
			this.ServerPortBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ServerPortBox_KeyPress);
			// 
			// ServerAdminPassLabel
			// 
			this.ServerAdminPassLabel.AutoSize = true;
			this.ServerAdminPassLabel.Location = new System.Drawing.Point(7, 254);
			this.ServerAdminPassLabel.Name = "ServerAdminPassLabel";
			this.ServerAdminPassLabel.Size = new System.Drawing.Size(99, 13);
			this.ServerAdminPassLabel.TabIndex = 19;
			this.ServerAdminPassLabel.Text = "Server Admin Pass:";
			// 
			// ServerAdminPassBox
			// 
			this.ServerAdminPassBox.Location = new System.Drawing.Point(106, 251);
			this.ServerAdminPassBox.Name = "ServerAdminPassBox";
			this.ServerAdminPassBox.PasswordChar = '*';
			this.ServerAdminPassBox.Size = new System.Drawing.Size(180, 20);
			this.ServerAdminPassBox.TabIndex = 18;
			// 
			// AdminCheckBox
			// 
			this.AdminCheckBox.BackColor = System.Drawing.SystemColors.Control;
			this.AdminCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.AdminCheckBox.CheckOnClick = true;
			this.AdminCheckBox.FormattingEnabled = true;
			this.AdminCheckBox.Items.AddRange(new object[] {
            "!addban",
            "!banlist",
            "!banplayer",
            "!endround",
            "!hostmsg",
            "!kick",
            "!kill",
            "!moveplayer",
            "!pmsg",
            "!pyell",
            "!quitbot",
            "!quitserver",
            "!removeban",
            "!restartbot",
            "!restartround",
            "!restartserver",
            "!setnextmap",
            "!tmsg",
            "!tyell",
            "!yell"});
			this.AdminCheckBox.Location = new System.Drawing.Point(6, 19);
			this.AdminCheckBox.Name = "AdminCheckBox";
			this.AdminCheckBox.Size = new System.Drawing.Size(82, 300);
			this.AdminCheckBox.Sorted = true;
			this.AdminCheckBox.TabIndex = 28;
			// 
			// IRCBC2GroupBox
			// 
			this.IRCBC2GroupBox.Controls.Add(this.IRCServerBox);
			this.IRCBC2GroupBox.Controls.Add(this.IRCPortBox);
			this.IRCBC2GroupBox.Controls.Add(this.NickBox);
			this.IRCBC2GroupBox.Controls.Add(this.ServerAdminPassLabel);
			this.IRCBC2GroupBox.Controls.Add(this.AdminChanBox);
			this.IRCBC2GroupBox.Controls.Add(this.ServerAdminPassBox);
			this.IRCBC2GroupBox.Controls.Add(this.PubChanBox);
			this.IRCBC2GroupBox.Controls.Add(this.ServerPortLabel);
			this.IRCBC2GroupBox.Controls.Add(this.AdminChanPassBox);
			this.IRCBC2GroupBox.Controls.Add(this.ServerPortBox);
			this.IRCBC2GroupBox.Controls.Add(this.IrcServerLabel);
			this.IRCBC2GroupBox.Controls.Add(this.ServerIPLabel);
			this.IRCBC2GroupBox.Controls.Add(this.IRCPortLabel);
			this.IRCBC2GroupBox.Controls.Add(this.ServerIPBox);
			this.IRCBC2GroupBox.Controls.Add(this.NickLabel);
			this.IRCBC2GroupBox.Controls.Add(this.PubChanPassLabel);
			this.IRCBC2GroupBox.Controls.Add(this.AdminChanLabel);
			this.IRCBC2GroupBox.Controls.Add(this.PubChanPassBox);
			this.IRCBC2GroupBox.Controls.Add(this.PubChanLabel);
			this.IRCBC2GroupBox.Controls.Add(this.AdminChanPassLabel);
			this.IRCBC2GroupBox.Location = new System.Drawing.Point(6, 6);
			this.IRCBC2GroupBox.Name = "IRCBC2GroupBox";
			this.IRCBC2GroupBox.Size = new System.Drawing.Size(297, 282);
			this.IRCBC2GroupBox.TabIndex = 30;
			this.IRCBC2GroupBox.TabStop = false;
			this.IRCBC2GroupBox.Text = "IRC/BC2 server settings";
			// 
			// AdminCmdsGroupBox
			// 
			this.AdminCmdsGroupBox.Controls.Add(this.AdminCheckBox);
			this.AdminCmdsGroupBox.Location = new System.Drawing.Point(309, 6);
			this.AdminCmdsGroupBox.Name = "AdminCmdsGroupBox";
			this.AdminCmdsGroupBox.Size = new System.Drawing.Size(107, 324);
			this.AdminCmdsGroupBox.TabIndex = 31;
			this.AdminCmdsGroupBox.TabStop = false;
			this.AdminCmdsGroupBox.Text = "Admin commands";
			// 
			// UserCmdsGroupBox
			// 
			this.UserCmdsGroupBox.Controls.Add(this.UserCheckBox);
			this.UserCmdsGroupBox.Location = new System.Drawing.Point(422, 188);
			this.UserCmdsGroupBox.Name = "UserCmdsGroupBox";
			this.UserCmdsGroupBox.Size = new System.Drawing.Size(147, 115);
			this.UserCmdsGroupBox.TabIndex = 32;
			this.UserCmdsGroupBox.TabStop = false;
			this.UserCmdsGroupBox.Text = "User commands";
			// 
			// UserCheckBox
			// 
			this.UserCheckBox.BackColor = System.Drawing.SystemColors.Control;
			this.UserCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.UserCheckBox.CheckOnClick = true;
			this.UserCheckBox.FormattingEnabled = true;
			this.UserCheckBox.Items.AddRange(new object[] {
            "!maplist",
            "!msg",
            "!nextmap",
            "!playerinfo",
            "!players",
            "!serverinfo"});
			this.UserCheckBox.Location = new System.Drawing.Point(6, 19);
			this.UserCheckBox.Name = "UserCheckBox";
			this.UserCheckBox.Size = new System.Drawing.Size(82, 90);
			this.UserCheckBox.Sorted = true;
			this.UserCheckBox.TabIndex = 28;
			// 
			// FuncsGroupBox
			// 
			this.FuncsGroupBox.Controls.Add(this.FuncsCheckBox);
			this.FuncsGroupBox.Location = new System.Drawing.Point(422, 6);
			this.FuncsGroupBox.Name = "FuncsGroupBox";
			this.FuncsGroupBox.Size = new System.Drawing.Size(147, 176);
			this.FuncsGroupBox.TabIndex = 32;
			this.FuncsGroupBox.TabStop = false;
			this.FuncsGroupBox.Text = "Event Notifications";
			// 
			// FuncsCheckBox
			// 
			this.FuncsCheckBox.BackColor = System.Drawing.SystemColors.Control;
			this.FuncsCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FuncsCheckBox.CheckOnClick = true;
			this.FuncsCheckBox.FormattingEnabled = true;
			this.FuncsCheckBox.Items.AddRange(new object[] {
            "player.onChat",
            "player.onJoin",
            "player.onKicked",
            "player.onKill",
            "player.onLeave",
            "player.onSpawn",
            "player.onTeamChange",
            "server.onLevelStarted",
            "server.onLoadingLevel",
            "server.onRoundOver"});
			this.FuncsCheckBox.Location = new System.Drawing.Point(6, 19);
			this.FuncsCheckBox.Name = "FuncsCheckBox";
			this.FuncsCheckBox.Size = new System.Drawing.Size(136, 150);
			this.FuncsCheckBox.Sorted = true;
			this.FuncsCheckBox.TabIndex = 28;
			// 
			// MenuBar
			// 
			this.MenuBar.AutoSize = false;
			this.MenuBar.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem});
			this.MenuBar.Location = new System.Drawing.Point(0, 0);
			this.MenuBar.Name = "MenuBar";
			this.MenuBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MenuBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.MenuBar.Size = new System.Drawing.Size(594, 30);
			this.MenuBar.TabIndex = 33;
			this.MenuBar.Text = "MenuBar";
			// 
			// FileMenuItem
			// 
			this.FileMenuItem.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewMenuItem,
            this.LoadMenuItem,
            this.SaveMenuItem,
            this.SaveAsMenuItem});
			this.FileMenuItem.Name = "FileMenuItem";
			this.FileMenuItem.Size = new System.Drawing.Size(37, 26);
			this.FileMenuItem.Text = "File";
			// 
			// NewMenuItem
			// 
			this.NewMenuItem.Name = "NewMenuItem";
			this.NewMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.NewMenuItem.Size = new System.Drawing.Size(180, 22);
			this.NewMenuItem.Text = "New Config";
			this.NewMenuItem.Click += new System.EventHandler(this.NewMenuItem_Click);
			// 
			// LoadMenuItem
			// 
			this.LoadMenuItem.Name = "LoadMenuItem";
			this.LoadMenuItem.Size = new System.Drawing.Size(180, 22);
			this.LoadMenuItem.Text = "Load Config";
			this.LoadMenuItem.Click += new System.EventHandler(this.LoadMenuItem_Click);
			// 
			// SaveMenuItem
			// 
			this.SaveMenuItem.Name = "SaveMenuItem";
			this.SaveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.SaveMenuItem.Size = new System.Drawing.Size(180, 22);
			this.SaveMenuItem.Text = "Save Config";
			this.SaveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
			// 
			// SaveAsMenuItem
			// 
			this.SaveAsMenuItem.Name = "SaveAsMenuItem";
			this.SaveAsMenuItem.Size = new System.Drawing.Size(180, 22);
			this.SaveAsMenuItem.Text = "Save Config as...";
			this.SaveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(125, 26);
			this.toolStripMenuItem1.Text = "toolStripMenuItem1";
			// 
			// OpenConfigDialog
			// 
			this.OpenConfigDialog.Filter = "Config files|*.cfg";
			// 
			// SaveConfigDialog
			// 
			this.SaveConfigDialog.Filter = "Config files|*.cfg";
			// 
			// StatusBar
			// 
			this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBarText});
			this.StatusBar.Location = new System.Drawing.Point(0, 460);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Size = new System.Drawing.Size(594, 22);
			this.StatusBar.SizingGrip = false;
			this.StatusBar.TabIndex = 34;
			// 
			// StatusBarText
			// 
			this.StatusBarText.Name = "StatusBarText";
			this.StatusBarText.Size = new System.Drawing.Size(0, 17);
			// 
			// TabControl
			// 
			this.TabControl.Controls.Add(this.GeneralTab);
			this.TabControl.Controls.Add(this.ColorsTab);
			this.TabControl.Controls.Add(this.PerformTab);
			this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl.Location = new System.Drawing.Point(0, 30);
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.Size = new System.Drawing.Size(594, 430);
			this.TabControl.TabIndex = 35;
			// 
			// GeneralTab
			// 
			this.GeneralTab.BackColor = System.Drawing.SystemColors.Control;
			this.GeneralTab.Controls.Add(this.MiscGroupBox);
			this.GeneralTab.Controls.Add(this.InGameUserCmdsGroupBox);
			this.GeneralTab.Controls.Add(this.IRCBC2GroupBox);
			this.GeneralTab.Controls.Add(this.UserCmdsGroupBox);
			this.GeneralTab.Controls.Add(this.AdminCmdsGroupBox);
			this.GeneralTab.Controls.Add(this.FuncsGroupBox);
			this.GeneralTab.Location = new System.Drawing.Point(4, 22);
			this.GeneralTab.Name = "GeneralTab";
			this.GeneralTab.Padding = new System.Windows.Forms.Padding(3);
			this.GeneralTab.Size = new System.Drawing.Size(586, 404);
			this.GeneralTab.TabIndex = 0;
			this.GeneralTab.Text = "General";
			// 
			// InGameUserCmdsGroupBox
			// 
			this.InGameUserCmdsGroupBox.Controls.Add(this.InGameUserCheckBox);
			this.InGameUserCmdsGroupBox.Location = new System.Drawing.Point(422, 309);
			this.InGameUserCmdsGroupBox.Name = "InGameUserCmdsGroupBox";
			this.InGameUserCmdsGroupBox.Size = new System.Drawing.Size(147, 41);
			this.InGameUserCmdsGroupBox.TabIndex = 33;
			this.InGameUserCmdsGroupBox.TabStop = false;
			this.InGameUserCmdsGroupBox.Text = "In-game user commands";
			// 
			// InGameUserCheckBox
			// 
			this.InGameUserCheckBox.BackColor = System.Drawing.SystemColors.Control;
			this.InGameUserCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.InGameUserCheckBox.CheckOnClick = true;
			this.InGameUserCheckBox.FormattingEnabled = true;
			this.InGameUserCheckBox.Items.AddRange(new object[] {
            "/admin"});
			this.InGameUserCheckBox.Location = new System.Drawing.Point(6, 19);
			this.InGameUserCheckBox.Name = "InGameUserCheckBox";
			this.InGameUserCheckBox.Size = new System.Drawing.Size(82, 15);
			this.InGameUserCheckBox.Sorted = true;
			this.InGameUserCheckBox.TabIndex = 28;
			// 
			// ColorsTab
			// 
			this.ColorsTab.BackColor = System.Drawing.SystemColors.Control;
			this.ColorsTab.Controls.Add(this.TeamBalanceMsgLabel);
			this.ColorsTab.Controls.Add(this.TeamBalanceTagLabel);
			this.ColorsTab.Controls.Add(this.TeamBalanceLabel);
			this.ColorsTab.Controls.Add(this.TeamBalanceColorBox);
			this.ColorsTab.Controls.Add(this.ColorDefaultsButton);
			this.ColorsTab.Controls.Add(this.SpawnMsgLabel);
			this.ColorsTab.Controls.Add(this.SpawnTagLabel);
			this.ColorsTab.Controls.Add(this.SpawnLabel);
			this.ColorsTab.Controls.Add(this.SpawnColorBox);
			this.ColorsTab.Controls.Add(this.TeamChangeMsgLabel);
			this.ColorsTab.Controls.Add(this.AdminMsgLabel);
			this.ColorsTab.Controls.Add(this.ResponseMsgLabel);
			this.ColorsTab.Controls.Add(this.SqMsgLabel);
			this.ColorsTab.Controls.Add(this.TChatMsgLabel);
			this.ColorsTab.Controls.Add(this.ChatMsgLabel);
			this.ColorsTab.Controls.Add(this.DeathMsgLabel);
			this.ColorsTab.Controls.Add(this.LeaveMsgLabel);
			this.ColorsTab.Controls.Add(this.JoinMsgLabel);
			this.ColorsTab.Controls.Add(this.EventMsgLabel);
			this.ColorsTab.Controls.Add(this.TeamChangeTagLabel);
			this.ColorsTab.Controls.Add(this.AdminTagLabel);
			this.ColorsTab.Controls.Add(this.TeamChangeLabel);
			this.ColorsTab.Controls.Add(this.AdminLabel);
			this.ColorsTab.Controls.Add(this.TeamChangeColorBox);
			this.ColorsTab.Controls.Add(this.AdminColorBox);
			this.ColorsTab.Controls.Add(this.ResponseLabel);
			this.ColorsTab.Controls.Add(this.SquadLabel);
			this.ColorsTab.Controls.Add(this.TeamLabel);
			this.ColorsTab.Controls.Add(this.AllLabel);
			this.ColorsTab.Controls.Add(this.DeathLabel);
			this.ColorsTab.Controls.Add(this.LeaveLabel);
			this.ColorsTab.Controls.Add(this.JoinLabel);
			this.ColorsTab.Controls.Add(this.EventLabel);
			this.ColorsTab.Controls.Add(this.ResponseTagLabel);
			this.ColorsTab.Controls.Add(this.SquadTagLabel);
			this.ColorsTab.Controls.Add(this.TeamTagLabel);
			this.ColorsTab.Controls.Add(this.AllTagLabel);
			this.ColorsTab.Controls.Add(this.DeathTagLabel);
			this.ColorsTab.Controls.Add(this.LeaveTagLabel);
			this.ColorsTab.Controls.Add(this.JoinTagLabel);
			this.ColorsTab.Controls.Add(this.JoinColorBox);
			this.ColorsTab.Controls.Add(this.LeaveColorBox);
			this.ColorsTab.Controls.Add(this.EventTagLabel);
			this.ColorsTab.Controls.Add(this.ResponseColorBox);
			this.ColorsTab.Controls.Add(this.SquadColorBox);
			this.ColorsTab.Controls.Add(this.TeamColorBox);
			this.ColorsTab.Controls.Add(this.AllColorBox);
			this.ColorsTab.Controls.Add(this.DeathColorBox);
			this.ColorsTab.Controls.Add(this.EventColorBox);
			this.ColorsTab.Location = new System.Drawing.Point(4, 22);
			this.ColorsTab.Name = "ColorsTab";
			this.ColorsTab.Padding = new System.Windows.Forms.Padding(3);
			this.ColorsTab.Size = new System.Drawing.Size(586, 404);
			this.ColorsTab.TabIndex = 1;
			this.ColorsTab.Text = "Colors";
			// 
			// TeamBalanceMsgLabel
			// 
			this.TeamBalanceMsgLabel.AutoSize = true;
			this.TeamBalanceMsgLabel.Location = new System.Drawing.Point(169, 274);
			this.TeamBalanceMsgLabel.Name = "TeamBalanceMsgLabel";
			this.TeamBalanceMsgLabel.Size = new System.Drawing.Size(200, 13);
			this.TeamBalanceMsgLabel.TabIndex = 48;
			this.TeamBalanceMsgLabel.Text = "Team balances are now: US(16) RU(16).";
			// 
			// TeamBalanceTagLabel
			// 
			this.TeamBalanceTagLabel.AutoSize = true;
			this.TeamBalanceTagLabel.Location = new System.Drawing.Point(90, 274);
			this.TeamBalanceTagLabel.Name = "TeamBalanceTagLabel";
			this.TeamBalanceTagLabel.Size = new System.Drawing.Size(79, 13);
			this.TeamBalanceTagLabel.TabIndex = 47;
			this.TeamBalanceTagLabel.Text = "[TeamBalance]";
			// 
			// TeamBalanceLabel
			// 
			this.TeamBalanceLabel.AutoSize = true;
			this.TeamBalanceLabel.Location = new System.Drawing.Point(3, 274);
			this.TeamBalanceLabel.Name = "TeamBalanceLabel";
			this.TeamBalanceLabel.Size = new System.Drawing.Size(79, 13);
			this.TeamBalanceLabel.TabIndex = 46;
			this.TeamBalanceLabel.Text = "Team Balance:";
			// 
			// TeamBalanceColorBox
			// 
			this.TeamBalanceColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.TeamBalanceColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TeamBalanceColorBox.FormattingEnabled = true;
			this.TeamBalanceColorBox.Location = new System.Drawing.Point(432, 271);
			this.TeamBalanceColorBox.Name = "TeamBalanceColorBox";
			this.TeamBalanceColorBox.Size = new System.Drawing.Size(139, 21);
			this.TeamBalanceColorBox.TabIndex = 45;
			// 
			// ColorDefaultsButton
			// 
			this.ColorDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ColorDefaultsButton.Location = new System.Drawing.Point(6, 375);
			this.ColorDefaultsButton.Name = "ColorDefaultsButton";
			this.ColorDefaultsButton.Size = new System.Drawing.Size(127, 23);
			this.ColorDefaultsButton.TabIndex = 44;
			this.ColorDefaultsButton.Text = "Restore default colors";
			this.ColorDefaultsButton.UseVisualStyleBackColor = true;
			this.ColorDefaultsButton.Click += new System.EventHandler(this.ColorDefaultsButton_Click);
			// 
			// SpawnMsgLabel
			// 
			this.SpawnMsgLabel.AutoSize = true;
			this.SpawnMsgLabel.Location = new System.Drawing.Point(136, 301);
			this.SpawnMsgLabel.Name = "SpawnMsgLabel";
			this.SpawnMsgLabel.Size = new System.Drawing.Size(198, 39);
			this.SpawnMsgLabel.TabIndex = 43;
			this.SpawnMsgLabel.Text = "SamplePlayer (US) spawned as Engineer, \r\n[ATM-00 M1911 Garand], \r\n[sp_expsupp sp_as" +
    "sault_a sp_coaxmg].";
			// 
			// SpawnTagLabel
			// 
			this.SpawnTagLabel.AutoSize = true;
			this.SpawnTagLabel.Location = new System.Drawing.Point(90, 301);
			this.SpawnTagLabel.Name = "SpawnTagLabel";
			this.SpawnTagLabel.Size = new System.Drawing.Size(46, 13);
			this.SpawnTagLabel.TabIndex = 42;
			this.SpawnTagLabel.Text = "[Spawn]";
			// 
			// SpawnLabel
			// 
			this.SpawnLabel.AutoSize = true;
			this.SpawnLabel.Location = new System.Drawing.Point(3, 301);
			this.SpawnLabel.Name = "SpawnLabel";
			this.SpawnLabel.Size = new System.Drawing.Size(43, 13);
			this.SpawnLabel.TabIndex = 41;
			this.SpawnLabel.Text = "Spawn:";
			// 
			// SpawnColorBox
			// 
			this.SpawnColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.SpawnColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SpawnColorBox.FormattingEnabled = true;
			this.SpawnColorBox.Location = new System.Drawing.Point(432, 298);
			this.SpawnColorBox.Name = "SpawnColorBox";
			this.SpawnColorBox.Size = new System.Drawing.Size(139, 21);
			this.SpawnColorBox.TabIndex = 40;
			// 
			// TeamChangeMsgLabel
			// 
			this.TeamChangeMsgLabel.AutoSize = true;
			this.TeamChangeMsgLabel.Location = new System.Drawing.Point(167, 247);
			this.TeamChangeMsgLabel.Name = "TeamChangeMsgLabel";
			this.TeamChangeMsgLabel.Size = new System.Drawing.Size(150, 13);
			this.TeamChangeMsgLabel.TabIndex = 39;
			this.TeamChangeMsgLabel.Text = "SamplePlayer has left the game.";
			// 
			// AdminMsgLabel
			// 
			this.AdminMsgLabel.AutoSize = true;
			this.AdminMsgLabel.Location = new System.Drawing.Point(132, 220);
			this.AdminMsgLabel.Name = "AdminMsgLabel";
			this.AdminMsgLabel.Size = new System.Drawing.Size(127, 13);
			this.AdminMsgLabel.TabIndex = 38;
			this.AdminMsgLabel.Text = "SamplePlayer: Hay admins!";
			// 
			// ResponseMsgLabel
			// 
			this.ResponseMsgLabel.AutoSize = true;
			this.ResponseMsgLabel.Location = new System.Drawing.Point(146, 193);
			this.ResponseMsgLabel.Name = "ResponseMsgLabel";
			this.ResponseMsgLabel.Size = new System.Drawing.Size(179, 13);
			this.ResponseMsgLabel.TabIndex = 37;
			this.ResponseMsgLabel.Text = "The next map will be: Laguna Presa.";
			// 
			// SqMsgLabel
			// 
			this.SqMsgLabel.AutoSize = true;
			this.SqMsgLabel.Location = new System.Drawing.Point(134, 166);
			this.SqMsgLabel.Name = "SqMsgLabel";
			this.SqMsgLabel.Size = new System.Drawing.Size(167, 13);
			this.SqMsgLabel.TabIndex = 36;
			this.SqMsgLabel.Text = "SamplePlayer (ATT, 4): Hay Squad!";
			// 
			// TChatMsgLabel
			// 
			this.TChatMsgLabel.AutoSize = true;
			this.TChatMsgLabel.Location = new System.Drawing.Point(130, 139);
			this.TChatMsgLabel.Name = "TChatMsgLabel";
			this.TChatMsgLabel.Size = new System.Drawing.Size(147, 13);
			this.TChatMsgLabel.TabIndex = 35;
			this.TChatMsgLabel.Text = "SamplePlayer (ATT): Hay team!";
			// 
			// ChatMsgLabel
			// 
			this.ChatMsgLabel.AutoSize = true;
			this.ChatMsgLabel.Location = new System.Drawing.Point(114, 112);
			this.ChatMsgLabel.Name = "ChatMsgLabel";
			this.ChatMsgLabel.Size = new System.Drawing.Size(149, 13);
			this.ChatMsgLabel.TabIndex = 34;
			this.ChatMsgLabel.Text = "SamplePlayer (ATT): Hay guise!";
			// 
			// DeathMsgLabel
			// 
			this.DeathMsgLabel.AutoSize = true;
			this.DeathMsgLabel.Location = new System.Drawing.Point(132, 85);
			this.DeathMsgLabel.Name = "DeathMsgLabel";
			this.DeathMsgLabel.Size = new System.Drawing.Size(252, 13);
			this.DeathMsgLabel.TabIndex = 33;
			this.DeathMsgLabel.Text = "SamplePlayer (ATT) committed suicide with a Garand.";
			// 
			// LeaveMsgLabel
			// 
			this.LeaveMsgLabel.AutoSize = true;
			this.LeaveMsgLabel.Location = new System.Drawing.Point(133, 59);
			this.LeaveMsgLabel.Name = "LeaveMsgLabel";
			this.LeaveMsgLabel.Size = new System.Drawing.Size(150, 13);
			this.LeaveMsgLabel.TabIndex = 32;
			this.LeaveMsgLabel.Text = "SamplePlayer has left the game.";
			// 
			// JoinMsgLabel
			// 
			this.JoinMsgLabel.AutoSize = true;
			this.JoinMsgLabel.Location = new System.Drawing.Point(122, 32);
			this.JoinMsgLabel.Name = "JoinMsgLabel";
			this.JoinMsgLabel.Size = new System.Drawing.Size(164, 13);
			this.JoinMsgLabel.TabIndex = 31;
			this.JoinMsgLabel.Text = "SamplePlayer has joined the game.";
			// 
			// EventMsgLabel
			// 
			this.EventMsgLabel.AutoSize = true;
			this.EventMsgLabel.Location = new System.Drawing.Point(131, 6);
			this.EventMsgLabel.Name = "EventMsgLabel";
			this.EventMsgLabel.Size = new System.Drawing.Size(168, 13);
			this.EventMsgLabel.TabIndex = 30;
			this.EventMsgLabel.Text = "Server is loading map Nelson Bay.";
			// 
			// TeamChangeTagLabel
			// 
			this.TeamChangeTagLabel.AutoSize = true;
			this.TeamChangeTagLabel.Location = new System.Drawing.Point(90, 247);
			this.TeamChangeTagLabel.Name = "TeamChangeTagLabel";
			this.TeamChangeTagLabel.Size = new System.Drawing.Size(77, 13);
			this.TeamChangeTagLabel.TabIndex = 29;
			this.TeamChangeTagLabel.Text = "[TeamChange]";
			// 
			// AdminTagLabel
			// 
			this.AdminTagLabel.AutoSize = true;
			this.AdminTagLabel.Location = new System.Drawing.Point(90, 220);
			this.AdminTagLabel.Name = "AdminTagLabel";
			this.AdminTagLabel.Size = new System.Drawing.Size(42, 13);
			this.AdminTagLabel.TabIndex = 28;
			this.AdminTagLabel.Text = "[Admin]";
			// 
			// TeamChangeLabel
			// 
			this.TeamChangeLabel.AutoSize = true;
			this.TeamChangeLabel.Location = new System.Drawing.Point(3, 247);
			this.TeamChangeLabel.Name = "TeamChangeLabel";
			this.TeamChangeLabel.Size = new System.Drawing.Size(77, 13);
			this.TeamChangeLabel.TabIndex = 27;
			this.TeamChangeLabel.Text = "Team Change:";
			// 
			// AdminLabel
			// 
			this.AdminLabel.AutoSize = true;
			this.AdminLabel.Location = new System.Drawing.Point(3, 220);
			this.AdminLabel.Name = "AdminLabel";
			this.AdminLabel.Size = new System.Drawing.Size(62, 13);
			this.AdminLabel.TabIndex = 26;
			this.AdminLabel.Text = "Admin Msg:";
			// 
			// TeamChangeColorBox
			// 
			this.TeamChangeColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.TeamChangeColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TeamChangeColorBox.FormattingEnabled = true;
			this.TeamChangeColorBox.Location = new System.Drawing.Point(432, 244);
			this.TeamChangeColorBox.Name = "TeamChangeColorBox";
			this.TeamChangeColorBox.Size = new System.Drawing.Size(139, 21);
			this.TeamChangeColorBox.TabIndex = 25;
			// 
			// AdminColorBox
			// 
			this.AdminColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.AdminColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AdminColorBox.FormattingEnabled = true;
			this.AdminColorBox.Location = new System.Drawing.Point(432, 217);
			this.AdminColorBox.Name = "AdminColorBox";
			this.AdminColorBox.Size = new System.Drawing.Size(139, 21);
			this.AdminColorBox.TabIndex = 24;
			// 
			// ResponseLabel
			// 
			this.ResponseLabel.AutoSize = true;
			this.ResponseLabel.Location = new System.Drawing.Point(3, 193);
			this.ResponseLabel.Name = "ResponseLabel";
			this.ResponseLabel.Size = new System.Drawing.Size(58, 13);
			this.ResponseLabel.TabIndex = 23;
			this.ResponseLabel.Text = "Response:";
			// 
			// SquadLabel
			// 
			this.SquadLabel.AutoSize = true;
			this.SquadLabel.Location = new System.Drawing.Point(3, 166);
			this.SquadLabel.Name = "SquadLabel";
			this.SquadLabel.Size = new System.Drawing.Size(87, 13);
			this.SquadLabel.TabIndex = 22;
			this.SquadLabel.Text = "Squad chat msg:";
			// 
			// TeamLabel
			// 
			this.TeamLabel.AutoSize = true;
			this.TeamLabel.Location = new System.Drawing.Point(3, 139);
			this.TeamLabel.Name = "TeamLabel";
			this.TeamLabel.Size = new System.Drawing.Size(83, 13);
			this.TeamLabel.TabIndex = 21;
			this.TeamLabel.Text = "Team chat msg:";
			// 
			// AllLabel
			// 
			this.AllLabel.AutoSize = true;
			this.AllLabel.Location = new System.Drawing.Point(3, 112);
			this.AllLabel.Name = "AllLabel";
			this.AllLabel.Size = new System.Drawing.Size(67, 13);
			this.AllLabel.TabIndex = 20;
			this.AllLabel.Text = "All chat msg:";
			// 
			// DeathLabel
			// 
			this.DeathLabel.AutoSize = true;
			this.DeathLabel.Location = new System.Drawing.Point(3, 85);
			this.DeathLabel.Name = "DeathLabel";
			this.DeathLabel.Size = new System.Drawing.Size(61, 13);
			this.DeathLabel.TabIndex = 19;
			this.DeathLabel.Text = "Death msg:";
			// 
			// LeaveLabel
			// 
			this.LeaveLabel.AutoSize = true;
			this.LeaveLabel.Location = new System.Drawing.Point(3, 59);
			this.LeaveLabel.Name = "LeaveLabel";
			this.LeaveLabel.Size = new System.Drawing.Size(62, 13);
			this.LeaveLabel.TabIndex = 18;
			this.LeaveLabel.Text = "Leave msg:";
			// 
			// JoinLabel
			// 
			this.JoinLabel.AutoSize = true;
			this.JoinLabel.Location = new System.Drawing.Point(3, 32);
			this.JoinLabel.Name = "JoinLabel";
			this.JoinLabel.Size = new System.Drawing.Size(51, 13);
			this.JoinLabel.TabIndex = 17;
			this.JoinLabel.Text = "Join msg:";
			// 
			// EventLabel
			// 
			this.EventLabel.AutoSize = true;
			this.EventLabel.Location = new System.Drawing.Point(3, 6);
			this.EventLabel.Name = "EventLabel";
			this.EventLabel.Size = new System.Drawing.Size(36, 17);
			this.EventLabel.TabIndex = 16;
			this.EventLabel.Text = "Event:";
			this.EventLabel.UseCompatibleTextRendering = true;
			// 
			// ResponseTagLabel
			// 
			this.ResponseTagLabel.AutoSize = true;
			this.ResponseTagLabel.Location = new System.Drawing.Point(90, 193);
			this.ResponseTagLabel.Name = "ResponseTagLabel";
			this.ResponseTagLabel.Size = new System.Drawing.Size(56, 13);
			this.ResponseTagLabel.TabIndex = 15;
			this.ResponseTagLabel.Text = "[NextMap]";
			// 
			// SquadTagLabel
			// 
			this.SquadTagLabel.AutoSize = true;
			this.SquadTagLabel.Location = new System.Drawing.Point(90, 166);
			this.SquadTagLabel.Name = "SquadTagLabel";
			this.SquadTagLabel.Size = new System.Drawing.Size(44, 13);
			this.SquadTagLabel.TabIndex = 14;
			this.SquadTagLabel.Text = "[Squad]";
			// 
			// TeamTagLabel
			// 
			this.TeamTagLabel.AutoSize = true;
			this.TeamTagLabel.Location = new System.Drawing.Point(90, 139);
			this.TeamTagLabel.Name = "TeamTagLabel";
			this.TeamTagLabel.Size = new System.Drawing.Size(40, 13);
			this.TeamTagLabel.TabIndex = 13;
			this.TeamTagLabel.Text = "[Team]";
			// 
			// AllTagLabel
			// 
			this.AllTagLabel.AutoSize = true;
			this.AllTagLabel.Location = new System.Drawing.Point(90, 112);
			this.AllTagLabel.Name = "AllTagLabel";
			this.AllTagLabel.Size = new System.Drawing.Size(24, 13);
			this.AllTagLabel.TabIndex = 12;
			this.AllTagLabel.Text = "[All]";
			// 
			// DeathTagLabel
			// 
			this.DeathTagLabel.AutoSize = true;
			this.DeathTagLabel.Location = new System.Drawing.Point(90, 85);
			this.DeathTagLabel.Name = "DeathTagLabel";
			this.DeathTagLabel.Size = new System.Drawing.Size(42, 13);
			this.DeathTagLabel.TabIndex = 11;
			this.DeathTagLabel.Text = "[Death]";
			// 
			// LeaveTagLabel
			// 
			this.LeaveTagLabel.AutoSize = true;
			this.LeaveTagLabel.Location = new System.Drawing.Point(90, 59);
			this.LeaveTagLabel.Name = "LeaveTagLabel";
			this.LeaveTagLabel.Size = new System.Drawing.Size(43, 13);
			this.LeaveTagLabel.TabIndex = 10;
			this.LeaveTagLabel.Text = "[Leave]";
			// 
			// JoinTagLabel
			// 
			this.JoinTagLabel.AutoSize = true;
			this.JoinTagLabel.Location = new System.Drawing.Point(90, 32);
			this.JoinTagLabel.Name = "JoinTagLabel";
			this.JoinTagLabel.Size = new System.Drawing.Size(32, 13);
			this.JoinTagLabel.TabIndex = 9;
			this.JoinTagLabel.Text = "[Join]";
			// 
			// JoinColorBox
			// 
			this.JoinColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.JoinColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.JoinColorBox.FormattingEnabled = true;
			this.JoinColorBox.Location = new System.Drawing.Point(432, 29);
			this.JoinColorBox.Name = "JoinColorBox";
			this.JoinColorBox.Size = new System.Drawing.Size(139, 21);
			this.JoinColorBox.TabIndex = 8;
			// 
			// LeaveColorBox
			// 
			this.LeaveColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.LeaveColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LeaveColorBox.FormattingEnabled = true;
			this.LeaveColorBox.Location = new System.Drawing.Point(432, 56);
			this.LeaveColorBox.Name = "LeaveColorBox";
			this.LeaveColorBox.Size = new System.Drawing.Size(139, 21);
			this.LeaveColorBox.TabIndex = 7;
			// 
			// EventTagLabel
			// 
			this.EventTagLabel.AutoSize = true;
			this.EventTagLabel.Location = new System.Drawing.Point(90, 6);
			this.EventTagLabel.Name = "EventTagLabel";
			this.EventTagLabel.Size = new System.Drawing.Size(41, 13);
			this.EventTagLabel.TabIndex = 6;
			this.EventTagLabel.Text = "[Event]";
			// 
			// ResponseColorBox
			// 
			this.ResponseColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ResponseColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ResponseColorBox.FormattingEnabled = true;
			this.ResponseColorBox.Location = new System.Drawing.Point(432, 190);
			this.ResponseColorBox.Name = "ResponseColorBox";
			this.ResponseColorBox.Size = new System.Drawing.Size(139, 21);
			this.ResponseColorBox.TabIndex = 5;
			// 
			// SquadColorBox
			// 
			this.SquadColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.SquadColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SquadColorBox.FormattingEnabled = true;
			this.SquadColorBox.Location = new System.Drawing.Point(432, 163);
			this.SquadColorBox.Name = "SquadColorBox";
			this.SquadColorBox.Size = new System.Drawing.Size(139, 21);
			this.SquadColorBox.TabIndex = 4;
			// 
			// TeamColorBox
			// 
			this.TeamColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.TeamColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TeamColorBox.FormattingEnabled = true;
			this.TeamColorBox.Location = new System.Drawing.Point(432, 136);
			this.TeamColorBox.Name = "TeamColorBox";
			this.TeamColorBox.Size = new System.Drawing.Size(139, 21);
			this.TeamColorBox.TabIndex = 3;
			// 
			// AllColorBox
			// 
			this.AllColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.AllColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AllColorBox.FormattingEnabled = true;
			this.AllColorBox.Location = new System.Drawing.Point(432, 109);
			this.AllColorBox.Name = "AllColorBox";
			this.AllColorBox.Size = new System.Drawing.Size(139, 21);
			this.AllColorBox.TabIndex = 2;
			// 
			// DeathColorBox
			// 
			this.DeathColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.DeathColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeathColorBox.FormattingEnabled = true;
			this.DeathColorBox.Location = new System.Drawing.Point(432, 82);
			this.DeathColorBox.Name = "DeathColorBox";
			this.DeathColorBox.Size = new System.Drawing.Size(139, 21);
			this.DeathColorBox.TabIndex = 1;
			// 
			// EventColorBox
			// 
			this.EventColorBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.EventColorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EventColorBox.FormattingEnabled = true;
			this.EventColorBox.Location = new System.Drawing.Point(432, 3);
			this.EventColorBox.Name = "EventColorBox";
			this.EventColorBox.Size = new System.Drawing.Size(139, 21);
			this.EventColorBox.TabIndex = 0;
			// 
			// PerformTab
			// 
			this.PerformTab.BackColor = System.Drawing.SystemColors.Control;
			this.PerformTab.Controls.Add(this.PerformExplanationLabel);
			this.PerformTab.Controls.Add(this.PerformBox);
			this.PerformTab.Location = new System.Drawing.Point(4, 22);
			this.PerformTab.Name = "PerformTab";
			this.PerformTab.Padding = new System.Windows.Forms.Padding(3);
			this.PerformTab.Size = new System.Drawing.Size(586, 404);
			this.PerformTab.TabIndex = 2;
			this.PerformTab.Text = "Perform";
			// 
			// PerformExplanationLabel
			// 
			this.PerformExplanationLabel.AutoSize = true;
			this.PerformExplanationLabel.Location = new System.Drawing.Point(8, 13);
			this.PerformExplanationLabel.Name = "PerformExplanationLabel";
			this.PerformExplanationLabel.Size = new System.Drawing.Size(484, 13);
			this.PerformExplanationLabel.TabIndex = 1;
			this.PerformExplanationLabel.Text = "Specify the commands to be perfomed upon connect (works the same way as the mIRC p" +
    "erform box):";
			// 
			// PerformBox
			// 
			this.PerformBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PerformBox.Location = new System.Drawing.Point(3, 29);
			this.PerformBox.Multiline = true;
			this.PerformBox.Name = "PerformBox";
			this.PerformBox.Size = new System.Drawing.Size(580, 372);
			this.PerformBox.TabIndex = 0;
			// 
			// MiscGroupBox
			// 
			this.MiscGroupBox.Controls.Add(this.MiscCheckBox);
			this.MiscGroupBox.Location = new System.Drawing.Point(422, 349);
			this.MiscGroupBox.Name = "MiscGroupBox";
			this.MiscGroupBox.Size = new System.Drawing.Size(147, 41);
			this.MiscGroupBox.TabIndex = 34;
			this.MiscGroupBox.TabStop = false;
			this.MiscGroupBox.Text = "Misc.";
			// 
			// MiscCheckBox
			// 
			this.MiscCheckBox.BackColor = System.Drawing.SystemColors.Control;
			this.MiscCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MiscCheckBox.CheckOnClick = true;
			this.MiscCheckBox.FormattingEnabled = true;
			this.MiscCheckBox.Items.AddRange(new object[] {
            "Logging"});
			this.MiscCheckBox.Location = new System.Drawing.Point(6, 19);
			this.MiscCheckBox.Name = "MiscCheckBox";
			this.MiscCheckBox.Size = new System.Drawing.Size(82, 15);
			this.MiscCheckBox.Sorted = true;
			this.MiscCheckBox.TabIndex = 28;
			// 
			// ConfigEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(594, 482);
			this.Controls.Add(this.TabControl);
			this.Controls.Add(this.StatusBar);
			this.Controls.Add(this.MenuBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.MenuBar;
			this.MaximizeBox = false;
			this.Name = "ConfigEditorForm";
			this.Text = "BFBC2Bot Config Editor";
			this.IRCBC2GroupBox.ResumeLayout(false);
			this.IRCBC2GroupBox.PerformLayout();
			this.AdminCmdsGroupBox.ResumeLayout(false);
			this.UserCmdsGroupBox.ResumeLayout(false);
			this.FuncsGroupBox.ResumeLayout(false);
			this.MenuBar.ResumeLayout(false);
			this.MenuBar.PerformLayout();
			this.StatusBar.ResumeLayout(false);
			this.StatusBar.PerformLayout();
			this.TabControl.ResumeLayout(false);
			this.GeneralTab.ResumeLayout(false);
			this.InGameUserCmdsGroupBox.ResumeLayout(false);
			this.ColorsTab.ResumeLayout(false);
			this.ColorsTab.PerformLayout();
			this.PerformTab.ResumeLayout(false);
			this.PerformTab.PerformLayout();
			this.MiscGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.TextBox IRCServerBox;
		private System.Windows.Forms.TextBox IRCPortBox;
		private System.Windows.Forms.TextBox NickBox;
		private System.Windows.Forms.TextBox AdminChanPassBox;
		private System.Windows.Forms.TextBox PubChanBox;
		private System.Windows.Forms.TextBox AdminChanBox;
		private System.Windows.Forms.Label IrcServerLabel;
		private System.Windows.Forms.Label IRCPortLabel;
		private System.Windows.Forms.Label NickLabel;
		private System.Windows.Forms.Label AdminChanLabel;
		private System.Windows.Forms.Label PubChanLabel;
		private System.Windows.Forms.Label AdminChanPassLabel;
		private System.Windows.Forms.Label PubChanPassLabel;
		private System.Windows.Forms.TextBox PubChanPassBox;
		private System.Windows.Forms.Label ServerIPLabel;
		private System.Windows.Forms.TextBox ServerIPBox;
		private System.Windows.Forms.Label ServerPortLabel;
		private System.Windows.Forms.TextBox ServerPortBox;
		private System.Windows.Forms.Label ServerAdminPassLabel;
		private System.Windows.Forms.TextBox ServerAdminPassBox;
		private System.Windows.Forms.CheckedListBox AdminCheckBox;
		private System.Windows.Forms.GroupBox IRCBC2GroupBox;
		private System.Windows.Forms.GroupBox AdminCmdsGroupBox;
		private System.Windows.Forms.GroupBox UserCmdsGroupBox;
		private System.Windows.Forms.CheckedListBox UserCheckBox;
		private System.Windows.Forms.GroupBox FuncsGroupBox;
		private System.Windows.Forms.CheckedListBox FuncsCheckBox;
		private System.Windows.Forms.MenuStrip MenuBar;
		private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LoadMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.OpenFileDialog OpenConfigDialog;
		private System.Windows.Forms.SaveFileDialog SaveConfigDialog;
		private System.Windows.Forms.StatusStrip StatusBar;
		private System.Windows.Forms.ToolStripStatusLabel StatusBarText;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage GeneralTab;
		private System.Windows.Forms.TabPage ColorsTab;
		private System.Windows.Forms.ComboBox EventColorBox;
		private System.Windows.Forms.ComboBox DeathColorBox;
		private System.Windows.Forms.ComboBox ResponseColorBox;
		private System.Windows.Forms.ComboBox SquadColorBox;
		private System.Windows.Forms.ComboBox TeamColorBox;
		private System.Windows.Forms.ComboBox AllColorBox;
		private System.Windows.Forms.Label EventTagLabel;
		private System.Windows.Forms.ComboBox JoinColorBox;
		private System.Windows.Forms.ComboBox LeaveColorBox;
		private System.Windows.Forms.Label JoinLabel;
		private System.Windows.Forms.Label EventLabel;
		private System.Windows.Forms.Label ResponseTagLabel;
		private System.Windows.Forms.Label SquadTagLabel;
		private System.Windows.Forms.Label TeamTagLabel;
		private System.Windows.Forms.Label AllTagLabel;
		private System.Windows.Forms.Label DeathTagLabel;
		private System.Windows.Forms.Label LeaveTagLabel;
		private System.Windows.Forms.Label JoinTagLabel;
		private System.Windows.Forms.Label ResponseLabel;
		private System.Windows.Forms.Label SquadLabel;
		private System.Windows.Forms.Label TeamLabel;
		private System.Windows.Forms.Label AllLabel;
		private System.Windows.Forms.Label DeathLabel;
		private System.Windows.Forms.Label LeaveLabel;
		private System.Windows.Forms.Label TeamChangeTagLabel;
		private System.Windows.Forms.Label AdminTagLabel;
		private System.Windows.Forms.Label TeamChangeLabel;
		private System.Windows.Forms.Label AdminLabel;
		private System.Windows.Forms.ComboBox TeamChangeColorBox;
		private System.Windows.Forms.ComboBox AdminColorBox;
		private System.Windows.Forms.Label TeamChangeMsgLabel;
		private System.Windows.Forms.Label AdminMsgLabel;
		private System.Windows.Forms.Label ResponseMsgLabel;
		private System.Windows.Forms.Label SqMsgLabel;
		private System.Windows.Forms.Label TChatMsgLabel;
		private System.Windows.Forms.Label ChatMsgLabel;
		private System.Windows.Forms.Label DeathMsgLabel;
		private System.Windows.Forms.Label LeaveMsgLabel;
		private System.Windows.Forms.Label JoinMsgLabel;
		private System.Windows.Forms.Label EventMsgLabel;
		private System.Windows.Forms.Label SpawnLabel;
		private System.Windows.Forms.ComboBox SpawnColorBox;
		private System.Windows.Forms.Label SpawnMsgLabel;
		private System.Windows.Forms.Label SpawnTagLabel;
		private System.Windows.Forms.ToolStripMenuItem NewMenuItem;
		private System.Windows.Forms.Button ColorDefaultsButton;
		private System.Windows.Forms.GroupBox InGameUserCmdsGroupBox;
		private System.Windows.Forms.CheckedListBox InGameUserCheckBox;
		private System.Windows.Forms.Label TeamBalanceMsgLabel;
		private System.Windows.Forms.Label TeamBalanceTagLabel;
		private System.Windows.Forms.Label TeamBalanceLabel;
		private System.Windows.Forms.ComboBox TeamBalanceColorBox;
		private System.Windows.Forms.TabPage PerformTab;
		private System.Windows.Forms.TextBox PerformBox;
		private System.Windows.Forms.Label PerformExplanationLabel;
		private System.Windows.Forms.GroupBox MiscGroupBox;
		private System.Windows.Forms.CheckedListBox MiscCheckBox;
		
	}
}
