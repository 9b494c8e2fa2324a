using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainAudioSetting : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // The "kansei" sound and stage BGM start 3.5 seconds after the start sound, via waitTime.
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("start",0f);
        StartCoroutine(waitTime());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator waitTime()
    {
        yield return new WaitForSeconds(3.5f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("kansei",0f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage", 0.7f);
    }
}
