/*
 * Pairs a name with a price and sorts apples by ascending price, placing any apple after null.
 */
using UnityEngine;

public class Apple : System.IComparable<Apple>
{
    public string Name;
    public int price;

    public Apple(string new_name,int new_price)  
    {  
       Name=new_name;
       price=new_price;
    }  
    public int CompareTo(Apple other)  
    {  
        if (other == null)  
            return 1;  
  
       return this.price-other.price;  
    }  
}
