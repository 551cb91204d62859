/*
 * Orders shop entries ascending by _sort, e.g. 1 before 5, with equal values returning 0.
 */
using System.Collections.Generic;


	internal class ShopItemSort : IComparer<fcDataInfoShop>
	{
		public int Compare (fcDataInfoShop x, fcDataInfoShop y)
		{
            if (x._sort < y._sort)
			{
				return -1;
			}

            if (x._sort > y._sort)
			{
				return 1;
			}

            return 0;
		}
    }
