/*
 * Product identifiers that IABController passes to purchase requests.
 */
using UnityEngine;

public class PackageIAB
{
	public const string SKU_1 			= "consumable1";
	public const string SKU_2 			= "consumable2";
	public const string SKU_3 			= "consumable3";

}
