/*
 * Contents tab part of the skill screen: it finds its scroll bar on Awake and sets it back to 0
 * each time the part is switched in.
 */
using UnityEngine;

public class fcUIM_PlayerSkill_Contents : fcUIPart 
{
    UIScrollBar _bar;

    void Awake()
    {
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar", ref _bar);
    }

    public override void ChangePart()
    {
        // 바 연결 되어있으면 ActiveScrollBar과 중첩되므로 따로 리셋해줌
        _bar.value = 0.0f;
    }

    public override void ClosePart()
    {

    }
}
