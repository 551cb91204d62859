/*
 * A country-change popup where the player picks a country from a list and pays gold to switch to
 * it. Awake registers four click targets, finds the base tween, the list tween, the flag texture,
 * the name label and the list scroll view, hides both tweens and runs Close. Show fills the
 * labels, takes the player's current country as the selection and plays the base tween. List items
 * call FlagClose to change the selection, and the change button opens a gold purchase dialog whose
 * callback sends the request to the server. Close and BackClose read _tw.p_is_end to decide
 * whether the list tween must be reversed too.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Globalization;
using Facebook.Unity;
/// <summary>
/// 플래그 선택창
/// </summary>
public class fcUIM_Change_Flag_Window : MonoBehaviour
{
    /// <summary>
    /// Each of these names is both registered with EventClick in Awake and matched in Event_Click,
    /// so a renamed child object must be renamed in both places.
    /// </summary>
    const string _btn_change = "Btn_Change";//국가 변경
    const string _btn_more = "Btn_More";//전체 국가 리스트
    const string _btn_exit = "Btn_Exit";//닫기
    const string _bg = "CounteyBG";//배경

    protected fcUITween _ts;//기본 트윈
    protected fcUITween _tw;//국가 리스트 트윈

    private GameObject _go_flag_bg; //국가창 배경
    /// <summary>
    /// Set true in Show and false in Close, right away and not when the tween finishes.
    /// </summary>
    public bool _is_show;
    private fcUIM_Change_Flag_ScrollView _scrollview;//국가 리스트

    private UITexture _flag;//플래그
    private UILabel _country_name;//국가명

    /// <summary>
    /// Country code used for the flag texture, the list highlight and the server request; when it
    /// is empty, _SetCountry hides the flag.
    /// </summary>
    private string _select_country = string.Empty;


    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_change);
        fcUIEventButton.EventClick(gameObject, _btn_more);
        fcUIEventButton.EventClick(gameObject, _btn_exit);
        fcUIEventButton.EventClick(gameObject, _bg);

        fcGameObject.FindComponent<fcUITween>(gameObject, "Base", ref _ts);
        fcGameObject.FindComponent<fcUITween>(gameObject, "Tween", ref _tw);

        fcGameObject.FindComponent<UITexture>(gameObject, "CountryFlag", ref _flag);
        fcGameObject.FindComponent<UILabel>(gameObject, "Country_Contents_Label", ref _country_name);
        fcGameObject.FindComponent<fcUIM_Change_Flag_ScrollView>(gameObject, "ScrollView", ref _scrollview);

        // Both tweens start inactive so nothing is visible until Show activates the base and the
        // more button activates the list.
        _tw.gameObject.SetActive(false);
        _ts.gameObject.SetActive(false);

        // Running Close once here leaves _is_show false and sends the base tween through its
        // reverse callback, which resets it to its beginning.
        Close();

    }

    /// <summary>
    /// Receives the name of a clicked child registered in Awake and branches on it; a name that
    /// matches none of the four does nothing.
    /// </summary>
    private void Event_Click(string strName)
    {
        //닫기
        if (_bg == strName)
        {
            // A background tap goes through BackClose, so an open list is closed first and the
            // window stays up.
            BackClose();
        }
        //닫기
        else if (strName == _btn_exit)
        {
            Close();
        }
        //국가 리스트
        else if (strName == _btn_more)
        {
            // When p_is_end is false the list is activated, rebuilt with the current selection
            // passed in and played forward; otherwise it is reversed and deactivated once the
            // reverse ends.
            if (_tw.p_is_end == false)
            {
                _tw.gameObject.SetActive(true);

                _scrollview.CreateFlag(_select_country);

                _tw.Forward();
            }
            else
            {
                _tw.Reverse(() =>
                {
                    _tw.gameObject.SetActive(false);
                });
            }
        }
        //변경
        else if (strName == _btn_change)
        {
            // The popup closes before the purchase dialog opens, so the two never show together.
            Close();

            // The lambda reads _select_country when it runs, not when it is created.
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Change_User_Country_Contents"), fcSingleton<fcDataManager>.Instance._other_data._change_country_cost, fcE_SHOP_BUY_TYPE.Gold, () =>
            {
                // Picking the country the player already has shows an error and sends no request.
                if(_select_country == fcSingleton<fcPlayerInfo>.Instance._user_country)
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Change_User_Country_Error_2");
                    return;
                }

                //서버에 요청
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_PlayerInfoChangeReq(fcE_PLAYER_INFO_CHANGE_TYPE.Nation, _select_country);
                
            });
        }
    }

    /// <summary>
    /// 국가 선택
    /// </summary>
    /// <param name="item"></param>
    public void FlagClose(fcUIM_Change_Flag_Item item)
    {
        //기존에 선택된 국가 일반화
        if (_scrollview.p_select_item != null)
        {
            // Clearing the old item's highlight first keeps only one item marked as selected.
            _scrollview.p_select_item.SetSelectUI(false);
        }

        //선택된 국가 세팅
        _scrollview.p_select_item = item;

        //데이터 세팅
        _select_country = item.p_country_code;

        // The name label takes the item's name, while Show uses the three-letter region name.
        _SetCountry(item.p_country_name);

        //창 닫기
        _tw.Reverse(() =>
        {
            _tw.gameObject.SetActive(false);
        });
    }

    
    /// <summary>
    /// 보여주기
    /// </summary>
    public void Show()
    {
        _is_show = true;
        _ts.gameObject.SetActive(true);

        //텍스트 세팅
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Change_User_Country");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Country_Label", "GT_Country");
        // The cost label shows _change_country_cost with thousands separators, the same value
        // charged in the purchase dialog.
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Cost_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._change_country_cost));
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_change, "GT_Change_User_Country");
        //선택된 국가 설정
        _select_country = fcSingleton<fcPlayerInfo>.Instance._user_country;

        //지역 이름으로 바꾸기
        string region_name = string.Empty;
        // An empty or null code skips RegionInfo, which throws ArgumentException for a name it
        // does not recognise, and leaves the label empty.
        if (string.IsNullOrEmpty(_select_country) == false)
        {
            RegionInfo region = new RegionInfo(_select_country);
            // For example the code "KR" gives "KOR".
            region_name = region.ThreeLetterWindowsRegionName;
        }
        _SetCountry(region_name);

        //창 오픈
        if (_ts != null)
            _ts.Forward();
    }

    /// <summary>
    /// Shows the flag and starts an async texture load keyed by the country code when one is
    /// selected, then sets the label.
    /// </summary>
    private void _SetCountry(string name)
    {
        //플래그
        _flag.gameObject.SetActive(_select_country == string.Empty ? false : true);
        if (_select_country != string.Empty)
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, _select_country, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        _country_name.text = name;
    }

    /// <summary>
    /// 닫기
    /// </summary>
    public void Close()
    {
        //국가 리스트를 보고 있으면 함께 닫힘
        if (_tw.p_is_end)
        {
            // An open list is reversed along with the window so it does not stay active behind it.
            _tw.Reverse(() =>
            {
                _tw.gameObject.SetActive(false);
            });
        }
        _ts.Reverse(() =>
        {
            // After the reverse ends, the base tween is reset to its beginning and deactivated,
            // ready for the next Show.
            _ts.ResetBeginnig(false);
            _ts.gameObject.SetActive(false);
        });

        _is_show = false;
    }
    /// <summary>
    /// 백키로 닫기
    /// </summary>
    public void BackClose()
    {
        // Back closes only the list when it is open; a second back then closes the whole window.
        if (_tw.p_is_end)
        {
            _tw.Reverse(() =>
            {
                _tw.gameObject.SetActive(false);
            });
        }
        else
        {
            Close();
        }
    }
}
