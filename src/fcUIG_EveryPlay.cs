/// <summary>
/// The drag object's "RecordPlayer" panel: the same recording panel as fcUIG_Kamcord.
/// </summary>
public class fcUIG_EveryPlay : fcUIG_Kamcord
{
}
