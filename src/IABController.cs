/*
 * Starts a consumable purchase on click, choosing the SKU from the object's name "1", "2" or "3";
 * any other name does nothing.
 */
using UnityEngine;

public class IABController : MonoBehaviour {
	
	void OnMouseDown()
	{
		switch(this.name)
		{
			case "1":
				KingPurchaserIAP.Instance().BuyConsumable(PackageIAB.SKU_1);
				break;
			case "2":
				KingPurchaserIAP.Instance().BuyConsumable(PackageIAB.SKU_2);
				break;
			case "3":
				KingPurchaserIAP.Instance().BuyConsumable(PackageIAB.SKU_3);
				break;

		}
	}
}
