/*
 * Holds one sniper rifle's stats, turning the zoom and accuracy labels into numbers inside the
 * constructor. Purchase state and ammo count are kept in PlayerPrefs under keys built from the
 * name, so two snipers with the same name share the same stored values.
 */
using UnityEngine;


public class Sniper
{
    public int id;
    public string name;
    public GameObject gameObject;
    public int price;

    //параметры зума; динамическая точность
    public string zoomType;
    public int zoomParam;
    public int clipSize;
	public string accuracyType;
    public float shakeSpeed;
    public Vector3 shakeAmplitude;

    public int ammoPrice;

    private int isBought;
    private int ammoCount;

    public Sniper(int id, string name, string zoomType, int clipSize, string accuracyType, int price) {
        this.id = id;
        this.name = name;
        this.zoomType = zoomType;
        this.clipSize = clipSize;
        this.price = price;
		this.accuracyType = accuracyType;
        // Any zoomType other than "far" or "middle" gets 19; for example, "far" gives 10.
        if (zoomType == "far")
        {
            zoomParam = 10;
        }
        else if (zoomType == "middle")
        {
            zoomParam = 15;
        }
        else
        {
            zoomParam = 19;
        }

        // An unmatched accuracyType falls through to the strongest shake: speed 0.12 and amplitude
        // 11 on x and y, with z left at 0.
        if (accuracyType == "very high")
        {
            shakeSpeed = 0.07f;
            shakeAmplitude = new Vector3(6f, 6f, 0);
        }
        else if (accuracyType == "high")
        {
            shakeSpeed = 0.095f;
            shakeAmplitude = new Vector3(8f, 8f, 0);
        }
        else if (accuracyType == "middle")
        {
            shakeSpeed = 0.105f;
            shakeAmplitude = new Vector3(9f, 9f, 0);
        }
        else
        {
            shakeSpeed = 0.12f;
            shakeAmplitude = new Vector3(11f, 11f, 0);
        }
    }

    public int getIsBought() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a sniper with nothing stored reads as
        // 0.
        string key = "sniper_" + name + "_isBought";
        return PlayerPrefs.GetInt(key);
    }

    public void setIsBought(int value) {
        string key = "sniper_" + name + "_isBought";
        PlayerPrefs.SetInt(key, value);
    }

    public int getAmmoCount() {
        string key = "sniper_" + name + "_ammoCount";
        int value = PlayerPrefs.GetInt(key);
        // Negative stored values are clamped to 0 on read, and setAmmoCount also clamps on write,
        // so setAmmoCount(-3) stores 0.
        if (value < 0) {
            value = 0;
        }
        return value;
    }

    public void setAmmoCount(int value) {
        if (value < 0) {
            value = 0;
        }
        string key = "sniper_" + name + "_ammoCount";
        PlayerPrefs.SetInt(key, value);
    }
}
