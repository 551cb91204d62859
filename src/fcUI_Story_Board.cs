/*
 * Shows a two-page story panel with Previous, Next and End buttons. ChangeScene sets button
 * visibility for the page and replaces the displayed story UI. Clicking End runs p_on_end once and
 * hides the panel.
 */
using UnityEngine;

public class fcUI_Story_Board : MonoBehaviour
{
    const string _btn_next = "BTN_Next";
    const string _btn_prev = "BTN_Prev";
    const string _btn_end = "BTN_End";

    private int _page;
    private GameObject go_btn_prev;
    private GameObject go_btn_next;
    private GameObject go_btn_end;
    /// <summary>
    /// Must match the length of _story_image, because page indexes that array.
    /// </summary>
    private int _max_page = 2;

    private string[] _story_image = new string[] { "Story1", "Story2" };

    private GameObject _go_story;
    private Callback _on_end = null;
    public Callback p_on_end { get { return _on_end; } set { _on_end = value; } }

    private void Awake()
    {
        go_btn_next = fcUIEventButton.EventClick(this.gameObject, _btn_next);
        go_btn_prev = fcUIEventButton.EventClick(this.gameObject, _btn_prev);
        go_btn_end = fcUIEventButton.EventClick(this.gameObject, _btn_end);
    }

    /// <summary>
    /// Out-of-range pages are ignored. The End button is shown exactly when Next is hidden, so only
    /// on the last page. Uses the buttons found in Awake, so it must not run before Awake.
    /// </summary>
    public void ChangeScene(int page = 0)
    {
        if (page < 0 || page >= _max_page)
            return;
        _page = page;

        if (page == 0)
            go_btn_prev.SetActive(false);
        else
            go_btn_prev.SetActive(true);

        if (page == _max_page - 1)
            go_btn_next.SetActive(false);
        else
            go_btn_next.SetActive(true);

        go_btn_end.SetActive(!go_btn_next.activeSelf);

        if (_go_story != null)
            Destroy(_go_story);

        _go_story = fcSingleton<fcUIManager>.Instance.CreateUI(this.gameObject.transform, _story_image[page]);
    }

    void Event_Click(string name)
    {
        if(name == _btn_next)
        {
            // _page is moved before the check; at the last page, Next puts it back to the last
            // page and does not redraw.
            if (++_page >= _max_page)
            {
                _page = _max_page - 1;
            }
            else
                ChangeScene(_page);
        }
        else if (name == _btn_prev)
        {
            if (--_page < 0)
            {
                _page = 0;
            }
            else
                ChangeScene(_page);
        }
        else if( name ==_btn_end)
        {
            // The callback is cleared after use, so a second End click does not run it again.
            if (p_on_end != null)
            {
                p_on_end();
                p_on_end = null;
            }
            this.gameObject.SetActive(false);
        }
    }
}
