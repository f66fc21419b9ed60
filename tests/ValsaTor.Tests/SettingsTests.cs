/*
 * Checks that GlobalSettings survives a save and reload, and checks its game and task record
 * helpers. The first test writes values through the singleton, calls Save, clears the singleton
 * and reads everything back through a fresh Instance. It also checks a default that was never
 * written. The second test works on bare GameSettings and TaskSettings objects without starting
 * the game. It covers JSON round trips, id-keyed withdraw records and task completion.
 */
using System.Collections.Generic;
using Xunit;

namespace ValsaTor.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackOnTheNextStart()
        {
            // Start deletes the save file and resets the singleton, so only the values set below
            // differ from the defaults.
            TestGame.Start();
            GlobalSettings.Instance.Game.Name = "Ada";
            GlobalSettings.Instance.Game.devType = DevType.Release;
            GlobalSettings.Instance.Launch.IsFirstPlay = false;
            GlobalSettings.Instance.Game.DiamondRecordList.Add(new GlobalSettings.DiamondRecordInfo { time = "t", desc = "d", diamond = 2.5 });
            GlobalSettings.Save();

            // The assertions below only hold if the next Instance read loads the file that Save
            // just wrote.
            GlobalSettings.Instance = null;
            GlobalSettings settings = GlobalSettings.Instance;
            Assert.Equal("Ada", settings.Game.Name);
            Assert.Equal(DevType.Release, settings.Game.devType);
            Assert.False(settings.Launch.IsFirstPlay);
            Assert.Equal(2.5, settings.Game.DiamondRecordList[0].diamond);
            // Connection is never touched in this test, so this checks that an untouched default
            // comes through the save and load unchanged.
            Assert.Equal("http://127.0.0.1:8090", settings.Connection.SERVER_ADDR_EDITOR);
        }

        [Fact]
        public void GameAndTaskRecordsFollowTheirJsonAndIds()
        {
            GlobalSettings.GameSettings game = new GlobalSettings.GameSettings();
            game.SetCompoundListFromJson("[3,0,5]");
            Assert.Equal(new List<int> { 3, 0, 5 }, game.CompoundList);
            // The list [3,0,5] is padded with zeros up to index 5, and that slot is set to 7,
            // giving [3,0,5,0,0,7].
            game.SetCompoundData(5, 7);
            Assert.Equal("[3,0,5,0,0,7]", game.GetCompoundListToJson());
            // Truncated JSON throws instead of leaving a partial record.
            Assert.ThrowsAny<System.Exception>(() => game.SetCompoundRecordFromJson("[1,"));
            // An empty string yields an empty list rather than an exception.
            game.SetCompoundListFromJson("");
            Assert.Empty(game.CompoundList);

            game.SetTreeSaveInfoFromJson("{\"TreeLevel\":4,\"HomeLevel\":2}");
            Assert.Equal(4, game.TreeInfo.TreeLevel);
            Assert.Contains("\"HomeLevel\":2", game.GetTreeSaveInfoToJson());

            // Both calls use id 9, so the second updates the existing record (progress 1 to 2)
            // instead of adding one.
            game.SetWithdrawData(9, 1, 3);
            game.SetWithdrawData(9, 2, 3);
            Assert.Single(game.WithdrawList);
            Assert.Equal(2, game.GetWithdrawData(9).Progress);
            Assert.Null(game.GetWithdrawData(1));

            GlobalSettings.TaskSettings task = new GlobalSettings.TaskSettings();
            task.SetTaskProgress(4, 1, 5);
            // CompleteTask raises progress to the target of 5 and sets status to 1.
            task.CompleteTask(4);
            Assert.Equal(5, task.GetTask(4).Progress);
            Assert.Equal(1, task.GetTask(4).Status);
        }
    }
}
