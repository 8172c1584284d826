/*
 * Static helpers for debug logging, compact money and time text, a common-password check, string
 * cleanup and connectivity, plus shared avatar-cache and scale fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class MPHelper : MonoBehaviour {
	
	public static Dictionary<string, Texture2D> CacheAvatar = new Dictionary<string, Texture2D>();
	public static CultureInfo usCul = new CultureInfo("en-US");
	public static bool isDebug = false;
	
	
	public static void DebugLog(string text)
	{
		if (MPHelper.isDebug)
		{
			Debug.Log(text);
		}
	}
	
	
	
	/// <summary>
	/// Values from 100,000 to under a million become thousands with K, so 250000 gives 250K. A
	/// million or more gives one-decimal M, so 1500000 gives 1.5M. Smaller values get group
	/// separators.
	/// </summary>
	private static string FormatNumber(double num){
		if(num>=100000 && num<1000000){
			return FormatNumber(num/1000)+"K";
		}else if(num>=1000000){
			return (num/1000000).ToString("0.#")+"M";
		}
		return num.ToString("#,0");
	}
	
	/// <summary>
	/// Switches to K from 10,000: 12345 becomes FormatNumber(12.345), which #,0 rounds to 12,
	/// giving 12K.
	/// </summary>
	public static string FormatPotBet(double num){
		if(num>=10000 && num<1000000){
			return FormatNumber(num/1000)+"K";
		}else if(num>=1000000){
			return (num/1000000).ToString("0.#")+"M";
		}
		return num.ToString("#,0");
	}
	
	private static string FormatBetNumber(double num){
		if(num>=1000 && num<1000000){
			return FormatNumber(num/1000)+"K";
		}else if(num>=1000000){
			return (num/1000000).ToString("0.#")+"M";
		}
		return num.ToString("#,0");
	}

	public static string FormatMoney(double money){
		return FormatNumber(money);
	}
	
	public static string FormatGameMoney(double num){
		return num.ToString("#,0");
	}

	public static string ForMatTimeCounter(int seconds)
	{
		TimeSpan t = TimeSpan.FromSeconds( seconds );
		// Under a minute gives two digits (45 gives 45), under an hour gives mm:ss (75 gives
		// 01:15), otherwise hh:mm:ss (3725 gives 01:02:05).
		if(seconds<60) {
			return  seconds.ToString ("00") ;
		} else if(seconds<60*60){
			return  string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds) ;
		}
		return  string.Format("{0:D2}:{1:D2}:{2:D2}",  t.Hours, t.Minutes, t.Seconds) ;
	}


	/// <summary>
	/// Uses the US currency format with no decimals, strips the dollar sign and prefixes the sign
	/// itself, so -1234.6 becomes -1,235.
	/// </summary>
	public static string FormatMoney2(double money){
		if(money >= 0){
			return "+" + money.ToString("C0", usCul).Replace("$", "");
		}else{
			money = Math.Abs(money);
			return  "-" + money.ToString("C0", usCul).Replace("$", "");
		}
	}
	
	public static string[] weakPas = {"123456", "123456789", "111111", "asdfgh", "1234567", "12345678","1234567890", "abc123", "123321"};
	/// <summary>
	/// An exact, case-sensitive match against the fixed common-password list returns true.
	/// </summary>
	public static bool CheckWeakPass(string pass){
		for(int i = 0;i<weakPas.Length;i++){
			if(string.Equals(pass, weakPas[i])){
				return true;
			}
		}
		return false;
	}
	
	
	
	public static string RemoveUnusedChar(string pStr)
	{
		pStr = pStr.Replace("-", "");
		pStr = pStr.Replace("_", "");
		pStr = pStr.Replace(" ", "");
		return pStr;
	}
	
	public static bool isEmptyString(string pSt)
	{
		// Null, empty or whitespace-only strings count as empty.
		return (pSt == null) || (pSt.Trim().Length == 0);
	}
	
	
	public static bool checkInternetAvail()
	{
		// LAN/Wi-Fi or mobile data returns true; NotReachable falls through to false.
		switch (Application.internetReachability)
		{
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			return true;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			return true;
		}
		
		return false;
	}
	public static float gameScale = 0;
	
	public static bool AdminTool = true;
}
