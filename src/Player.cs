/*
 * Holds one player's session data: demo and settings paths, a state value, code and token, plus
 * the screen size read from the game's settings file when a Player is constructed. The target
 * pixel values sit at half the width and about two thirds of the height. Two JSON-mapped classes
 * carry app info and player records, with Newtonsoft attributes binding snake_case keys to
 * properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FortniteDemoObserver
{
    internal class Player
    {
        public string Nickname;

        public string FortniteDemosPath;
        public string FortniteSettingsPath;

        public int ScreenWidth;
        public int ScreenHeight;
        public int TargetWidthPixel;
        public int TargetHeightPixel;
        public Size ScreenSize;

        
        public bool IsPlayerSignedForTournament = false;

        public string State = "";
        public string Code;
        public string Token;

        public FortniteAppInfo FortniteAppInfo;
        
        public Player(string fortniteDemoPath, string fortniteSettingsPath, string state)
        {
            FortniteDemosPath = fortniteDemoPath;
            FortniteSettingsPath = fortniteSettingsPath;
            State = state;

            // Both paths must already be assigned here, since the screen size is read from
            // FortniteSettingsPath.
            InitializePlayerScreenSize();
        }

        private void InitializePlayerScreenSize()
        {
            IniFile iniFile = new IniFile(FortniteSettingsPath);

            // Convert.ToInt32 throws FormatException when the stored value isn't an integer
            // string, so malformed settings make the constructor fail.
            ScreenWidth = Convert.ToInt32(iniFile.IniReadValue("/Script/FortniteGame.FortGameUserSettings", "ResolutionSizeX"));
            ScreenHeight = Convert.ToInt32(iniFile.IniReadValue("/Script/FortniteGame.FortGameUserSettings", "ResolutionSizeY"));

            // For 1920x1080 this gives a width of 960, and a height of 0.66*1080 = 712.8, which
            // Convert.ToInt32 rounds to 713.
            TargetWidthPixel = ScreenWidth / 2;
            TargetHeightPixel = Convert.ToInt32(0.66 * ScreenHeight);

            ScreenSize = new Size(ScreenWidth, ScreenHeight);
        }

    }

    internal class FortniteAppInfo
    {

        [Newtonsoft.Json.JsonProperty("user_id")]
        public int UserId { get; set; }

        [Newtonsoft.Json.JsonProperty("epic_games_id")]
        public string EpicGamesId { get; set; }

        [Newtonsoft.Json.JsonProperty("lobby_code")]
        public string LobbyCode { get; set; }

        [Newtonsoft.Json.JsonProperty("league_id")]
        public string LeagueId { get; set; }

        [Newtonsoft.Json.JsonProperty("match_start_at")]
        public string MatchStartAt { get; set; }
    }


    internal class PlayerResponse
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("nickname")]
        public string Nickname { get; set; }

        [Newtonsoft.Json.JsonProperty("avatar")]
        public string Avatar { get; set; }

        [Newtonsoft.Json.JsonProperty("steamid")]
        public string SteamId { get; set; }
    }
}
