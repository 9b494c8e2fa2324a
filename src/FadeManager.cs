using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes after a fade; one instance is kept across scene loads.
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
    public void Awake()
    {
        // Keeps only the instance found first, as ScoreManager does.
        if (this != FadeManager.Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Waits out the fade's interval, then loads the scene. Nothing is drawn.
    /// </summary>
    public void LoadScene(string scene, float interval)
    {
        StartCoroutine(Fade(scene, interval));
    }

    IEnumerator Fade(string scene, float interval)
    {
        yield return new WaitForSeconds(interval);
        SceneManager.LoadScene(scene);
    }
}
