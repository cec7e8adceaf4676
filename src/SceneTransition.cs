using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in the Inspector.
/// </summary>
public class SceneTransition : MonoBehaviour
{
	public string sceneName;

	public void PerformTransition()
	{
		SceneManager.LoadScene(sceneName);
	}
}
