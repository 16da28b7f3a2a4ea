/*
 * Makes a UILabel's text color pulse by darkening and brightening its RGB channels each frame
 * between bounds set around the label's starting color.
 */
using UnityEngine;

public class ColorChangeScript : MonoBehaviour
{
    private Color startColor;
    private UILabel uiLabel;

    /// <summary>
    /// Example: a start red of 0.8 and a range of 0.5 turn the pulse back up once red falls below
    /// 0.3, and back down once it rises above 1.3 or reaches 1.
    /// </summary>
    public float range = 0.5f;

    // color change value
    public float changeValue = 0.016f;

    private bool toDown = true;

    private void Start()
    {
        uiLabel = GetComponent<UILabel>();
        startColor = uiLabel.color;
    }

    private void Update()
    {
        if (toDown)
        {
            // The three-argument Color constructor sets alpha to 1, so any starting transparency
            // is lost on the first frame.
            uiLabel.color = new Color(uiLabel.color.r - changeValue, uiLabel.color.g - changeValue, uiLabel.color.b - changeValue);
            // Only the red channel decides when direction flips, and the zero test stops the fade
            // where the range limit would fall below black.
            if (uiLabel.color.r < startColor.r - range || uiLabel.color.r <= 0)
            {
                toDown = false;
            }
        }
        else
        {
            uiLabel.color = new Color(uiLabel.color.r + changeValue, uiLabel.color.g + changeValue, uiLabel.color.b + changeValue);
            if (uiLabel.color.r > startColor.r + range || uiLabel.color.r >= 1)
            {
                toDown = true;
            }
        }
    }
}
