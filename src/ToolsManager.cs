/*
 * Pop animation helper: it scales an object from 0.8 up to 1.1 and then back to 1, with each step
 * taking startTime seconds.
 */
using DG.Tweening;
using UnityEngine;

public class ToolsManager : Singleton<ToolsManager>
{

    public void DOTweenAnimCtr(GameObject game,float startTime, float endTime)
    {
        game.transform.localScale = Vector3.one * 0.8F;
        game.transform.DOScale(Vector3.one * 1.1f , startTime).OnComplete(() =>
        {
            game.transform.DOScale(Vector3.one * 1f , startTime);
        });
    }

}
