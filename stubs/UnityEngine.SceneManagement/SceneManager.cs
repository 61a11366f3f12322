// Stand-in for Unity's SceneManager: the loaded scene and the sceneLoaded event (a UnityAction)
// that the host answers by building the scene's objects.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}
	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		internal static void Reset() => sceneLoaded = null;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 a, T1 b);
}
