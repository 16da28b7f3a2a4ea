// Stand-in for the NGUI kit (not the kit itself): a label's text and colour.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public Color color;
}
