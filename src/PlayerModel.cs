using UnityEngine;

// singleton of the player's balances and progress, saved in PlayerPrefs
public class PlayerModel {

    //Singleton logic
    private static PlayerModel _instance;

    public static PlayerModel instance
    {
        get
        {
            if (_instance == null)
                _instance = new PlayerModel();
            return _instance;
        }
    }

    public int getGold()
    {
        return PlayerPrefs.GetInt("gold");
    }

    public void setGold(int gold)
    {
        PlayerPrefs.SetInt("gold", gold);
    }

    public int getMoney()
    {
        return PlayerPrefs.GetInt("money");
    }

    public void setMoney(int money)
    {
        PlayerPrefs.SetInt("money", money);
    }

    public void addMoney(int amount)
    {
        setMoney(getMoney() + amount);
    }

    public int getArmory()
    {
        return PlayerPrefs.GetInt("armory");
    }

    public void setArmory(int armory)
    {
        PlayerPrefs.SetInt("armory", armory);
    }

    public int getAids()
    {
        return PlayerPrefs.GetInt("aids");
    }

    public void setAids(int aids)
    {
        PlayerPrefs.SetInt("aids", aids);
    }

    // id + 1 of the furthest mission won; not Levels' "Level" counter
    public int getAchievedLevel()
    {
        return PlayerPrefs.GetInt("achievedLevel");
    }

    public void setAchievedLevel(int level)
    {
        PlayerPrefs.SetInt("achievedLevel", level);
    }

    // saves when the business level's ticket was used
    public void setBusinessTicketUsed(Level level)
    {
        PlayerPrefs.SetString("ticketUsed_" + level.name, System.DateTime.Now.ToString("o"));
    }
}
