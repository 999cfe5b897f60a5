// Stand-in for the OpenIAB in-app billing plug-in: no store can be reached, so every purchase is
// answered as failed (unpaid). Only a test's own call to OpenIAB.SetPaid makes it answer paid.
using System;
using UnityEngine;

/// <summary>Tells the game how the store answered a purchase.</summary>
public class OpenIABEventManager : MonoBehaviour
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void Answer(string sku, bool paid)
	{
		Action<string> handler = paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if (handler != null) handler(sku);
	}
}

namespace OnePF
{
	public static class OpenIAB
	{
		static bool s_paid = false;

		/// <summary>For tests only: makes the store answer later purchases as paid or not.</summary>
		public static void SetPaid(bool paid) { s_paid = paid; }

		public static void purchaseProduct(string sku)
		{
			Debug.Log("store asked for " + sku + ": " + (s_paid ? "paid" : "not paid"));
			OpenIABEventManager.Answer(sku, s_paid);
		}
	}
}
