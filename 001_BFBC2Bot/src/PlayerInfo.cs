/*
 * Keeps one player's identity, team, score and spawn details, with each field read and written
 * under a lock on the instance so concurrent callers see consistent values. Update fills most
 * fields from a player-list row, UpdateSpawnInfo, GotKill and Died track life state during play,
 * and RemoveFromGame detaches the player. Team membership is mirrored in TeamInfo counts through
 * AddPlayer and RemovePlayer whenever the team changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BFBC2Bot
{
    /// <summary>
    /// A player. Many public accessors, all we care about for now.
    /// </summary>
    class PlayerInfo
    {
        private bool InGameVal;
        private string NameVal;
        private TeamInfo TeamVal;
        private string SquadIdVal;
        private string IpVal;
        private int KillsVal;
        private int DeathsVal;
        private string ClanTagVal;
        private string GuidVal;
        private int ScoreVal;
        private int PingVal;
        public bool InGame
        {
            get { lock (this) return InGameVal; }
            set { lock (this) InGameVal = value; }
        }
        public string Name
        {
            get { lock (this) return NameVal; }
        }
        public TeamInfo Team
        {
            get { lock (this) return TeamVal; }
        }
        public string SquadId
        {
            get { lock (this) return SquadIdVal; }
        }
        public string Ip
        {
            get { lock (this) return IpVal; }
            set { lock (this) IpVal = value; }
        }
        public int Kills
        {
            get { lock (this) return KillsVal; }
        }
        public int Deaths
        {
            get { lock (this) return DeathsVal; }
        }
        public string ClanTag
        {
            get { lock (this) return ClanTagVal; }
        }
        public string Guid
        {
            get { lock (this) return GuidVal; }
        }
        public int Score
        {
            get { lock (this) return ScoreVal; }
        }
        public int Ping
        {
            get { lock (this) return PingVal; }
        }
        /// <summary>
        /// Maps a kit name from a spawn event to the class name shown; a kit missing here makes
        /// UpdateSpawnInfo throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> Classes = new Dictionary<string, string>
            {
                { "Assault", "Assault" }, { "Demolition", "Engineer" }, { "Support", "Medic" }, { "Recon", "Recon" }
            };
        public enum State
        {
            Unknown,
            Alive,
            Dead
        }
        private State LifeStateVal;
        public State LifeState
        {
            get { lock (this) return LifeStateVal; }
        }
        private string KitVal;
        private string WeaponStringVal;
        private string SpecStringVal;
        public string Kit
        {
            get { lock (this) return KitVal; }
        }
        public string WeaponString
        {
            get { lock (this) return WeaponStringVal; }
        }
        public string SpecString
        {
            get { lock (this) return SpecStringVal; }
        }



        /// <summary>
        /// A new player starts out of game, with no team, Unknown life state and zero counts until
        /// Update runs.
        /// </summary>
        public PlayerInfo(string N)
        {
            InGameVal = false;
            NameVal = N;
        }

        public void Update(string C, string N, string G, TeamInfo T, string S, string K, string D, string Sc, string P)
        {
            // Counts are parsed with Convert.ToInt32, so a non-numeric value throws
            // FormatException after the earlier fields and team are already set.
            lock (this)
            {
                InGameVal = true;
                ClanTagVal = C;
                NameVal = N;
                GuidVal = G;
                // The nested lock in UpdateTeamAndSquad is allowed because Monitor locks are
                // reentrant for the same thread.
                UpdateTeamAndSquad(T, S);
                KillsVal = Convert.ToInt32(K);
                DeathsVal = Convert.ToInt32(D);
                ScoreVal = Convert.ToInt32(Sc);
                PingVal = Convert.ToInt32(P);
            }
        }

        public void UpdateSpawnInfo(params string[] Words)
        {
            lock (this)
            {
                LifeStateVal = State.Alive;
                KitVal = Classes[Words[2]];
                // Words 3-5 are the weapons and 6-8 the specializations, so the event needs at
                // least nine words.
                string[] WeaponList = { Words[3], Words[4], Words[5] };
                string[] SpecList = { Words[6], Words[7], Words[8] };
                WeaponStringVal = ReturnList(WeaponList);
                SpecStringVal = ReturnList(SpecList);
            }
        }

        public void UpdateTeamAndSquad(TeamInfo NewTeam, string NewSquadId)
        {
            lock (this)
            {
                SquadIdVal = NewSquadId;
                // The counts change only when the team changes: the old team loses one player and
                // the new one gains one, so repeated calls with the same team leave them
                // unchanged.
                if (Team != NewTeam)
                {
                    // Remove player from team list if he's actually in a team
                    if (!(Team is null))
                        Team.RemovePlayer();
                    TeamVal = NewTeam;
                    Team.AddPlayer();
                }
            }
        }

        public void RemoveFromGame()
        {
            lock (this)
            {
                // Setting InGame re-enters the lock already held, which Monitor allows.
                InGame = false;
                TeamVal?.RemovePlayer();
                TeamVal = null;
            }
        }

        public void GotKill()
        {
            lock (this)
                KillsVal++;
        }

        public void Died()
        {
            lock (this)
            {
                LifeStateVal = State.Dead;
                DeathsVal++;
            }
        }

        private string ReturnList(string[] List)
        {
            // Empty slots read as None, so { "A", "", "B" } gives "A None B".
            string Out = "";
            foreach (string S in List)
                Out += (S == "" ? "None" : S) + " ";
            return Out.TrimEnd(' ');
        }

        public override string ToString()
        {
            // With a clan tag, the result is the bold tag in parentheses, then the name, then the
            // team name, for example "(XY)Bob (US)" with bold codes. Without a clan tag, only the
            // name is returned.
            lock (this)
                return !string.IsNullOrEmpty(ClanTag) ? "(" + IrcOutMsg.Bold(ClanTag) + ")" + Name + (Team is null ? "" : " (" + Team.Name + ")") : Name;
        }
    }
}
