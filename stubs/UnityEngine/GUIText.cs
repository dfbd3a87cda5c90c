// Stand-in for UnityEngine's GUIText (a plain engine, no renderer): holds the text it shows.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text = "";
    }
}
