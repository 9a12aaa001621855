//STAND-IN FOR THE APP STORE'S BILLING SERVICE: IT ANSWERS UNPAID; ONLY A TEST'S OWN CALL SETS paid
using System;

public static class Store
{
	public static bool paid;

	public static bool Buy(string product)
	{
		Console.WriteLine("store " + product + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
