/*
 * Loads the bot settings from a text config file named by the command-line arguments, or
 * config.cfg when there are none. The file must start with a fixed header line and a version line;
 * each later line is split on the \x2 character, its second field taken as a name and its third as
 * a value. Values are sorted into function switches, tag colors or plain settings. Read failures
 * lead to a prompt that can launch an external config editor, after which the constructor exits
 * the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace BFBC2Bot
{
    class Config
    {
        public string[] Channels;
        public string[] PerformLines;
        public string ConfigFile;

        /// <summary>
        /// Feature names mapped to enabled flags, from lines whose value is True or False.
        /// </summary>
        public Dictionary<string, bool> Funcs;
        /// <summary>
        /// One color per ETagType name, indexed by that name's position in the enum.
        /// </summary>
        public IrcOutMsg.EColor[] Colors;

        public string IrcServer, CurrentVer, NickName, RealName, UserName, AdminChan,
                      PubChan, AdminChanPass, PubChanPass, ServerAddress, ServerAdminPass;

        public int IrcPort, ServerPort;
        public bool Logging;

        /// <summary>
        /// On any read error the editor prompt is offered; choosing N quits, as the fields the bot
        /// needs are not all set.
        /// </summary>
        public Config(string[] Args)
        {
            List<string> ArgsList = new List<string>(Args);

            try
            {
                ReadConfig(ArgsList);
            }
            catch
            {
                StartConfigEditor("Not all config entries are valid.");
                Environment.Exit(1);
            }

            // Both names are lowercased in ReadConfig, which IrcThread.RecvIrcMsg relies on when
            // it matches a lowercased message target.
            Channels = new string[] { PubChan, AdminChan };

            // Fixed values; the config file does not set these.
            RealName = "RealName";
            UserName = "UserName";

            Funcs.Add("!help", true);
            Funcs.Add("!sendreq", true);
        }

        private void ReadConfig(List<string> Args)
        {
            TextReader ReadConfig;
            Dictionary<string, string> ReadValues;
            List<string> TagNames, ColorNames;
            string Line;
            string[] Values;
            string FuncName, Value;
            int Key;

            // Several arguments are joined with spaces, so a path split by the shell is rebuilt:
            // "a" and "b.cfg" become "a b.cfg".
            if (Args.Count() == 1)
                ConfigFile = Args[0];
            else if (Args.Count() > 1)
                ConfigFile = string.Join(" ", Args);
            else
                ConfigFile = "config.cfg";

            CurrentVer = "1.00";

            // With no arguments the editor is offered; if the user declines, the StreamReader
            // below throws and the constructor's catch offers it again and exits. A named file
            // that is missing exits at once.
            if (!File.Exists(ConfigFile))
            {
                if (Args.Count() == 0)
                    StartConfigEditor("No valid config file specified or found.");
                else
                {
                    Console.WriteLine("Config file '" + ConfigFile + "' not found, press any key to exit.");
                    Console.ReadKey();
                    Environment.Exit(1);
                }
            }

            ReadConfig = new StreamReader(ConfigFile);

            ReadValues = new Dictionary<string, string>();

            TagNames = new List<string>(Enum.GetNames(typeof(IrcOutMsg.ETagType)));
            ColorNames = new List<string>(Enum.GetNames(typeof(IrcOutMsg.EColor)));

            Funcs = new Dictionary<string, bool>();
            Colors = new IrcOutMsg.EColor[TagNames.Count];

            if (ReadConfig.ReadLine() != "BFBC2Bot Config File")
            {
                Console.WriteLine("File '" + ConfigFile + "' is not a valid config file, press any key to exit.");
                Console.ReadKey();
                Environment.Exit(1);
            }
            // A version mismatch only offers the editor; declining keeps reading the file as it
            // is.
            if ((Line = ReadConfig.ReadLine()) != CurrentVer)
                StartConfigEditor("Specified config file is from version " + Line + ", current version is " + CurrentVer + ".");

            while ((Line = ReadConfig.ReadLine()) != null)
            {
                // Values[0] is not used; a line with fewer than three fields throws and ends in
                // the constructor's catch.
                Values = Line.Split('\x2');
                FuncName = Values[1];
                Value = Values[2];

                // The True/False test runs first, so a switch whose name contains "Color" still
                // lands in Funcs.
                if (Value == "True" || Value == "False")
                    Funcs.Add(FuncName, Convert.ToBoolean(Value));
                else if (FuncName.Contains("Color"))
                {
                    Key = TagNames.IndexOf(FuncName.Replace("Color", ""));
                    // A color name is stored as the enum value one above its position in the names
                    // list: the first name becomes (EColor)1, an unknown name gives -1 + 1 = 0.
                    Colors[Key] = (IrcOutMsg.EColor)(ColorNames.IndexOf(Value) + 1);
                }
                else
                    ReadValues.Add(FuncName, Value);
            }

            // Every key below must be present; a missing one throws and ends in the constructor's
            // catch, as does non-numeric port text.
            IrcServer = ReadValues["IRCServer"];
            NickName = ReadValues["Nick"];
            AdminChan = ReadValues["AdminChan"].ToLower();
            PubChan = ReadValues["PubChan"].ToLower();
            AdminChanPass = ReadValues["AdminChanPass"];
            PubChanPass = ReadValues["PubChanPass"];
            ServerAddress = ReadValues["ServerIP"];
            ServerAdminPass = ReadValues["ServerAdminPass"];

            IrcPort = Convert.ToInt32(ReadValues["IRCPort"]);
            ServerPort = Convert.ToInt32(ReadValues["ServerPort"]);

            // Perform commands are stored in one value, separated by \x3.
            PerformLines = ReadValues["Perform"].Split('\x3');
            // Logging must appear as a True/False line, since it is read from Funcs.
            Logging = Funcs["Logging"];

            ReadConfig.Close();
        }

        /// <summary>
        /// Y launches ConfigEditor.exe with the config path and exits with code 1; N returns to the
        /// caller; any other key repeats the prompt by recursion.
        /// </summary>
        public void StartConfigEditor(string Msg)
        {
            string Key;

            Console.WriteLine(Msg + "\nPress Y to start config editor or press N to quit.");

            Key = Console.ReadKey().Key.ToString().ToLower();

            if (Key == "y")
            {
                System.Diagnostics.Process.Start("ConfigEditor.exe", ConfigFile);
                Environment.Exit(1);
            }
            else if (Key == "n")
                return;
            else
                StartConfigEditor(Msg);
        }
    }
}
