// Stand-in for the billing plug-in (not the real store): every purchase answers unpaid, so
// nothing is credited; each call prints one line and is kept in Host.Calls.
using UnityEngine;

public class InappPurchases : MonoBehaviour
{
	public void Buy (string product) { Host.Record ("Billing: Buy " + product + " unpaid"); }
}
