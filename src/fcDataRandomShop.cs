/*
 * Holds a shop's product rows in the order they are added and remembers the buy type of the
 * product added last.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
///상점 데이터
/// </summary>
public class fcDataRandomShop
{
    private fcE_RANDOMSHOP_BUY_TYPE _base_buy_type;

    private List<fcDataInfoRandomShop> _product_list = new List<fcDataInfoRandomShop>();


    public fcDataRandomShop( ){ }

    public void AddProductData( fcDataInfoRandomShop product)
    {
        _product_list.Add(product);
        // Overwritten on each add, so the last product decides the base buy type.
        _base_buy_type = product._buy_type;
    }
}
