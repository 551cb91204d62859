/// <summary>
/// A level row: its Exp cell is read and the row is then registered through
/// fcDataManager.Instance.SetPlayerLevel; a failed read returns false before registration.
/// </summary>
public class fcDataInfoPlayerLevel : fcDataInfoBase
{
    public int _exp = 0;
 
    #region GameDevelopment

    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        if (!dataSheet.GetData<int>("Exp", ref _exp)) // throw
            return false;

        fcDataManager.Instance.SetPlayerLevel(this);

        return true;
    }
    #endregion
}
