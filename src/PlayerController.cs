/*
 * Holds one scene instance's player data: points, two coin pools, items, rooms and collection
 * flags. The static methods reach it through sInstance and persist it to PlayerPrefs. Awake
 * registers the instance and loads the data. Coins refill on timers: each frame credits whole
 * intervals of in-game time, while the first frame after launch or a resume credits wall-clock
 * time since LastDate. Pausing banks unspent online seconds for the next launch, and the
 * collection flags drive the rate and honor lookups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// プレイヤー情報のような物を管理するマネージャです。
/// ユーザーデータの取得や保存を行ったり、
/// アイテムの情報のような物を管理したりします。
/// </summary>
public class PlayerController : MonoBehaviour {

    /// <summary>
    /// Each member name becomes a PlayerPrefs key through ToString, so renaming one reads and
    /// writes a different saved value. SolitariePlayCount and MineSweeperCount exist only as keys
    /// and have no field.
    /// </summary>
    public enum Keys {
        Point,
        Coin,
        Coin2,
        LastDate,
        SEEnabled,
        BGMEnabled,
        Adsremoved,
        SolitariePlayCount,
        MineSweeperCount,
        SelectedItemIndex,
        Items,
        ItemUsage,
        Rooms,
        RoomUse,
        DoublePoint,
        FriendShip,
        Engaged,
        CatHistory,
        NewCat,
        PlayedOnce,
        OnlineCoinCalcrateTime,
        NewIcon,
    }

    //コインが貯まる時間はオンライン時とオフライン時で差をつける
    public bool Paused = true;
    /// <summary>
    /// Seconds per coin: CoinUpOnline is measured against Time.time while running, and
    /// CoinUpOffline against the wall clock across time away.
    /// </summary>
    public int CoinUpOnline = 300;
    public int CoinUpOffline = 900;

    //持てるデフォルトのコインの量
    public int MaxDefaultCoinCount = 10;
    
    //名誉度の最大数
    public int HonorCount = 35;

    //図鑑仕様により追加された変数の保存用変数
    public bool[] EngagedList = new bool[166];
    /// <summary>
    /// SaveGame writes these arrays comma-joined. LoadGame can replace them with arrays sized by
    /// the saved entry count rather than 166.
    /// </summary>
    public int[] FirendShipList = new int[166];
    public bool[] NewCatList = new bool[166];
    public bool[] NewIconList = new bool[166];

    /// <summary>
    /// Set in Awake. SaveGame, LoadGame, AddCoin and RemoveCoin read it without a null check, so
    /// they need an awakened instance.
    /// </summary>
    public static PlayerController sInstance;

    /// <summary>
    /// The timers refill Coin up to MaxDefaultCoinCount. Coin2 is never refilled here and is spent
    /// only after Coin runs out.
    /// </summary>
    int Coin;
    int Coin2;
    public int Point;
    public int SelectedItemIndex;
    /// <summary>
    /// Time.time of the last online credit, which is where the current CoinUpOnline interval
    /// starts.
    /// </summary>
    public float LastCoinAddDate;
    public bool IsAdsremoved;
    public bool IsSEEnabled;
    public bool IsBGMEnabled;
    public bool PlayedOnce;

    public int[] ItemCount;
    public int[] ItemUsage;
    public int[] Rooms;
    public int[] RoomUse;
    public int DoublePoint;
    public List<int> CatHistoryList;

    /// <summary>
    /// Seconds of online progress carried over from the previous run. They are added to the elapsed
    /// time and zeroed once credited.
    /// </summary>
    public float OnlineCoinCalcrateTime;

    void Awake() {
        // This must come before LoadGame, which reaches every field through sInstance.
        sInstance = this;
        ItemCount = new int[5];
        // The arrays get defaults before loading, so a key that was never saved falls back to
        // them. Room 0 is set in both Rooms and RoomUse, and GetCurrentRoomIndex then returns it.
        Rooms = new int[5]; Rooms[0] = 1;
        RoomUse = new int[5]; RoomUse[0] = 1;
        LoadGame();

        // PlayedOnce becomes true only after a SaveGame, so the opening prefab appears on every
        // launch until something saves.
        if (!PlayedOnce) {
            Instantiate(Resources.Load("Prefab/Opening"));
        }
    }

    void Start() {
        // Restarts the online interval. LoadGame already credited the carried seconds while
        // LastCoinAddDate was still 0.
        LastCoinAddDate = Time.time;
    }

	void Update () {
        // Paused starts true, so the first frame after launch and after each resume applies the
        // offline refill once; every later frame applies the online one.
        if (Paused) {
            mCoinCalculateOffline();
            Paused = false;
        }
        else mCoinCalculateOnline();
	}

    public void OnApplicationPause(bool isPaused) {
        if (isPaused) {
            Resources.UnloadUnusedAssets();
            // Banks the unspent online seconds. With LastCoinAddDate 100, Time.time 250 and a
            // carry of 50, this stores 200, which only LoadGame reads back on the next launch.
            PlayerPrefs.SetFloat(Keys.OnlineCoinCalcrateTime.ToString(), Time.time - sInstance.LastCoinAddDate + sInstance.OnlineCoinCalcrateTime);
            // The resume's offline refill measures from here, not from the older save.
            PlayerPrefs.SetString(Keys.LastDate.ToString(), DateTime.Now.ToString());
            Debug.Log(sInstance.OnlineCoinCalcrateTime);
        }
        else Paused = true;
    }

    public int GetCoin1() {
        return this.Coin;
    }

    public void SetCoin1(int coin1) {
        this.Coin = coin1;
    }

    /// <summary>
    /// Total spendable coins across both pools.
    /// </summary>
    public int GetCoin() {
        return this.Coin + this.Coin2;
    }

    public int GetCoin2() {
        return this.Coin2;
    }

    public void SetCoin2(int coin2) {
        this.Coin2 = coin2;
    }

    /// <summary>
    /// Credits only whole 900 s intervals since the LastDate stamp from SaveGame or the last pause:
    /// 2000 s gives 2 coins. Coin2 is never refilled, and the total is capped at MaxDefaultCoinCount.
    /// Nothing is credited before the first save or pause.
    /// </summary>
    void mCoinCalculateOffline() {
        string dateStr = PlayerPrefs.GetString(Keys.LastDate.ToString(), string.Empty);
        if (dateStr == string.Empty) return;

        DateTime lastDate = DateTime.Parse(dateStr);
        int coinCount = (int)((DateTime.Now - lastDate).TotalSeconds / CoinUpOffline);

        // Nothing is added when Coin is already at or above the cap. Coin 9 with 2 coins due stops
        // at 10.
        if (Coin < MaxDefaultCoinCount) {
            if (Coin + coinCount >= MaxDefaultCoinCount)
                Coin = MaxDefaultCoinCount;
            else
                AddCoin(coinCount);
        }

    }

    void mCoinCalculateOnline() {
        // Example: Time.time 700, carry 0 and LastCoinAddDate 100 give 600 / 300 = 2 coins. An
        // elapsed 650 s also gives 2, and the extra 50 s is dropped when the timer resets below.
        int coinCount = (int)((Time.time + OnlineCoinCalcrateTime - LastCoinAddDate) / CoinUpOnline);

        if (coinCount > 0) {
            if (Coin + coinCount <= MaxDefaultCoinCount) AddCoin(coinCount);
            else Coin = MaxDefaultCoinCount;
            LastCoinAddDate = Time.time;
            OnlineCoinCalcrateTime = 0;
        }

        // At the cap the timer keeps restarting, so time spent full earns nothing later.
        if (Coin >= MaxDefaultCoinCount) {
            OnlineCoinCalcrateTime = 0;
            LastCoinAddDate = Time.time;
        }
    }

    /// <summary>
    /// Saves the whole game on every call, and does nothing when there is no instance.
    /// </summary>
    public static void AddPoint(int iPoint) {
        if (sInstance != null) {
            sInstance.Point += iPoint;
            PlayerController.SaveGame();
        }
    }

    /// <summary>
    /// Neither caps at MaxDefaultCoinCount nor saves.
    /// </summary>
    public static void AddCoin(int iCoin) {
        sInstance.Coin += iCoin;
    }

    /// <summary>
    /// Spends Coin first, then takes the rest from Coin2. Coin 3, Coin2 5 and a cost of 6 leave 0
    /// and 2 and return true. A cost of 9 needs 6 from Coin2, so it returns false and changes
    /// nothing. It never saves.
    /// </summary>
    public static bool RemoveCoin(int iCoin) {
        if (sInstance.Coin - iCoin >= 0) {
            sInstance.Coin -= iCoin;
            return true;
        }
        else {
            int used = iCoin - sInstance.Coin;
            if (sInstance.Coin2 - used >= 0) {
                sInstance.Coin = 0;
                sInstance.Coin2 -= used;
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Also stamps LastDate for the offline refill and marks PlayedOnce. The sound flags come from
    /// SoundController's statics, not this instance's fields, and only OnApplicationPause writes
    /// OnlineCoinCalcrateTime.
    /// </summary>
    public static void SaveGame() {
        PlayerPrefs.SetInt(Keys.Point.ToString(), sInstance.Point);
        PlayerPrefs.SetInt(Keys.Coin.ToString(), sInstance.Coin);
        PlayerPrefs.SetInt(Keys.Coin2.ToString(), sInstance.Coin2);
        PlayerPrefs.SetInt(Keys.SelectedItemIndex.ToString(), sInstance.SelectedItemIndex);
        PlayerPrefs.SetString(Keys.LastDate.ToString(), DateTime.Now.ToString());
        PlayerPrefs.SetInt(Keys.SEEnabled.ToString(), SoundController.sIsSEEnabled ? 1 : 0);
        PlayerPrefs.SetInt(Keys.BGMEnabled.ToString(), SoundController.sIsBGMEnabled ? 1 : 0);
        PlayerPrefs.SetInt(Keys.Adsremoved.ToString(), sInstance.IsAdsremoved ? 1 : 0);
        PlayerPrefs.SetInt(Keys.PlayedOnce.ToString(), 1);
        PlayerPrefs.SetInt(Keys.DoublePoint.ToString(), sInstance.DoublePoint);
        PlayerPrefs.SetString(Keys.Items.ToString(), string.Join(",", sInstance.ItemCount.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.ItemUsage.ToString(), string.Join(",", sInstance.ItemUsage.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.Rooms.ToString(), string.Join(",", sInstance.Rooms.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.RoomUse.ToString(), string.Join(",", sInstance.RoomUse.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.FriendShip.ToString(), string.Join(",", sInstance.FirendShipList.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        // Convert.ToString writes bools as True or False, which bool.Parse in LoadGame reads back.
        PlayerPrefs.SetString(Keys.Engaged.ToString(), string.Join(",", sInstance.EngagedList.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.CatHistory.ToString(), string.Join(",", sInstance.CatHistoryList.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.NewCat.ToString(), string.Join(",", sInstance.NewCatList.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));
        PlayerPrefs.SetString(Keys.NewIcon.ToString(), string.Join(",", sInstance.NewIconList.ToList().ConvertAll<string>(i => Convert.ToString(i)).ToArray()));

        PlayerPrefs.Save();
    }

    public static void LoadGame() {
        sInstance.OnlineCoinCalcrateTime = PlayerPrefs.GetFloat(Keys.OnlineCoinCalcrateTime.ToString(), 0);
        sInstance.Point = PlayerPrefs.GetInt(Keys.Point.ToString(), 0);
        // A first run starts with a full Coin pool.
        sInstance.Coin = PlayerPrefs.GetInt(Keys.Coin.ToString(), sInstance.MaxDefaultCoinCount);
        sInstance.Coin2 = PlayerPrefs.GetInt(Keys.Coin2.ToString(), 0);
        // Credits the carried online seconds right after the coins load. LastCoinAddDate is still
        // 0 here, so the elapsed time is the carry plus Time.time; a carry of 650 gives 2 coins.
        sInstance.mCoinCalculateOnline();
        sInstance.SelectedItemIndex = PlayerPrefs.GetInt(Keys.SelectedItemIndex.ToString(), -1);
        sInstance.IsSEEnabled = PlayerPrefs.GetInt(Keys.SEEnabled.ToString(), 1) == 1;
        sInstance.IsBGMEnabled = PlayerPrefs.GetInt(Keys.BGMEnabled.ToString(), 1) == 1;
        sInstance.IsAdsremoved = PlayerPrefs.GetInt(Keys.Adsremoved.ToString(), 0) == 1;
        sInstance.PlayedOnce = PlayerPrefs.GetInt(Keys.PlayedOnce.ToString(), 0) == 1;
        // Pushes the loaded flags into SoundController, whose statics SaveGame later writes back.
        SoundController.SetAudioConfig(sInstance.IsSEEnabled, sInstance.IsBGMEnabled);
        sInstance.DoublePoint = PlayerPrefs.GetInt(Keys.DoublePoint.ToString(), 0);

        // A key never saved keeps the value that Awake set, and an empty saved string (an empty array
        // or list) loads as an empty one. Data that fails to parse skips every field after it.
        try {
            sInstance.ItemCount = PlayerPrefs.GetString(Keys.Items.ToString(), string.Join(",", sInstance.ItemCount)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s)).ToArray();
            sInstance.ItemUsage = PlayerPrefs.GetString(Keys.ItemUsage.ToString(), string.Join(",", sInstance.ItemUsage)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s)).ToArray();
            sInstance.Rooms = PlayerPrefs.GetString(Keys.Rooms.ToString(), string.Join(",", sInstance.Rooms)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s)).ToArray();
            sInstance.RoomUse = PlayerPrefs.GetString(Keys.RoomUse.ToString(), string.Join(",", sInstance.RoomUse)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s)).ToArray();
            sInstance.FirendShipList = PlayerPrefs.GetString(Keys.FriendShip.ToString(), string.Join(",", sInstance.FirendShipList)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s)).ToArray();
            sInstance.EngagedList = PlayerPrefs.GetString(Keys.Engaged.ToString(), string.Join(",", sInstance.EngagedList)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<bool>(s => bool.Parse(s)).ToArray();
            sInstance.CatHistoryList = PlayerPrefs.GetString(Keys.CatHistory.ToString(), string.Join(",", sInstance.CatHistoryList)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<int>(s => int.Parse(s));
            sInstance.NewCatList = PlayerPrefs.GetString(Keys.NewCat.ToString(), string.Join(",", sInstance.NewCatList)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<bool>(s => bool.Parse(s)).ToArray();
            sInstance.NewIconList = PlayerPrefs.GetString(Keys.NewIcon.ToString(), string.Join(",", sInstance.NewIconList)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll<bool>(s => bool.Parse(s)).ToArray();
        }
        catch { }
    }

    /// <summary>
    /// This counter lives only in PlayerPrefs and is saved at once.
    /// </summary>
    public static void AddSolitariePlayCount() {
        PlayerPrefs.SetInt(Keys.SolitariePlayCount.ToString(),
            PlayerPrefs.GetInt(Keys.SolitariePlayCount.ToString(), 0) + 1);
        PlayerPrefs.Save();
    }

    public int GetCollectionCount() {
        int result = 0;
        foreach (bool engaged in EngagedList) {
            if (engaged) result++;
        }
        return result;
    }

    /// <summary>
    /// The share of true entries: 83 of 166 gives 0.5. An empty list divides 0 by 0 and gives NaN.
    /// </summary>
    public float GetCollectionRate() {
        int collectionCount = GetCollectionCount();
        int maxCount = EngagedList.Length;
        return (float)collectionCount / maxCount;
    }

    public string GetHonor() {
        // With the default 35 this truncates into 0..34. A rate of 0.5 gives 17 and the key
        // HONOR_17; only a full collection reaches 34.
        int blockCount = (int)((HonorCount - 1) * GetCollectionRate());
        return GameString.GetString(string.Format("HONOR_{0:0}", blockCount));
    }

    public int GetCurrentRoomIndex() {
        int index = 0;
        // Returns the first index whose RoomUse entry is 1, or 0 when no entry is.
        foreach (int roomState in RoomUse) {
            if (roomState == 1) return index;
            index++;
        }
        return 0;
    }

    public int GetHonorIndex() {
        // Truncates into 0..4, reaching 4 only at full collection; a rate of 0.5 gives 2.
        return (int)(4 * GetCollectionRate());
    }

    public static void AddMineSweeperPlayCount() {
        PlayerPrefs.SetInt(Keys.MineSweeperCount.ToString(),
            PlayerPrefs.GetInt(Keys.MineSweeperCount.ToString(), 0) + 1);
        PlayerPrefs.Save();
    }
}
