/*
 * Describes one team: display name, index as int and string, and a player count changed under a
 * lock on the object. The static name table maps game modes to their team names, and GetTeamId
 * maps a name back to its position.
 */
using System;
using System.Linq;

namespace BFBC2Bot
{
    class TeamInfo
    {
        /// <summary>
        /// Rows for CONQUEST, RUSH and the squad modes, in the order GetTeamNames indexes them.
        /// </summary>
        private static string[][] TeamNames =
            {
                new string[] { "US", "RU" },
                new string[] { "ATT", "DEF" },
                new string[] { "A", "B", "C", "D" }
            };

        public int IndexIntVal, PlayerCountVal;
        public string IndexStrVal, NameVal;

        public TeamInfo(string N, int I)
        {
            NameVal = N;
            IndexStrVal = I.ToString();
            IndexIntVal = I;
            PlayerCountVal = 0;
        }

        public int IndexInt
        {
            get
            {
                lock (this)
                {
                    return IndexIntVal;
                }
            }
        }

        public int PlayerCount
        {
            get
            {
                lock (this)
                {
                    return PlayerCountVal;
                }
            }
        }

        public string IndexStr
        {
            get
            {
                lock (this)
                {
                    return IndexStrVal;
                }
            }
        }

        public string Name
        {
            get
            {
                lock (this)
                {
                    return NameVal;
                }
            }
        }

        public static string[] GetTeamNames(GameInfo.Mode GameMode)
        {
            // Modes above 2 share the last row: CONQUEST 0 gives US/RU, RUSH 1 gives ATT/DEF,
            // SQRUSH 2 and SQDM 3 both give A to D.
            return TeamNames[Math.Min((int)GameMode, 2)];
        }

        /// <summary>
        /// Returns the 1-based position in the first row holding the name, e.g. "DEF" gives "2" and
        /// "C" gives "3"; an unknown name gives "".
        /// </summary>
        public static string GetTeamId(string TeamName)
        {
            foreach (string[] Teams in TeamNames)
            {
                for (int i = 0; i < Teams.Count(); i++)
                {
                    if (Teams[i] == TeamName)
                        return (i + 1).ToString();
                }
            }

            return "";
        }

        public void RemovePlayer()
        {
            lock (this)
            {
                PlayerCountVal--;
            }
        }

        public void AddPlayer()
        {
            lock (this)
            {
                PlayerCountVal++;
            }
        }

        /// <summary>
        /// Returns the name, so GameInfo can concatenate teams straight into its strings.
        /// </summary>
        public override string ToString()
        {
            return NameVal;
        }
    }
}
