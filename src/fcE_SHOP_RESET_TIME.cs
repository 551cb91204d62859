// Number of daily reset hours of a random shop.
public enum fcE_SHOP_RESET_TIME
{
	count = 3
}
