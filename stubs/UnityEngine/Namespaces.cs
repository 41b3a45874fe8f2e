// Stand-in for Unity namespaces that the game's scripts import without using anything from them.
namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.EventSystems
{
}
