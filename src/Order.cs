/*
 * Holds the products a buyer still wants; BuyerNPC.BuyItem takes bought items out of it.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Order
{
    public List<Item> products = new List<Item>();
}
