/*
 * Scatters the children of a panel and animates each one: after a staggered delay, an inner
 * transform rises along goidCurve, then its parent moves to EndTrs and hides. Num carries the
 * stagger delay; it is reset to 0.1 at the start of each burst and grows by 0.05 per child. The
 * parameterless GoidFly instantiates the panel under the UI manager and destroys it five seconds
 * later.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using UnityEngine;

public class AnimationCurveManager : UnitySingleton<AnimationCurveManager>
{

    public UnityEngine.AnimationCurve goidCurve;

    public AnimationCurve goidMoveCurve;

    public Transform EndTrs;

    /// <summary>
    /// Delay before the next child's animation starts; children 0, 1 and 2 start at 0.1, 0.15 and
    /// 0.2 seconds.
    /// </summary>
    float Num = 0.1f;

    protected override void Awake()
    {

    }

    public void playStartCurve(Transform trs, float max, float time)
    {
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(Num, () => {
            trs.parent.gameObject.SetActive(true);
            float value = 0;
            // Tweens value from 0 to max over time, and OnUpdate samples goidCurve at that value
            // for the local y, so the curve is read over 0 to max.
            DOTween.To(() => value, x =>
            {
                value = x;
            }, max, time).OnUpdate(() =>
            {
                trs.localPosition = new Vector3(0, goidCurve.Evaluate(value), 0);
            }).OnComplete(() =>
            {
                // The parent, not trs, flies to EndTrs in 0.4 seconds.
                trs.parent.DOMove(EndTrs.position, 0.4f).SetEase(Ease.InCubic).OnComplete(() => {
                    trs.parent.gameObject.SetActive(false);
                });

            });
        });

        Num += 0.05f;
    }
    public void playEndCurve(Transform trs, float max, float time,Callback Complete = null)
    {
        Debug.Log("开始移动");
        trs.DOMove(EndTrs.position, time).OnComplete(() =>
        {
            trs.gameObject.SetActive(false);
            if (Complete != null)
            {
                Complete();
            }
        });

    }

    public void GoidFly(GameObject GoidPanrt)
    {
        Num = 0.1f;
        for (int i = 0; i < GoidPanrt.transform.childCount; i++)
        {
            GoidPanrt.transform.GetChild(i).localPosition = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0);
            // Only each child's first child is animated, so every child needs one.
            playStartCurve(GoidPanrt.transform.GetChild(i).GetChild(0), 50, 0.8f);
        }
    }

    public void GoidFly()
    {
        GameObject go =  UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate("FlyGoidPanrt", UnitySingleton<UIManager>.Instance.transform, ResouceType.Effect, new Vector3(-1.56f,0,0));
        UnitySingleton<AnimationCurveManager>.Instance.GoidFly(go);
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(5, () => {
            UnityEngine.GameObject.Destroy(go);
        });
    }
}
