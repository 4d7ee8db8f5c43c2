/*
 * Holds the current round's teams and players behind a lock on the GameInfo object, refreshed from
 * the game server. ProcessGameTransition reads the game mode from serverInfo, rebuilds the team
 * table with keys "1", "2", and so on, clears all players, then calls UpdatePlayerList with "all"
 * to add everyone again. UpdatePlayerList parses admin.listPlayers replies and updates PlayerInfo
 * objects, linking each to a team through its team id word. Lookups by name go through GetPlayer
 * or FindPlayer.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BFBC2Bot
{
    class GameInfo
    {
        /// <summary>
        /// Names are parsed from serverInfo text, so they must match the server's mode strings
        /// exactly; the numbers index TeamInfo's name table.
        /// </summary>
        public enum Mode { NOT_SET = -1, CONQUEST, RUSH, SQRUSH, SQDM };

        /// <summary>
        /// Comma-separated team names cached by ProcessGameTransition, e.g. "US, RU".
        /// </summary>
        private string TeamString;

        public Dictionary<string, TeamInfo> Teams = new Dictionary<string, TeamInfo>();
        public Dictionary<string, PlayerInfo> Players = new Dictionary<string, PlayerInfo>();

        public GameInfo()
        {
        }

        /// <summary>
        /// Throws KeyNotFoundException for an id not created by the last ProcessGameTransition.
        /// </summary>
        public TeamInfo GetTeam(string TeamId)
        {
            lock (this)
            {
                return Teams[TeamId];
            }
        }

        /// <summary>
        /// With InGame set, a stored player who is not in game counts as not found, and Player is
        /// then null.
        /// </summary>
        public bool GetPlayer(string Name, out PlayerInfo Player, bool InGame)
        {
            lock (this)
            {
                if (Players.ContainsKey(Name))
                {
                    Player = Players[Name];

                    if (!InGame || (InGame && Player.InGame))
                        return true;
                }
            }

            Player = null;

            return false;
        }

        /// <summary>
        /// Replaces any entry of the same name with a fresh PlayerInfo.
        /// </summary>
        public PlayerInfo AddPlayer(string PlayerName)
        {
            PlayerInfo Result;

            lock (this)
            {
                Result = new PlayerInfo(PlayerName);

                Players[PlayerName] = Result;

                return Result;
            }
        }

        /// <summary>
        /// E.g. "US(12) RU(11)" with the trailing space trimmed; empty when there are no teams.
        /// </summary>
        public string GetTeamBalances()
        {
            string Result = "";

            lock (this)
            {
                foreach (TeamInfo Team in Teams.Values)
                    Result += Team + "(" + Team.PlayerCount + ") ";
            }

            return Result.TrimEnd(' ');
        }

        /// <summary>
        /// Tries a key match ignoring case first, then a substring match over clan tag plus name
        /// among in-game players. Throws when none or more than one player matches.
        /// </summary>
        public PlayerInfo FindPlayer(string NamePart)
        {
            PlayerInfo Result = null;

            NamePart = NamePart.ToLower();

            lock (this)
            {
                // E.g. "bob" returns key "Bob" here if that player is in game, even when other
                // names contain "bob".
                string Key = Players.Keys.FirstOrDefault(K => K.ToLower() == NamePart);
                if (Key != null && Players[Key].InGame)
                    return Players[Key];

                foreach (PlayerInfo Player in Players.Values)
                {
                    // Matches clan tag and name joined, so "xyb" finds tag XY with name Bob.
                    if ((Player.ClanTag + Player.Name).ToLower().IndexOf(NamePart) != -1 && Player.InGame)
                    {
                        if (Result == null)
                            Result = Player;
                        else
                            throw new BotException("More than one player found with name '" + NamePart + "'.");
                    }
                }

                if (Result == null)
                    throw new BotException("No players found with name '" + NamePart + "'.");
            }

            return Result;
        }

        public void ProcessGameTransition()
        {
            // Words[4] of the serverInfo reply is taken as the mode name.
            Mode GameMode = (Mode)Enum.Parse(typeof(Mode), Bot.Sock.SendRequest("serverInfo").Words[4]);
            string[] Names = TeamInfo.GetTeamNames(GameMode);

            lock (this)
            {
                Players.Clear();
                Teams.Clear();

                foreach (string TeamName in Names)
                {
                    // Keys count up from 1 in name order: RUSH gives "1" for ATT and "2" for DEF.
                    int Key = Teams.Count + 1;
                    Teams[Key.ToString()] = new TeamInfo(TeamName, Key);
                }

                TeamString = "";

                foreach (TeamInfo Team in Teams.Values)
                    TeamString += Team + ", ";

                TeamString = TeamString.TrimEnd(' ', ',');

                // Runs under this lock; Monitor locks are reentrant, so the nested GetPlayer,
                // AddPlayer and GetTeam calls do not block, and no reader sees the cleared tables
                // in between.
                UpdatePlayerList("all");
            }
        }

        /// <summary>
        /// PlayerSubset follows the command word, e.g. {"admin.listPlayers", "all"}; only "all"
        /// adds unknown names.
        /// </summary>
        public void UpdatePlayerList(params string[] PlayerSubset)
        {
            bool GetAllPlayers = PlayerSubset.First() == "all";
            List<string> List = new List<string>(PlayerSubset);
            PlayerInfo Player;

            List.Insert(0, "admin.listPlayers");

            BfMsg Response = Bot.Sock.SendRequest(List.ToArray());
            // Words[11] holds the player count and each player takes 9 words from index 12: with a
            // count of 2 the records start at 12 and 21, with the name at +1 and the team id at
            // +3.
            int Count = Convert.ToInt32(Response.Words[11]);

            for (int i = 12; i < 12 + Count * 9; i += 9)
            {
                string Name = Response.Words[i + 1];

                // Without "all", an unknown name leaves Player null and is skipped.
                if (!GetPlayer(Name, out Player, false) && GetAllPlayers)
                    Player = AddPlayer(Name);

                Player?.Update(Response.Words[i], Response.Words[i + 1], Response.Words[i + 2], GetTeam(Response.Words[i + 3]),
                              Response.Words[i + 4], Response.Words[i + 5], Response.Words[i + 6], Response.Words[i + 7],
                              Response.Words[i + 8]);
            }
        }

        public string GetTeamString()
        {
            lock (this)
            {
                return TeamString;
            }
        }
    }
}
