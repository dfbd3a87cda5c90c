// Stand-in for NGUI's UISprite (a plain engine, no renderer): a widget that holds its sprite name, tint and size.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    // Left, bottom, right, top of the drawn area in the widget's own pixels.
    public Vector4 drawingDimensions { get { return new Vector4(0f, 0f, width, height); } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}
