using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Recycled vertical list: only enough rows to fill the viewport plus one are instantiated and
/// moved as the content scrolls.
/// </summary>
public class LuckyDraw :MonoBehaviour{
    public int itemCount = 10;//listitem个数
    public ScrollRect scrollRect; //ScrollRect
    public RectTransform gridRect; //item的父物体
    public RectOffset padding; //item与父物体边界的距离
    public Vector2 spacing;//item之间的间隔
    public GameObject prefab; //item的预设体
    int instantiatCount;//预加载的item数量
    float itemHeight;  //item的高度
    int upIndex;//顶部项索引
    int botomIndex;//底部项索引
    int oldMoveIndex;//老的滑动项的一个索引
    float postionY;
    float scrollRectHeight;//滑动视窗高度

    

    List<GameObject> prefabsList = new List<GameObject>();//实例化listitem队列
    void Start () {
        initScrollview();
        scrollRectHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;

        //初始化
        scrollRect.onValueChanged = new ScrollRect.ScrollRectEvent();
        //添加OnScrollValueChanged事件的监听
        scrollRect.onValueChanged.AddListener(OnScrollValueChanged);

    }
    private void initScrollview() {
        // Row height is fixed at 200 regardless of the prefab, so the content height is itemCount
        // * 200, e.g. 10 items give 2000.
        itemHeight = 200;
        Debug.Log(itemHeight+"itemHeight");
        gridRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, itemCount * itemHeight);
        //初始化预加载的item数量
        instantiatCount = Mathf.CeilToInt(scrollRect.GetComponent<RectTransform>().sizeDelta.y / itemHeight) + 1;
        for (int i = 0; i < instantiatCount; i++)
        {
            GameObject go = Instantiate(prefab, gridRect.transform);
            prefabsList.Add(go);
            // Rows start at x 510 with the same -110 offset that recycled rows use.
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(510, -i* itemHeight - 110);

            go.name = "item" + i;
            // Displayed numbers are 1-based while indices are 0-based.
            go.GetComponent<RankItem>().SetMessage(i+1);
        }
        //初始化底部项，-1是因为下标是从0开始
        botomIndex = instantiatCount - 1;
        //初始化容器的Y坐标
        postionY = gridRect.anchoredPosition.y;
        //计算出容器当前滑动项的一个索引
        oldMoveIndex = Mathf.FloorToInt(Mathf.Abs(gridRect.anchoredPosition.y / itemHeight));
    }
    //这个方法在listview项发生改变的时候被调用
    void OnScrollValueChanged(Vector2 vec)
    {

        //计算出当前滑动距离Y坐标
        float moveDistance = gridRect.anchoredPosition.y;
        //计算出容器Y坐标滑动的项数
        int changeNum = Mathf.FloorToInt(Mathf.Abs(gridRect.anchoredPosition.y / itemHeight));
        //计算出容器当前滑动的项数与上面计算出来的项数的差值，防止在短时间内容器滑动很多项的时候报数组越界的错误
        for (int i = Mathf.Abs(changeNum - oldMoveIndex); i > 0; i--)
        {
            //如果容器的Y坐标大于一项的高度，即容器向上滑动，且底部项还不是最后一项
            if (moveDistance > itemHeight && moveDistance > postionY && botomIndex < itemCount - 1)
            {
                upIndex++;
                botomIndex++;
                updateListviewPos(true);
            }
            //如果容器的Y坐标大于0且小于上次的Y坐标，即容器向下滑动，且可见的item数量不会小于instantiatCount个
            else if (moveDistance > 0 && moveDistance < postionY && (moveDistance + scrollRectHeight) < (itemCount - 1) * itemHeight)
            {
                upIndex--;
                botomIndex--;
                updateListviewPos(false);
            }
        }

        //这步是防止容器滑动太快的时候报错的
        oldMoveIndex = changeNum;
        // Stored to compare direction on the next scroll event.
        postionY = moveDistance;
    }
    
    //传入一个Bool值，代表item是上移还是下移
    private void updateListviewPos(bool isMoveUp)
    {
        // prefabsList stays ordered top to bottom, so the first element is always the topmost
        // visible row.
        if (isMoveUp)
        {
            //移除第一项
            GameObject go = prefabsList[0];
            prefabsList.RemoveAt(0);
            //添加到底部
            prefabsList.Add(go);
           
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(510, -botomIndex * itemHeight - 110);
            
            
            go.name = "item" + botomIndex;
            go.GetComponent<RankItem>().SetMessage(botomIndex+1);
        }
        else
        {
            //移除底部项
            int lastIndex = prefabsList.Count - 1;
            GameObject go = prefabsList[lastIndex];
            prefabsList.RemoveAt(lastIndex);
            //添加到头部
            prefabsList.Insert(0, go);
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(510, -upIndex * itemHeight - 110);
            go.name = "item" + upIndex;
            go.GetComponent<RankItem>().SetMessage(upIndex + 1);
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch: destroys all rows, resets indices and content position, then
    /// instantiates again.
    /// </summary>
    public void SetPos() {
        for (int i = 0; i < prefabsList.Count; i++) {
            Destroy(prefabsList[i]);
        }
        upIndex = 0;
        botomIndex = 0;
        // The content x of -497 pairs with the row x of 510 used when placing rows.
        gridRect.GetComponent<RectTransform>().anchoredPosition = new Vector2(-497, 0);
        prefabsList.Clear();
        initScrollview(); 
        scrollRectHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;
    }
}
