/// <summary>
/// Integer codes for path-check results: none, agent or obstacle.
/// </summary>
public class fcPathCheckType
{
    public const int NONE = 0;
    public const int AGENT = 1;
    public const int OBSTACLE = 2;
}
