/*
 * Requests evaluation articles for a type and key with a GET call and turns the reply into
 * Evaluation records. The constructor fixes the path and the query parameters. Deserialize then
 * fills MyEvaluation, BestEvaluations and Evaluations from whichever reply keys are present.
 */
using System.Collections.Generic;
using System.Text;
using P31RestKit;

public class Evaluation
{
    /// <summary>
    /// Every key is read with the dictionary indexer, so a missing key throws KeyNotFoundException.
    /// Level and LikeCount go through Convert.ToInt16, so a value such as 40000 throws
    /// OverflowException.
    /// </summary>
    public Evaluation(Dictionary<string, object> evaluation)
    {
        ArticleNo = System.Convert.ToInt64(evaluation["article_no"]);
        PlayerNo = System.Convert.ToInt64(evaluation["player_no"]);
        Name = System.Convert.ToString(evaluation["name"]);
        Level = System.Convert.ToInt16(evaluation["level"]);
        Contents = System.Convert.ToString(evaluation["contents"]);
        LikeCount = System.Convert.ToInt16(evaluation["like_count"]);
    }

    public Evaluation(long articleNo, long playerNo, string name, short level, string contents, short likeCount)
    {
        ArticleNo = articleNo;
        PlayerNo = playerNo;
        Name = name;
        Level = level;
        Contents = contents;
        LikeCount = likeCount;
    }

    public long ArticleNo { get; private set; }
    public long PlayerNo { get; private set; }
    public string Name { get; private set; }
    public short Level { get; private set; }
    public string Contents { get; private set; }
    public short LikeCount { get; private set; }
}

public class BoardGetEvaluationsAsTop : WebApiValrelioBoard
{
    public const string PATH = "/api/v1/angelstone/evaluations";

    public BoardGetEvaluationsAsTop(short type, int key, long playerNo, string language, int minLikeCount, int bestCount, short sort, int count)
        : base(WebApiPacket.MethodType.GET, string.Format(PATH + "/{0}/keys/{1}/articles", type, key))
    {
        // Both lists exist from construction, so callers see empty lists rather than null when the
        // reply lacks their keys.
        BestEvaluations = new List<Evaluation>();
        Evaluations = new List<Evaluation>();

        Parameters.Add("player_no", playerNo);
        // The language text is converted to UTF-8 bytes and passed through
        // WebApiPacket.Base64UrlEncode before it is added, unlike the numeric parameters.
        Parameters.Add("language", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes(language)));
        Parameters.Add("min_like_count", minLikeCount);
        Parameters.Add("best_count", bestCount);
        Parameters.Add("sort", sort);
        Parameters.Add("count", count);
    }

    public Evaluation MyEvaluation { get; private set; }
    public List<Evaluation> BestEvaluations { get; private set; }
    public List<Evaluation> Evaluations { get; private set; }

    /// <summary>
    /// Each of the three sections is optional, and a missing key leaves MyEvaluation null and the
    /// lists as they were. Entries are appended, so a second call adds to what an earlier call
    /// stored.
    /// </summary>
    public override void Deserialize(Dictionary<string, object> data)
    {
        object myEvaluationObject;
        if (data.TryGetValue("my_evaluation", out myEvaluationObject))
        {
            var myEvaluation = (Dictionary<string, object>)myEvaluationObject;
            MyEvaluation = new Evaluation(myEvaluation);
        }

        object bestEvaluationsObject;
        if (data.TryGetValue("best_evaluations", out bestEvaluationsObject))
        {
            // These casts throw InvalidCastException unless the value is a List<object> of
            // Dictionary<string, object> items.
            var bestEvaluations = (List<object>)bestEvaluationsObject;
            foreach (var it in bestEvaluations)
            {
                var bestEvaluation = (Dictionary<string, object>)it;
                BestEvaluations.Add(new Evaluation(bestEvaluation));
            }
        }

        object evaluationsObject;
        if (data.TryGetValue("evaluations", out evaluationsObject))
        {
            var evaluations = (List<object>)evaluationsObject;
            foreach (var it in evaluations)
            {
                var evaluation = (Dictionary<string, object>)it;
                Evaluations.Add(new Evaluation(evaluation));
            }
        }
    }
}
