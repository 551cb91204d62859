using UnityEngine;

/// <summary>
/// Scroll view for the skill board: the player's own post first, then best posts, then normal
/// posts, with an optional trailing "more" item.
/// </summary>
public class fcUIM_Skill_Board_Scroll_View : fcUIScrollView 
{
	#region Constant
	const string my_post = "Skill_Board_Item_Mine";				//나의 게시글
	const string normal_post = "Skill_Board_Item";				//일반 게시글 
	const string more_post = "Skill_Board_Item_More";			//더보기 버튼
	#endregion

	const int START_INDEX = 200;		//셋팅될 게시글의 인덱스 넘버

	#region Field
	fcUIM_Skill_Board_Item _my_post = null;		//나의 게시글
	fcUIM_Skill_Board_Item _more_Items = null;	//더보기 버튼이 붙은 아이템
	/// <summary>
	/// Running name prefix for normal posts; it keeps growing across AddItems calls so later pages
	/// get larger prefixes, and it only returns to START_INDEX in ResetItems.
	/// </summary>
	int _count = START_INDEX;	  				//인덱스를 표시하기 위한 넘버
	#endregion

	#region Init
	/// <summary>
	/// Order matters: the own post is added before best and normal posts, and the object names use
	/// prefixes 0, 10+, 200+ and 999999 for each kind.
	/// </summary>
	public override void Init()
	{
		//나의 포스트만 적용 되는 경우가 있으므로 
		AddMyPost(false);

		//베스트 포스트 처리
		fcUIM_Skill_Board_Item temp = null;
		// Best posts are named from 10 upward, e.g. three best posts become "10_BestPost",
		// "11_BestPost", "12_BestPost".
		int count = 10;
		foreach (Evaluation ev in fcSingleton<fcBoardManager>.Instance.p_best_board)
		{ 
			temp = SetData(ev, normal_post, fcE_BOARD_ITEM_TYPE.Best);
			temp.gameObject.name = count++ + "_BestPost";
		}

		// AddItems repositions by itself only when it removed an old "more" item; otherwise the
		// layout is set here.
		if (AddItems() == false)
			AfterDo(UIWidget.Pivot.TopLeft);
	}

	public void ResetItems()
	{
		// Clears the reference without destroying the object, so this assumes the old items were
		// already cleared; Init then rebuilds the list.
		_more_Items = null;
		_count = START_INDEX;

		Init();	
	}

	/// <summary>
	/// 데이터를 설정해준다.
	/// </summary>
	public fcUIM_Skill_Board_Item SetData(Evaluation post, string item_type, fcE_BOARD_ITEM_TYPE type)
	{
		// Returns null on a null post, so callers that use the result directly must not pass null.
		if (post == null)
			return null;

		fcUIM_Skill_Board_Item item = this.AddItem<fcUIM_Skill_Board_Item>(item_type);
		item.SetData(post, type);
		return item;
	}

	/// <summary>
	/// 게시글을 새로 더 받아와 추가 시켜준다.
	/// </summary>
	public bool AddItems()
	{
		// True only when an older "more" item was destroyed, meaning this is a follow-up page
		// rather than the first fill.
		bool pivot = false;

		//만약 있다면 더보기 창을 지워준다.
		if (_more_Items != null)
		{
			Destroy(_more_Items.gameObject);
			_more_Items = null;
			pivot = true;
		}
			
		//일반 게시글 추가
		fcUIM_Skill_Board_Item temp = null;
		foreach(Evaluation ev in fcSingleton<fcBoardManager>.Instance.p_board_list)
		{
			temp = SetData(ev, normal_post, fcE_BOARD_ITEM_TYPE.Normal);
			// Example: with _count at 200 and five posts, they become "200_NormalPost" to
			// "204_NormalPost" and _count ends at 205.
			temp.gameObject.name = _count++ + "_NormalPost";
		}

		//게시글수 보다 글 숫자가 많을 경우 더보기 버튼을 만들어준다. 
		if (_more_Items == null && fcSingleton<fcBoardManager>.Instance.p_last_article_no > 0)
		{
			// The "more" item is added last and named "999999_More"; it carries no post data, so
			// FindPost and RemoveMyPost skip it.
			_more_Items = AddItem<fcUIM_Skill_Board_Item>(more_post);
			_more_Items.gameObject.name = "999999_More";
			_more_Items.SetData(null, fcE_BOARD_ITEM_TYPE.More);
		}

		if (pivot)
			Reposition();

		return pivot;
	}

	/// <summary>
	/// 나의 게시글을 지워준다.
	/// </summary>
	public void RemoveMyPost()
	{
		//나의 게시글이 없다면, 지워줄게 없으니 끝낸다.
		if (_my_post == null)
			return;

		//나의 게시글과 현재 가진 데이터를 일치시켜준다.
		if (_my_post != null)
		{ 
			// The same article can also appear as a best or normal entry, so every grid item with
			// this ArticleNo is removed, not just the own-post item.
			long articleNo = _my_post.p_info.ArticleNo;
			foreach (Transform tran in _go_grid.transform)
			{
				fcUIM_Skill_Board_Item item = tran.gameObject.GetComponent<fcUIM_Skill_Board_Item>();
				if (item.p_info != null)
				{
					if (item.p_info.ArticleNo == articleNo)
						Destroy(item.gameObject);
				}
			}
			_my_post = null;
		}
		AfterDo(UIWidget.Pivot.TopLeft);
	}

	/// <summary>
	/// 나의 포스트를 추가 해준다.
	/// </summary>
	public void AddMyPost(bool pivot = false)
	{ 
		if( fcSingleton<fcBoardManager>.Instance.p_my_board != null) 
		{
			_my_post = SetData(fcSingleton<fcBoardManager>.Instance.p_my_board, my_post, fcE_BOARD_ITEM_TYPE.Mine);	
			_my_post.gameObject.name = "0_MyPost";
		}

		if(pivot)
			AfterDo(UIWidget.Pivot.TopLeft);
	}

	/// <summary>
	/// 추우천 숫자를 처리 해준다.
	/// </summary>
	public void UpdateRecommandCount(long article_no, short count)
	{
		// FindPost returns null when the article is not in the grid, so this call fails if the
		// article is missing.
		fcUIM_Skill_Board_Item item = FindPost(article_no);		//현재 해당 게시물을 찾음
		item.UpdateRecommandCount(count);						//추천 수 업데이트
	}

	/// <summary>
	/// 포스트를 찾아 준다.
	/// </summary>
	public fcUIM_Skill_Board_Item FindPost(long article_no)
	{
		// Items without post data (the "more" item) are skipped; the first match in grid order
		// wins.
		foreach (Transform tran in _go_grid.transform)
		{
			fcUIM_Skill_Board_Item item = tran.gameObject.GetComponent<fcUIM_Skill_Board_Item>();
			if (item.p_info != null)
			{
				if (item.p_info.ArticleNo == article_no)
					return item;
			}
		}
		return null;
	}
	#endregion
}
