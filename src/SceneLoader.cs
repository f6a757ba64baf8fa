/*
 * Loads a scene asynchronously and holds back activation until a smoothed progress value has
 * reached 100. That progress is reported to CSceneManager one percent per frame. LoadScene
 * activates this GameObject before starting the coroutine, because Unity cannot run a coroutine on
 * an inactive object. After activation it makes the loaded scene the active scene and notifies
 * CSceneManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// 场景加载器
    /// </summary>
    private string sceneName = "";
    
    public void LoadScene(string scName, LoadSceneMode mode = LoadSceneMode.Additive)
    {
        
        sceneName = scName;
        gameObject.SetActive(true);
        StartCoroutine(LoadNormalScene(mode, 0));

      
    }

    /// <summary>
    /// 通常情况下的场景加载模式
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadNormalScene(LoadSceneMode mode, float startPercent = 0)
    {
        int startProgress = (int)(startPercent * 100);
        // 显示的进度
        int displayProgress = startProgress;
        // 实际场景加载的进度
        int toProgress = startProgress;
        // The load reads the sceneName field, so a second LoadScene call before this line runs
        // would change which scene loads.
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, mode);

        // 加载完场景资源之后，暂不跳转
        op.allowSceneActivation = false;
        // With allowSceneActivation false, Unity stops op.progress at 0.9, so this loop ends once
        // the assets are loaded.
        while (op.progress < 0.9f)
        {
            // With startPercent 0 and op.progress 0.45, toProgress is 45; displayProgress then
            // climbs toward it by one step per frame.
            toProgress = startProgress + (int)(op.progress * (1 - startPercent) * 100);
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                UnitySingleton<CSceneManager>.Instance.OnLoadProgress(displayProgress/100f);
                yield return null;
            }

            yield return null;
        }

        // 表现一百
        toProgress = 100;
        // Fills the remaining steps, for example from about 90 up to 100, still one percent per
        // frame.
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            UnitySingleton<CSceneManager>.Instance.OnLoadProgress(displayProgress / 100f);
            yield return null;
        }
   
        op.allowSceneActivation = true;
        // Activation finishes the load; the scene is done after this wait.
        yield return op;
        if (op.isDone)
        {
            // Looks up the scene by the same name that was loaded, making it active before the
            // loaded notification is sent.
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            UnitySingleton<CSceneManager>.Instance.OnLevelBaseLoaded();
        }
    }

    
}
