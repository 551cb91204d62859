/*
 * Builds a GET request for the board page that follows a given post, and collects the posts in the
 * reply. The language is encoded as UTF-8 and then Base64Url before it is added as a parameter.
 * Deserialize appends one Evaluation for each entry of the "evaluations" list, and the list stays
 * empty when that key is absent.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Next page of a board: up to count posts that come after last_article_no in the given sort.
/// </summary>
public class BoardGetEvaluations : WebApiValrelioBoard
{
	public BoardGetEvaluations(short type, int key, long playerNo, string language, short sort, long lastArticleNo, int count)
		: base(WebApiPacket.MethodType.GET, string.Format(BoardGetEvaluationsAsTop.PATH + "/{0}/keys/{1}/articles/after/{2}", type, key, lastArticleNo))
	{
		Evaluations = new List<Evaluation>();

		Parameters.Add("player_no", playerNo);
		Parameters.Add("language", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes(language)));
		Parameters.Add("sort", sort);
		Parameters.Add("count", count);
	}

	public List<Evaluation> Evaluations { get; private set; }

	public override void Deserialize(Dictionary<string, object> data)
	{
		object evaluations;
		if (data.TryGetValue("evaluations", out evaluations))
		{
			foreach (object it in (List<object>)evaluations)
				Evaluations.Add(new Evaluation((Dictionary<string, object>)it));
		}
	}
}
