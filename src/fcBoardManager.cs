using System.Collections.Generic;

/// <summary>
/// The skill board's data: the player's own post, the best posts, the last page of posts and where
/// the next page starts (0 = no more posts).
/// </summary>
public class fcBoardManager : fcSingleton<fcBoardManager>
{
	public Evaluation p_my_board { get; set; }
	public List<Evaluation> p_best_board { get; set; } = new List<Evaluation>();
	public List<Evaluation> p_board_list { get; set; } = new List<Evaluation>();
	public long p_last_article_no { get; set; }

	/// <summary>
	/// The open skill board, or null when the skill screen is not open.
	/// </summary>
	public fcUIM_Skill_Board p_skill_board
	{
		get
		{
			if (fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui == null)
				return null;
			return fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup.p_skill_board;
		}
	}

	/// <summary>
	/// A full page means more posts may follow after its last post.
	/// </summary>
	public void SetBoardList(List<Evaluation> list, int page_count)
	{
		p_board_list = list;
		p_last_article_no = (list.Count >= page_count) ? list[list.Count - 1].ArticleNo : 0;
	}

	public void UpdateMyPost(bool write)
	{
		if (p_skill_board != null)
			p_skill_board.UpdateMyPost(write);
	}
}
