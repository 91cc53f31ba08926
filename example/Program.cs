/*
 * Runs a console demo against the shared CommonData.Instance. It prints every handler
 * notification, credits 150 gold, then makes three purchases through Buy, which runs an unlock
 * only when the spend succeeds.
 */
using System;

// What a game's shop and HUD do with CommonData.
public static class Program
{
    static void Buy(string what, int price, Action unlock)
    {
        // UpdateGold with false spends rather than earns. Its bool result gates the unlock action,
        // so a refused purchase never calls LockWeapon or LockSkin.
        bool paid = CommonData.Instance.UpdateGold(false, price);
        Console.WriteLine("Buy " + what + " for " + price + ": " + (paid ? "paid" : "refused"));
        if (paid)
        {
            unlock();
        }
    }

    public static void Main()
    {
        CommonData data = CommonData.Instance;
        // Handlers are attached before any gold or unlock call, so the calls below can report
        // through them.
        data.lockWeaponHandle = () => Console.WriteLine("[handler] weapon unlocked");
        data.lockSkinHandle = () => Console.WriteLine("[handler] skin unlocked");
        data.updateGoldHandle = () => Console.WriteLine("[handler] gold is now " + data.currGold);
        data.notEnoughGoldHandle = () => Console.WriteLine("[handler] not enough gold");

        Console.WriteLine("Gold: " + data.currGold);
        Console.WriteLine("Earn 150: " + data.UpdateGold(true, 150));
        Buy("weapon 2", 100, () => data.LockWeapon(2));
        Buy("skin 1", 50, () => data.LockSkin(1));
        Buy("weapon 3", 500, () => data.LockWeapon(3));
        Console.WriteLine("Weapons: " + string.Join(",", data.weaponsData) + ", skins: " + string.Join(",", data.skinData));
    }
}
