/*
 * Exercises settings reading, random state creation, JSON field mapping and the console report
 * with xUnit facts. Each settings test writes its lines to a new temporary file through Settings
 * and builds a Player through NewPlayer with a fixed demos folder and state, so only the settings
 * content differs between cases.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Xunit;

namespace FortniteDemoObserver.Tests
{
    public class Tests
    {
        /// <summary>
        /// Written as a plain line, so the file gets this section header before the keys that
        /// follow it.
        /// </summary>
        private const string Section = "[/Script/FortniteGame.FortGameUserSettings]";

        private static string Settings(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        private static Player NewPlayer(params string[] lines)
        {
            return new Player("demos", Settings(lines), "state");
        }

        [Fact]
        public void RandomStateIsFortyCharactersFromItsAlphabetAndChanges()
        {
            string state = StateGenerator.GetRandomState();
            Assert.Matches("^[A-Za-z0-9]{40}$", state);
            // A repeat would fail the test, but with 62 symbols over 40 places that is vanishingly
            // unlikely.
            Assert.NotEqual(state, StateGenerator.GetRandomState());
        }

        [Fact]
        public void ServerJsonFillsBothTypes()
        {
            FortniteAppInfo info = JsonConvert.DeserializeObject<FortniteAppInfo>(
                "{\"user_id\":7,\"epic_games_id\":\"e1\",\"lobby_code\":\"L\",\"league_id\":\"3\",\"match_start_at\":\"noon\"}");
            Assert.Equal(new object[] { 7, "e1", "L", "3", "noon" },
                new object[] { info.UserId, info.EpicGamesId, info.LobbyCode, info.LeagueId, info.MatchStartAt });

            PlayerResponse response = JsonConvert.DeserializeObject<PlayerResponse>(
                "{\"id\":5,\"nickname\":\"nick\",\"avatar\":\"a.png\",\"steamid\":\"s9\"}");
            Assert.Equal(new object[] { 5, "nick", "a.png", "s9" },
                new object[] { response.Id, response.Nickname, response.Avatar, response.SteamId });
        }

        [Fact]
        public void ResolutionIsReadFromItsOwnSectionOnly()
        {
            // The ResolutionSizeX=1 under [Other] must be skipped, so a width of 1 instead of 2560
            // would show the section was ignored.
            Player player = NewPlayer("[Other]", "ResolutionSizeX=1", Section, "ResolutionSizeX=2560", "ResolutionSizeY=1440");
            Assert.Equal(2560, player.ScreenWidth);
            Assert.Equal(1440, player.ScreenHeight);
        }

        [Fact]
        public void MissingKeysGiveZero()
        {
            // The section exists but has neither resolution key, and both sizes come back as 0
            // rather than throwing.
            Player player = NewPlayer(Section, "FrameRateLimit=60");
            Assert.Equal(0, player.ScreenWidth);
            Assert.Equal(0, player.ScreenHeight);
        }

        [Fact]
        public void BadSettingsThrow()
        {
            // "wide" cannot be parsed as a number, so construction throws FormatException; a
            // settings path that does not exist throws FileNotFoundException.
            Assert.Throws<FormatException>(() => NewPlayer(Section, "ResolutionSizeX=wide"));
            Assert.Throws<FileNotFoundException>(() => new Player("demos", Path.Combine(Path.GetTempPath(), "none.ini"), "state"));
        }

        [Fact]
        public void StartPrintsWhatThePlayerRead()
        {
            StringWriter output = new StringWriter();
            // Console.SetOut is global, so Main's three WriteLine calls land in this writer.
            Console.SetOut(output);
            Program.Main(new[] { "demos", Settings(Section, "ResolutionSizeX=1920", "ResolutionSizeY=1080") });
            // \r?\n accepts either line ending; for a 1920x1080 screen the expected target pixel
            // is 960, 713.
            Assert.Matches("^Screen size: 1920x1080\r?\nTarget pixel: 960, 713\r?\nState: [A-Za-z0-9]{40}\r?\n$", output.ToString());
        }
    }
}
