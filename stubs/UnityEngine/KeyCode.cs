// Stand-in for UnityEngine's KeyCode (a plain engine, no renderer): only the keys the game names; a letter's value is its lower-case character.
namespace UnityEngine
{
    public enum KeyCode
    {
        P = 112
    }
}
