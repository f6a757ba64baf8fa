/*
 * Keeps the scene's AppStart in a static instance set in Awake; StartGameLevel shows the UI camera
 * and attaches a UnityPlugin to this object.
 */
using UnityEngine;
public class AppStart : MonoBehaviour {
    private static AppStart mInstance;
    public GameObject UICarmera;
    [HideInInspector]
    public UnityPlugin m_UnityPlugin;

    /// <summary>
    /// 是更新的标识
    /// </summary>
    public bool isUpdate = false;
    public static AppStart Instance
    {
        get
        {
            return mInstance;
        }
    }
    void Awake()
    {
        mInstance = this;
    }



    /// <summary>
    /// 显示levelrmera
    /// </summary>
    /// <param name="iShow"></param>
    public void ShowLevelCamera(bool iShow)
    {
        UICarmera.SetActive(iShow);
    }



    public void StartGameLevel()
    { 
        ShowLevelCamera(true);
        // Each call adds another UnityPlugin component.
        m_UnityPlugin = UnityPlugin.CreatePlugin();



    }


    // Update is called once per frame
    void Update()
    {
    }



}
