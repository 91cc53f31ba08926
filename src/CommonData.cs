/*
 * Keeps the player's owned weapons, owned skins, selected items and gold in memory and writes
 * every change through to PlayerPrefs. A lazily created singleton loads all of this in its
 * constructor, so the first access to Instance reads storage. The item-owning and gold methods
 * update storage and the cached field first, then invoke the matching Action so any subscribers
 * can refresh.
 */
using UnityEngine;

public class CommonData
{
    private static CommonData instance;
    /// <summary>
    /// Number of weapon slots read into weaponsData; it also bounds the index LockWeapon accepts.
    /// </summary>
    int weaponLength = 4;
    int skinLength = 3;
    public int[] weaponsData;
    public System.Action lockWeaponHandle;
    public int currUseWeapon;
    public bool isInit;

    public int[] skinData;
    public int currUseSkin;
    public System.Action lockSkinHandle;
    public int currGold;
    public System.Action updateGoldHandle;
    public System.Action notEnoughGoldHandle;
    public static CommonData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CommonData();
            }
            return instance;
        }
    }
    #region WeaponLogic
    public void InitWeaponsData()
    {      
        // Slot 0 is set to 1 on every load, so the first weapon always reads as owned; other
        // missing keys read as 0.
        PlayerPrefs.SetInt("Weapon" + 0, 1);
        weaponsData = new int[weaponLength];  
        for (int i = 0; i < weaponLength; i++)
        {
            weaponsData[i] = PlayerPrefs.GetInt("Weapon" + i);
        }
        currUseWeapon = PlayerPrefs.GetInt("currUseWeapon");
    }

    /// <summary>
    /// currWeapon must be in 0..3; the PlayerPrefs write runs before the array index is checked.
    /// </summary>
    public void LockWeapon(int currWeapon)
    {
        PlayerPrefs.SetInt("Weapon" + currWeapon, 1);
        weaponsData[currWeapon] = 1;
        lockWeaponHandle?.Invoke();
    }
    #endregion

    #region SkinLogic
    public void InitSkinData()
    {
        // The first skin is marked owned on every load, like weapon 0.
        PlayerPrefs.SetInt("Skin" + 0, 1);
        skinData = new int[skinLength];
        for (int i = 0; i < skinLength; i++)
        {
            skinData[i] = PlayerPrefs.GetInt("Skin" + i);
        }
        currUseSkin = PlayerPrefs.GetInt("currUseSkin");
    }

    public void LockSkin(int currSkin)
    {
        PlayerPrefs.SetInt("Skin" + currSkin, 1);
        skinData[currSkin] = 1;
        lockSkinHandle?.Invoke();
    }
    #endregion

    public CommonData()
    {
        InitWeaponsData();
        InitSkinData();
        // Gold is read after both item arrays are built; a missing key gives 0.
        currGold = PlayerPrefs.GetInt("numberofcoinscollected");
    }

    /// <summary>
    /// Adding always succeeds. Spending succeeds only when currGold &gt;= num: with 30 gold,
    /// spending 50 fires notEnoughGoldHandle and keeps 30, while spending 30 leaves 0.
    /// </summary>
    public bool UpdateGold(bool IsAdd, int num)
    {
        if (IsAdd)
        {
            currGold += num;
            PlayerPrefs.SetInt("numberofcoinscollected", currGold);
            updateGoldHandle?.Invoke();
            return true;
        }
        else
        {
            if (currGold < num)
            {
                notEnoughGoldHandle?.Invoke();
                return false;
            }
            else
            {
                currGold -= num;
                PlayerPrefs.SetInt("numberofcoinscollected", currGold);
                updateGoldHandle?.Invoke();
                return true;
            }
        }
    }

    /// <summary>
    /// Resets stored progress to level 1, zero gold and only item 0 owned and selected, but leaves
    /// the cached fields unchanged until reloaded.
    /// </summary>
    public void Test()
    {
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("numberofcoinscollected", 0);
        for (int i = 0; i < weaponLength; i++)
        {
            if (i == 0)
            {
                PlayerPrefs.SetInt("Weapon" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Weapon" + i, 0);
            }
        }
        PlayerPrefs.SetInt("currUseWeapon", 0);

        for (int i = 0; i < skinLength; i++)
        {
            if (i == 0)
            {
                PlayerPrefs.SetInt("Skin" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Skin" + i, 0);
            }
        }
        PlayerPrefs.SetInt("currUseSkin", 0);
    }
}
