/*
 * Stops the stage and waits for a tap once the goal is reached: touching a collider tagged "Goal"
 * plays a sound, removes the goal, sets the clear flag and schedules a second sound one second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameClear : MonoBehaviour
{
    public StageMove stageMove;

    private bool creal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (creal) 
        {
            stageMove.StartSpeed = 0;
            // 画面をタッチした場合
            if (Input.GetMouseButtonDown(0))
            {
                FadeManager.Instance.LoadScene("Result", 2f);
                // Clearing the flag keeps later clicks from requesting the Result scene again
                // while the fade runs.
                creal = false;
                Debug.Log("くりあ");
            }
        }
        
    }


    IEnumerator waitTime()
    {
        //1秒止める。
        yield return new WaitForSeconds(1f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("kansei", 0f);
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Goal")
        {
            // ゴールの効果音
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("Goal_SE", 0f);
            Destroy(other.gameObject);
            creal = true;
            StartCoroutine(waitTime());
        }
    }
}
