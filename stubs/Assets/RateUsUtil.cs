// Stand-in for the store's rating prompt (not the store): the prompt is printed, and the player has
// rated only once the saved flag says so, which nothing here sets.
using UnityEngine;

public class RateUsUtil
{
    public static bool isRatingDone()
    {
        return PlayerPrefs.GetInt("ratingDone") == 1;
    }

    public static void showDialog()
    {
        Debug.Log("Rate us dialog");
    }
}
