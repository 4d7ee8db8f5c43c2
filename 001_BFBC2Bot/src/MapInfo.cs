/*
 * Holds a map's display name, round count and index, turning a level name into a display name
 * through a fixed number table.
 */
using System;
using System.Collections.Generic;

namespace BFBC2Bot
{
    class MapInfo
    {
        public string Name;
        public int Rounds;
        public int Index;
        private static Dictionary<int, string> MapNames = new Dictionary<int, string>
        {
            { 1, "Panama Canal" },
            { 2, "Valparaíso" },
            { 3, "Laguna Alta" },
            { 4, "Isla Inocentes" },
            { 5, "Atacama Desert" },
            { 6, "Arica Harbor" },
            { 7, "White Pass" },
            { 8, "Nelson Bay" },
            { 9, "Laguna Presa" },
            { 12, "Port Valdez" },
        };

        public MapInfo(string N, string R, int I)
        {
            Name = GetMapName(N);
            // A round count of "0" is stored as 2.
            Rounds = Convert.ToInt32(R == "0" ? "2" : R);
            Index = I;
        }
        public static string GetMapName(string LevelName)
        {
            if (LevelName == "")
                return "";
            // Characters 10-12 of the level name are read as a number, so "005" there gives
            // Atacama Desert; a number missing from the table throws KeyNotFoundException.
            int MapIndex = Convert.ToInt32(LevelName.Substring(10, 3));
            return MapNames[MapIndex];
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
