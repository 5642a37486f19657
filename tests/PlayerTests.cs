using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    public PlayerTests()
    {
        Application.NewScene();
        // Writing the emptied table to the file keeps one test's saved prefs from reaching the
        // next.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>A new start of the game: the prefs are read again from their file, the player joins a new scene.</summary>
    static PlayerController Restart()
    {
        // Nulls the private cached table, so the next PlayerPrefs call reads PlayerPrefs.txt
        // again, and anything set but not saved is gone.
        typeof(PlayerPrefs).GetField("table", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.NewScene();
        PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
        // One frame, so the player's Start has run before the test reads it.
        Application.Play(0.02f);
        return player;
    }

    [Fact]
    public void SavedPointsCoinsRoomsAndCollectionComeBackWithAnEmptyItemUsage()
    {
        PlayerController player = Restart();
        Assert.Empty(player.ItemUsage);
        player.SetCoin1(4);
        player.SetCoin2(2);
        player.Rooms[3] = 1;
        player.EngagedList[7] = true;
        player.CatHistoryList.Add(7);
        PlayerController.AddPoint(30);

        player = Restart();
        Assert.Equal(30, player.Point);
        Assert.Equal(4, player.GetCoin1());
        Assert.Equal(2, player.GetCoin2());
        // Index 0 was never set by the test, so a fresh player already holds room 0.
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, player.Rooms);
        Assert.True(player.EngagedList[7]);
        // The list comes back at its full length of 166, not just up to the last entry set.
        Assert.Equal(166, player.EngagedList.Length);
        Assert.Equal(new[] { 7 }, player.CatHistoryList);
    }

    [Fact]
    public void TheOpeningShowsOnTheFirstPlayOnly()
    {
        Restart();
        Assert.NotNull(GameObject.Find("Opening(Clone)"));
        PlayerController.SaveGame();
        Restart();
        Assert.Null(GameObject.Find("Opening(Clone)"));
    }

    [Fact]
    public void TimeAwayRefillsCoinByWhole900SecondsUpToTheCap()
    {
        PlayerPrefs.SetInt("Coin", 3);
        PlayerPrefs.SetInt("Coin2", 5);
        // 2000 s away holds two whole 900 s periods, so Coin goes from 3 to 5 while Coin2 stays at
        // 5.
        PlayerPrefs.SetString("LastDate", System.DateTime.Now.AddSeconds(-2000).ToString());
        PlayerPrefs.Save();
        PlayerController player = Restart();
        Assert.Equal(5, player.GetCoin1());
        Assert.Equal(5, player.GetCoin2());
        // A resume credits only the time since the pause.
        player.OnApplicationPause(true);
        player.OnApplicationPause(false);
        Application.Play(0.02f);
        Assert.Equal(5, player.GetCoin1());

        // Five hours is 18000 s, or 20 periods; 5 plus 20 would be 25, and the test expects the
        // cap to hold it at 10.
        PlayerPrefs.SetString("LastDate", System.DateTime.Now.AddHours(-5).ToString());
        PlayerPrefs.Save();
        player = Restart();
        Assert.Equal(10, player.GetCoin1());
    }

    [Fact]
    public void PlayRefillsACoinEveryCoinUpOnlineSeconds()
    {
        PlayerController player = Restart();
        player.SetCoin1(2);
        // After 299 s of play no coin has come, and after 2 more seconds one has, so the refill
        // interval falls between those two times.
        Application.Play(299);
        Assert.Equal(2, player.GetCoin1());
        Application.Play(2);
        Assert.Equal(3, player.GetCoin1());

        // Online time carried over from a pause is credited at the next launch.
        PlayerPrefs.SetInt("Coin", 2);
        // 650 s carried over holds two whole refill periods, so the count goes from 2 to 4.
        PlayerPrefs.SetFloat("OnlineCoinCalcrateTime", 650);
        PlayerPrefs.Save();
        Assert.Equal(4, Restart().GetCoin1());
    }

    [Fact]
    public void RemoveCoinSpendsCoinThenCoin2AndRefusesAShortTotal()
    {
        PlayerController player = Restart();
        player.SetCoin1(3);
        player.SetCoin2(5);
        Assert.True(PlayerController.RemoveCoin(1));
        Assert.Equal((2, 5), (player.GetCoin1(), player.GetCoin2()));
        // Coin's 2 are spent first and Coin2 gives the other 3, leaving 0 and 2.
        Assert.True(PlayerController.RemoveCoin(5));
        Assert.Equal((0, 2), (player.GetCoin1(), player.GetCoin2()));
        // Asking for 3 with only 2 in total fails and leaves both counts unchanged.
        Assert.False(PlayerController.RemoveCoin(3));
        Assert.Equal((0, 2), (player.GetCoin1(), player.GetCoin2()));
    }

    [Fact]
    public void HalfTheCollectionGivesRateHonorAndHonorIndex()
    {
        PlayerController player = Restart();
        // 83 of the 166 entries are set, which gives a rate of exactly 0.5; "Cat Lover" is the
        // HONOR_17 entry in GameString's table.
        for (int i = 0; i < 83; i++) player.EngagedList[i * 2] = true;
        Assert.Equal(0.5f, player.GetCollectionRate());
        Assert.Equal("Cat Lover", player.GetHonor());
        Assert.Equal(2, player.GetHonorIndex());
    }

    [Fact]
    public void CurrentRoomIsTheFirstInUseElseRoomZero()
    {
        PlayerController player = Restart();
        player.RoomUse = new[] { 0, 0, 1, 1, 0 };
        // Index 2 is the first room whose use is nonzero; when every use is zero, room 0 is given.
        Assert.Equal(2, player.GetCurrentRoomIndex());
        player.RoomUse = new[] { 0, 0, 0, 0, 0 };
        Assert.Equal(0, player.GetCurrentRoomIndex());
    }

    [Fact]
    public void PlayCountsLastAcrossARestart()
    {
        Restart();
        PlayerController.AddSolitariePlayCount();
        PlayerController.AddSolitariePlayCount();
        PlayerController.AddMineSweeperPlayCount();
        Restart();
        // The keys are read as the player's code spells them, so these reads go straight to the
        // saved file.
        Assert.Equal(2, PlayerPrefs.GetInt("SolitariePlayCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("MineSweeperCount"));
    }
}
