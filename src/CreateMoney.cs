/*
 * Builds number displays from digit prefabs under a new parent named after the number. Each method
 * splits num into decimal digits, least significant first, and places them left to right. create
 * uses even spacing. createforGold and createMoneySub add a leading symbol, a trailing "10" piece
 * and spacing that depends on neighbouring digits. Each needs num greater than zero, since with no
 * digits obj[lengh - 1] is out of range.
 */
using UnityEngine;




public class CreateMoney : MonoBehaviour {



	public static GameObject create(int num,Vector3 pos) 

	{



		GameObject money = new GameObject (num + "");

		int lengh = 0;



		// Eleven slots hold the up to ten digits of a positive int.
		int[] createMon = new int[11];



		while (num > 0) {



			// For 305 this fills createMon with 5, 0, 3, leaving lengh at 3.
			createMon [lengh++] = num % 10;

			num /= 10;



		}



		GameObject[] obj = new GameObject[lengh];



		// The most significant digit goes at pos; for 305 the 3 is at pos, the 0 at +0.18 and the
		// 5 at +0.36.
		obj [lengh - 1] = Instantiate(Resources.Load ("money/number_" + createMon[lengh - 1]), pos, Quaternion.identity) as GameObject;



		for (int i = lengh - 2; i >= 0; i--) {



			obj[i] = Instantiate(Resources.Load ("money/number_" + createMon[i]), obj[i + 1].transform.position + new Vector3 (0.18f, 0,0), Quaternion.identity) as GameObject;

		}



		// The parent stays at its default position; the digits keep their world positions.
		for (int i = lengh - 1; i >= 0; i--) {



			obj[i].transform.parent = money.transform;

		}





		return money;

	}



	public static GameObject createforGold(int num, Vector3 pos) 



