/// <summary>
/// Path of an edited map file, passed to fcMapInfoEnemyGroupEdit.SetMapInfoData.
/// </summary>
public class fcFilePath
{
}
