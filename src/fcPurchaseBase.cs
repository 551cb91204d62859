/// <summary>
/// Contract for a platform billing backend used by fcPurchaseManager. RequestBuy, IsBilling and
/// GetPrice must be implemented. The lifecycle, check, update and consume hooks do nothing unless
/// overridden.
/// </summary>
abstract public class fcPurchaseBase
{
    protected fcPurchaseBase()
    {

    }

    public virtual void Init()
    {

    }

    public virtual void Enable()
    {

    }

    public virtual void Disable()
    {

    }

    public abstract void RequestBuy(fcDataInfoShop buy_item, int pay_load, string token = null, bool sandbox = false);

    public abstract bool IsBilling();

    public virtual void CheckPurchase(fcE_Billing_CheckType check_type)
    {

    }

    public virtual void Update()
    {

    }

    public virtual void Consume(fcDataInfoShop buy_item)
    {

    }

    public abstract string GetPrice(fcDataInfoShop buy_item);
}
