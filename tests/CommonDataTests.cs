/*
 * Checks CommonData against values seeded in UnityEngine.PlayerPrefs. Each test writes the keys it
 * relies on, builds a fresh CommonData to read them, and performs one operation. It then checks
 * the fields, the saved key and how often each handler ran. PlayerPrefs keeps values across tests,
 * so each test seeds its own keys.
 */
using UnityEngine;
using Xunit;

// PlayerPrefs is static, so the tests stay in one class and run one after another.
public class CommonDataTests
{
    [Fact]
    public void LoadsSavedProgress()
    {
        PlayerPrefs.SetInt("Weapon0", 0);
        PlayerPrefs.SetInt("Weapon2", 0);
        PlayerPrefs.SetInt("Weapon3", 1);
        PlayerPrefs.SetInt("Skin0", 0);
        PlayerPrefs.SetInt("Skin2", 1);
        PlayerPrefs.SetInt("currUseWeapon", 3);
        PlayerPrefs.SetInt("currUseSkin", 2);
        PlayerPrefs.SetInt("numberofcoinscollected", 250);
        CommonData data = new CommonData();
        // Index 0 is expected to be 1 although Weapon0 was saved as 0, and the same holds for
        // Skin0 below. Index 3 follows its saved 1.
        Assert.Equal((1, 0, 1), (data.weaponsData[0], data.weaponsData[2], data.weaponsData[3]));
        Assert.Equal((1, 1), (data.skinData[0], data.skinData[2]));
        Assert.Equal((3, 2, 250), (data.currUseWeapon, data.currUseSkin, data.currGold));
    }

    [Fact]
    public void LockWeaponUnlocksSavesAndNotifies()
    {
        PlayerPrefs.SetInt("Weapon2", 0);
        CommonData data = new CommonData();
        int calls = 0;
        data.lockWeaponHandle = () => calls++;
        data.LockWeapon(2);
        // One LockWeapon(2) call is expected to set both the field and the Weapon2 key to 1 and to
        // fire lockWeaponHandle exactly once.
        Assert.Equal((1, 1, 1), (data.weaponsData[2], PlayerPrefs.GetInt("Weapon2"), calls));
    }

    [Fact]
    public void LockSkinUnlocksSavesAndNotifies()
    {
        PlayerPrefs.SetInt("Skin1", 0);
        CommonData data = new CommonData();
        int calls = 0;
        data.lockSkinHandle = () => calls++;
        data.LockSkin(1);
        Assert.Equal((1, 1, 1), (data.skinData[1], PlayerPrefs.GetInt("Skin1"), calls));
    }

    [Fact]
    public void EarnGoldRaisesAndSavesBalance()
    {
        PlayerPrefs.SetInt("numberofcoinscollected", 10);
        CommonData data = new CommonData();
        int updates = 0;
        data.updateGoldHandle = () => updates++;
        Assert.True(data.UpdateGold(true, 5));
        // Earning 5 on a seeded 10 gives 15, with the key saved to match and one update
        // notification.
        Assert.Equal((15, 15, 1), (data.currGold, PlayerPrefs.GetInt("numberofcoinscollected"), updates));
    }

    [Fact]
    public void SpendGoldLowersBalanceOrRefusesWhenShort()
    {
        PlayerPrefs.SetInt("numberofcoinscollected", 100);
        CommonData data = new CommonData();
        int updates = 0, notEnough = 0;
        data.updateGoldHandle = () => updates++;
        data.notEnoughGoldHandle = () => notEnough++;
        Assert.True(data.UpdateGold(false, 30));
        Assert.Equal((70, 70, 1, 0), (data.currGold, PlayerPrefs.GetInt("numberofcoinscollected"), updates, notEnough));
        // 71 is one more than the 70 left, so the call returns false, leaves the balance at 70 and
        // fires only notEnoughGoldHandle.
        Assert.False(data.UpdateGold(false, 71));
        Assert.Equal((70, 70, 1, 1), (data.currGold, PlayerPrefs.GetInt("numberofcoinscollected"), updates, notEnough));
        // The whole balance is enough.
        Assert.True(data.UpdateGold(false, 70));
        Assert.Equal((0, 0, 2, 1), (data.currGold, PlayerPrefs.GetInt("numberofcoinscollected"), updates, notEnough));
    }

    [Fact]
    public void TestResetsSavedProgress()
    {
        PlayerPrefs.SetInt("level", 5);
        PlayerPrefs.SetInt("numberofcoinscollected", 99);
        PlayerPrefs.SetInt("Weapon3", 1);
        PlayerPrefs.SetInt("Skin2", 1);
        PlayerPrefs.SetInt("currUseWeapon", 3);
        PlayerPrefs.SetInt("currUseSkin", 2);
        // Test() runs on one instance, and a second instance reads back the reset values. The
        // level key is expected back at 1, not 0.
        new CommonData().Test();
        CommonData data = new CommonData();
        Assert.Equal(new[] { 1, 0, 0, 0 }, data.weaponsData);
        Assert.Equal(new[] { 1, 0, 0 }, data.skinData);
        Assert.Equal((0, 0, 0, 1), (data.currGold, data.currUseWeapon, data.currUseSkin, PlayerPrefs.GetInt("level")));
    }
}
