/*
 * Stand-in for Unity's scene management and networking namespaces (not Unity's code). The
 * scripts name both namespaces but call nothing in them; one type each lets the names resolve.
 */
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Networking
{
    public static class UnityWebRequest { }
}
