// Stand-in for Unity's UnityEngine.UI (not the engine): the scripts import it and use none of it.
namespace UnityEngine.UI
{
}
