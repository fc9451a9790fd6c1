// Stand-in for the SmartIAP in-app purchase plugin: reaches no store and answers unpaid, so Purchase
// buys nothing and RestoreCompletedTransactions restores nothing. Prints what it is asked.
using System;
using UnityEngine;

public class SmartIAP
{
	static SmartIAP mInstance;

	public static SmartIAP Instance() { return mInstance ??= new SmartIAP(); }

	public void Purchase(string productId) { Debug.Log("SmartIAP: Purchase " + productId); }

	public void RestoreCompletedTransactions() { Debug.Log("SmartIAP: RestoreCompletedTransactions"); }
}