	{



		GameObject money = new GameObject (num + "");



		// Unlike create, the parent is placed at pos.
		money.transform.position = pos;



		int lengh = 0;



		int[] createMon = new int[11];



		while (num > 0) {



			createMon [lengh++] = num % 10;

			num /= 10;



		}



		// The extra last slot holds the leading "moneyGold" symbol, so all lengh + 1 pieces are
		// parented together.
		GameObject[] obj = new GameObject[lengh + 1];



		obj [lengh] = Instantiate(Resources.Load ("moneyGold/moneyGold"), pos, Quaternion.identity) as GameObject;



		// The most significant digit sits 0.25 right of the symbol.
		obj [lengh - 1] = Instantiate(Resources.Load ("moneyGold/moneyGold " + createMon[lengh - 1]), obj[lengh].transform.position + new Vector3 (0.25f, 0,0), Quaternion.identity) as GameObject;



		for (int i = lengh - 2; i >= 0; i--) {

			

			// The gap is chosen from the digit on the left (createMon[i + 1]) and the current
			// digit. For 105: the 1 is at +0.25, then the 0 after a 1 at +0.3 (0.55), then the 5
			// after a 0 at +0.33 (0.88).
			switch (createMon [i + 1]) {



			case 0:

			

				if (createMon [i] == 0) {

				

					obj [i] = Instantiate (Resources.Load ("moneyGold/moneyGold " + createMon[i]), obj [i + 1].transform.position + new Vector3 (0.4f, 0, 0), Quaternion.identity) as GameObject;

				

				} else {

				

					obj [i] = Instantiate (Resources.Load ("moneyGold/moneyGold " + createMon[i]), obj [i + 1].transform.position + new Vector3 (0.33f, 0, 0), Quaternion.identity) as GameObject;

				}

				break;



			case 1:

				if (createMon [i] == 0) {



					obj [i] = Instantiate(Resources.Load ("moneyGold/moneyGold " + createMon[i]), obj[i + 1].transform.position + new Vector3 (0.3f, 0,0), Quaternion.identity) as GameObject;



				} else {



					obj [i] = Instantiate(Resources.Load ("moneyGold/moneyGold " + createMon[i]), obj[i + 1].transform.position + new Vector3 (0.25f, 0,0), Quaternion.identity) as GameObject;

				}

				break;

			default:

				if (createMon [i] == 1) {



					obj [i] = Instantiate (Resources.Load ("moneyGold/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.28f, 0, 0), Quaternion.identity) as GameObject;

				

				} else if (createMon [i] == 0) {

				

					obj [i] = Instantiate (Resources.Load ("moneyGold/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.35f, 0, 0), Quaternion.identity) as GameObject;



				} else {

				

					obj [i] = Instantiate (Resources.Load ("moneyGold/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.32f, 0, 0), Quaternion.identity) as GameObject;

				}

				break;



			}



		}
		
		// The trailing piece goes 0.32 past the last digit; in the 105 example that is at 1.2.
		GameObject coin = Instantiate (Resources.Load ("moneyGold/moneyGold 10"), obj[0].transform.position + new Vector3 (0.32f, 0, 0), Quaternion.identity) as GameObject;


		

		for (int i = 0; i < lengh + 1; i++) {



			obj[i].transform.parent = money.transform;

		}



		coin.transform.parent = money.transform;
		
		
		return money;

	}

	

	/// <summary>
	/// Same layout and gap table as createforGold, but drawn with the "moneyGoldSub" prefabs and a
	/// leading "sub" symbol.
	/// </summary>
	public static GameObject createMoneySub(int num, Vector3 pos) 

		{

		
		
		GameObject money = new GameObject (num + "");
		
		money.transform.position = pos;
		
		int lengh = 0;
		
		int[] createMon = new int[11];
		
		while (num > 0) {
			
			createMon [lengh++] = num % 10;
			num /= 10;
			
		}
		
		GameObject[] obj = new GameObject[lengh + 1];


		obj [lengh] = Instantiate(Resources.Load ("moneyGoldSub/sub"), pos, Quaternion.identity) as GameObject;

		obj [lengh - 1] = Instantiate(Resources.Load ("moneyGoldSub/moneyGold " + createMon[lengh - 1]), obj[lengh].transform.position + new Vector3 (0.25f, 0,0), Quaternion.identity) as GameObject;


		for (int i = lengh - 2; i >= 0; i--) {
			
			// Same gaps as createforGold: after a 0 it is 0.4 or 0.33, after a 1 it is 0.3 or
			// 0.25, otherwise 0.28, 0.35 or 0.32.
			switch (createMon [i + 1]) {
				
			case 0:
				
				if (createMon [i] == 0) {
					
					obj [i] = Instantiate (Resources.Load ("moneyGoldSub/moneyGold " + createMon[i]), obj [i + 1].transform.position + new Vector3 (0.4f, 0, 0), Quaternion.identity) as GameObject;
					
				} else {
					
					obj [i] = Instantiate (Resources.Load ("moneyGoldSub/moneyGold " + createMon[i]), obj [i + 1].transform.position + new Vector3 (0.33f, 0, 0), Quaternion.identity) as GameObject;
				}
				break;

				
			case 1:
				if (createMon [i] == 0) {
					
					
					obj [i] = Instantiate(Resources.Load ("moneyGoldSub/moneyGold " + createMon[i]), obj[i + 1].transform.position + new Vector3 (0.3f, 0,0), Quaternion.identity) as GameObject;
					
				} else {
					
					obj [i] = Instantiate(Resources.Load ("moneyGoldSub/moneyGold " + createMon[i]), obj[i + 1].transform.position + new Vector3 (0.25f, 0,0), Quaternion.identity) as GameObject;
				}
				break;
			default:
				if (createMon [i] == 1) {
					
					obj [i] = Instantiate (Resources.Load ("moneyGoldSub/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.28f, 0, 0), Quaternion.identity) as GameObject;
					
				} else if (createMon [i] == 0) {
					
					obj [i] = Instantiate (Resources.Load ("moneyGoldSub/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.35f, 0, 0), Quaternion.identity) as GameObject;
					
				} else {
					
					obj [i] = Instantiate (Resources.Load ("moneyGoldSub/moneyGold " + createMon [i]), obj [i + 1].transform.position + new Vector3 (0.32f, 0, 0), Quaternion.identity) as GameObject;
				}
				break;
			
			
			}
			
		}
		
		GameObject coin = Instantiate (Resources.Load ("moneyGoldSub/moneyGold 10"), obj[0].transform.position + new Vector3 (0.32f, 0, 0), Quaternion.identity) as GameObject;
		
		
		
		for (int i = 0; i < lengh + 1; i++) {



			obj[i].transform.parent = money.transform;
		}


		coin.transform.parent = money.transform;
		
		
		return money;
		
	}


}
