// Stand-in for UnityEngine's Animator (a plain engine, no renderer): takes triggers and does nothing with them.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }
}
