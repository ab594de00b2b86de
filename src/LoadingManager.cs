/*
 * Loads LevelName asynchronously behind a progress slider. The coroutine starts the load with
 * activation held; Update mirrors progress, shows "Get Ready!" above 0.8 and allows activation on
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LoadingManager : MonoBehaviour
{

    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;
    AsyncOperation asyncOper;
    float num;


    void Start()
    {
        startLoading();
    }

    public void startLoading()
    {
        StartCoroutine(load());
    }
    IEnumerator load()
    {
        // This runs inside Start before the first yield, so asyncOper is set before Update reads
        // it.
        asyncOper = Application.LoadLevelAsync(LevelName);
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }
    void AlmostReady()
    {
        loadingText.text = "Get Ready!";

    }
    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        if (asyncOper.progress > 0.8f)
        {
            AlmostReady();
        }
        ActivateScene();
    }
}
