// Stand-in for the SmartIAP in-app purchase plugin: reaches no store and answers unpaid, so Purchase
// buys nothing and RestoreCompletedTransactions restores nothing. Only a test's own call sets pays.
// Prints what it is asked.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SmartIAP
{
	static SmartIAP mInstance;
	// Told the id of each product bought or restored.
	public Action<string> purchaseSucceeded;
	// Set by tests alone: the store then sells, and restores the planes it has sold.
	public bool pays;
	public List<string> sold = new List<string>();

	public static SmartIAP Instance() { return mInstance ??= new SmartIAP(); }

	public void Purchase(string productId)
	{
		Debug.Log("SmartIAP: Purchase " + productId);
		if (!pays) return;
		sold.Add(productId);
		purchaseSucceeded(productId);
	}

	public void RestoreCompletedTransactions()
	{
		Debug.Log("SmartIAP: RestoreCompletedTransactions");
		if (!pays) return;
		foreach (string productId in sold.Intersect(new[] { "com.inapp.medium", "com.inapp.top" }).ToList()) purchaseSucceeded(productId);
	}
}
