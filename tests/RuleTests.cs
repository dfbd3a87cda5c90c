// The rules the jobs rest on: ammo, weapon order, caps, the goal, progress, the store, the achievements.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Soomla;
using UnityEngine;
using Xunit;
using W = Player.WeaponType;

/// <summary>
/// Each test loads a scene through the GameTest helpers and drives the player by position, key
/// holds, clicks and taps. It then checks static game state, UI widgets, store balances and saved
/// prefs. Some tests set static fields such as Player.grenadeCount or State.zombieKilled directly,
/// which skips the play that would reach those values.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Each row gives the x of a weapon pickup, the weapon expected there, its full ammo and the
    /// wait between shots.
    /// </summary>
    [Theory]
    [InlineData(4, W.machine, 48, 0.12f)]
    [InlineData(26, W.shotgun, 12, 0.4f)]
    [InlineData(30, W.bazooka, 6, 0.5f)]
    [InlineData(38, W.laser, 12, 0.03f)]
    public void Ammo_OnePerShot_EmptyFallsBackToPistol(float x, W type, int ammo, float rate)
    {
        Load("TempleScene1");
        PlaceAt(x);
        Wait(0.5f);
        Assert.Equal(type, Player.currentWeapon);
        // The loop fires ammo minus one shots and checks that bulletNumber drops by one after
        // each. For example, the machine gun goes from 47 after shot 1 down to 1 after shot 47.
        // The last press outside the loop then empties the weapon.
        for (int shot = 1; shot < ammo; shot++)
        {
            int bullets = Count("Bullet(Clone)");
            Press("space");
            // Only the shotgun's first shot is checked for its spread of six new bullet clones
            // instead of one.
            if (shot == 1 && type == W.shotgun) Assert.Equal(6, Count("Bullet(Clone)") - bullets);
            // The row's rate spaces out the presses, so each pass of the loop expects exactly one
            // shot.
            Wait(rate);
            Assert.Equal(ammo - shot, Weapon.bulletNumber);
        }
        Press("space");
        Assert.Equal(W.pistol, Player.currentWeapon);
        // After falling back, the pistol shows -10 as its bulletNumber, the same value that the
        // hammer and chainsaw rows of the next test expect.
        Assert.Equal(-10, Weapon.bulletNumber);
        Assert.Equal("pistol", Get<SpriteRenderer>("weapon").sharedMaterial.mainTexture.name);
    }

    // Player.bulletNumList, Weapon.weaponTex and WeaponBar's slots are all indexed by WeaponType.
    [Theory]
    [InlineData(26, W.shotgun, "Shot Gun 2", 12, "18", "12")]
    [InlineData(30, W.bazooka, "bazooka", 6, "13", "6")]
    [InlineData(38, W.laser, "Laser 2", 12, "12", "12")]
    [InlineData(44, W.hammer, "Hammer 3", -10, "8", "")]
    [InlineData(50, W.chainsaw, "chainsaw", -10, "14", "")]
    public void Pickup_LoadsItsAmmoTextureAndSlot_KeptAcrossASwap(float x, W type, string tex, int ammo, string icon, string count)
    {
        Load("TempleScene1");
        PlaceAt(x);
        Wait(1.3f);
        // The material is fetched once and read after each click. The weapon swap therefore
        // changes the texture on the same shared material.
        Material mat = Get<SpriteRenderer>("weapon").sharedMaterial;
        Run("click WeaponBar", "wait 0.4");
        Assert.Equal(W.pistol, Player.currentWeapon);
        Assert.Equal("pistol", mat.mainTexture.name);
        Assert.Equal("pistol", Ui("WeaponIcon").spriteName);
        Run("click WeaponBar", "wait 0.4");
        Assert.Equal(type, Player.currentWeapon);
        Assert.Equal(tex, mat.mainTexture.name);
        // After the swap back, the ammo is still the pickup's full load, so switching to the
        // pistol does not spend or reset it. The melee rows show -10 and an empty count text.
        Assert.Equal(ammo, Weapon.bulletNumber);
        Assert.Equal(icon, Ui("WeaponIcon").spriteName);
        Assert.Equal(count, Text("BulletCount"));
        Assert.Equal(200, Ui("BulletBar").width);   // a full bar
    }

    [Theory]
    [InlineData(4, 5, true)]
    [InlineData(5, 5, false)]
    public void GrenadePickup_AddsOne_AtMostFive(int had, int has, bool taken)
    {
        Load("TempleScene1");
        // With 4, the pickup at x 6 adds one grenade and disappears. With 5, the count stays at 5
        // and the pickup is left in the scene.
        Player.grenadeCount = had;   // as earlier pickups would
        PlaceAt(6);
        Wait(0.3f);
        Assert.Equal(has, Player.grenadeCount);
        Assert.Equal(taken, Find("GrenadePickup") == null);
        // In both rows the count ends at five, and GrenadeIcon4 is expected fully opaque.
        Assert.Equal(1f, Ui("GrenadeIcon4").color.a);
    }

    [Theory]
    [InlineData(8, 10, true)]
    [InlineData(10, 10, false)]
    public void HealthKit_HealsUpToMaxHP_OnlyWhenHurt(int hp, int healed, bool taken)
    {
        Load("TempleScene1");
        // GetHit takes the gap below maxHP. For the row with hp 8, that is GetHit(2), then the kit
        // heals back to 10 and is used up. For the row with hp 10, there is no hit and the kit
        // stays.
        if (hp < Player.maxHP) Player.GetHit(Player.maxHP - hp);
        PlaceAt(56);
        Assert.Equal(healed, Player.hp);
        Assert.Equal(taken, Find("HealthKit") == null);
    }

    [Fact]
    public void KillGoal_FromLevelFile_SuccessOnlyAtBoundOnceMet()
    {
        const int goal = 8;   // TempleScene2's in Resources/json/level
        Load("TempleScene2");
        Assert.Equal(goal, State.zombieToKill);
        Assert.Equal("0/" + goal, Text("KillCount"));
        State.zombieKilled = goal - 1;   // as the kills would
        PlaceAt(138);
        Hold("right", 0.3f);             // at the bound, one kill short
        Assert.False(Player.isSuccess);
        // The arrow stays hidden while the kill goal is unmet.
        Assert.False(State.arrow.activeSelf);
        // Stepping away from the bound lets the next hold to the right reach it again after the
        // goal is met.
        Hold("left", 0.3f);
        State.zombieKilled = goal;
        Wait(0.3f);
        Assert.True(State.arrow.activeSelf);
        Assert.False(Player.isSuccess);  // met, but not at the bound yet
        Hold("right", 0.5f);
        Assert.True(Player.isSuccess);
        Assert.NotNull(Find("SuccessPanel"));
    }

    [Theory]
    [InlineData("TempleScene1", 0, 2, "TempleScene2")]
    [InlineData("TempleScene3", 5, 5, "TempleScene4")]
    [InlineData("TempleScene5", 3, 3, "TempleScene1")]
    public void Success_SavesProgressThatOnlyRises_NextLevelFromNumber(string level, int reached, int saved, string next)
    {
        // For TempleScene1, a saved 0 becomes 2, while a saved 5 for TempleScene3 and a saved 3
        // for TempleScene5 stay unchanged, so replaying a lower level never lowers progress. The
        // next scene follows the level's number, with 5 wrapping to TempleScene1.
        PlayerPrefs.SetInt("Temple", reached);
        Load("TempleScene");   // the stage map sets CurrentStage, CurrentLevel and MaxLevel
        Load(level);
        State.zombieKilled = State.zombieToKill;
        PlaceAt(138);
        Hold("right", 0.3f);
        Assert.NotNull(Find("SuccessPanel"));
        // The success panel leaves time at 0. Clicking SelectNextLevel sets it back to 1 without
        // changing the saved value.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(saved, PlayerPrefs.GetInt("Temple"));
        Run("click SelectNextLevel");
        Assert.Equal(next, Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(saved, PlayerPrefs.GetInt("Temple"));
    }

    [Fact]
    public void Store_RefusesWithoutEnoughCoins_RealMoneyPurchaseUnpaid()
    {
        Load("shop");
        Wait(1.1f);
        Tap(90, 200);                 // weapon "machine1", 300 coins
        Run("click BuyWeapon");
        Tap(210, 580);                // "character 2", 500 coins
        Run("click BuyChar");
        // Spending 300 and then 500 leaves 200, so the shop opens with 1000 coins.
        Assert.Equal(200, StoreInventory.GetItemBalance("currency_coin"));
        Tap(330, 580);                // "character 3": 200 coins are not enough
        Run("click BuyChar", "wait 0.2");
        // Because 200 coins are too few, the balance, the item count and the button's "buy" sprite
        // all stay unchanged.
        Assert.Equal(200, StoreInventory.GetItemBalance("currency_coin"));
        Assert.Equal(0, StoreInventory.GetItemBalance("character 3"));
        Assert.Equal("200", Text("Coins"));
        Assert.Equal("buy", Ui("BuyChar").spriteName);
        Run("click BuyFullPack", "wait 0.2");
        // Clicking the full pack leaves its balance at 0, the coins at 200 and the gems at "10".
        Assert.Equal(0, StoreInventory.GetItemBalance("character_full_pack"));
        Assert.Equal(200, StoreInventory.GetItemBalance("currency_coin"));
        Assert.Equal("10", Text("Gems"));
    }

    [Fact]
    public void Achievements_EveryEntryOfTheFile_WithItsCoinOrGem()
    {
        Load("MainMenu");
        JsonElement file = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Achievements.json"))).RootElement;
        // Reward entries come first and time entries after them. The rows are matched to these
        // entries by index, counting only active children.
        var entries = file.GetProperty("reward_achievements").EnumerateArray().Concat(file.GetProperty("time_achievements").EnumerateArray()).ToList();
        Transform list = Find("Achievements").transform;
        var rows = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<SingleAchievItem>()).Where(r => r.gameObject.activeSelf).ToList();
        Assert.Equal(24, entries.Count);
        Assert.Equal(24, rows.Count);
        // Values are read as strings, so an is_gem of "0" marks a coin reward. This check makes
        // sure at least one gem row is compared.
        Assert.Contains(entries, e => e.GetProperty("is_gem").GetString() != "0");
        for (int i = 0; i < 24; i++)
        {
            Func<string, string> f = k => entries[i].GetProperty(k).GetString();
            Assert.Equal(f("name"), rows[i].name.text);
            Assert.Equal(f("desc"), rows[i].desc.text);
            Assert.Equal("0/" + f("stat"), rows[i].stat.text);
            Assert.Equal(f("coin_count"), rows[i].coin_count.text);
            Assert.Equal(f("is_gem") == "0", rows[i].coin.activeSelf);
            Assert.Equal(f("is_gem") != "0", rows[i].gem.activeSelf);
        }
    }
}
