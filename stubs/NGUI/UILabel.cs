// Stand-in for NGUI's UILabel (a plain engine, no renderer): a widget that holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}
