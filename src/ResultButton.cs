using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultButton : MonoBehaviour
{
    public Result result;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Scene()
    {
        // Values of result other than title and stageSelect do nothing.
        if (result == Result.title)
        {
            FadeManager.Instance.LoadScene("title", 2f);
        }
        else if (result == Result.stageSelect)
        {
            FadeManager.Instance.LoadScene("stageSelect", 2f);
        }

    }
}
