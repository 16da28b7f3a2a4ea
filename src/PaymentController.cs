/*
 * Charges the player a set price in money and gold, and grants armory and aids items when the
 * player can afford it.
 */
using UnityEngine;

public class PaymentController : MonoBehaviour
{
    
    public int money;
    public int gold;
    public int armory;
    public int aids;

    public void Pay()
    {
        // The purchase goes ahead only if the player holds at least the set gold and money; armory
        // and aids are not checked because they are added.
        if (PlayerModel.instance.getGold() >= gold && PlayerModel.instance.getMoney() >= money)
        {
            if (money > 0)
            {
                // Example: with 500 money and a price of 120, the player is left with 380.
                PlayerModel.instance.setMoney(PlayerModel.instance.getMoney() - money);
            }
            if (gold > 0)
            {
                PlayerModel.instance.setGold(PlayerModel.instance.getGold() - gold);
            }
            if (aids > 0)
            {
                PlayerModel.instance.setAids(PlayerModel.instance.getAids() + aids);
            }
            if (armory > 0)
            {
                PlayerModel.instance.setArmory(PlayerModel.instance.getArmory() + armory);
            }
        }
        else
        {
            print("not possible");
        }
    }
}
