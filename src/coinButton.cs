/*
 * Gives 3 diamonds for watching a rewarded ad, with a small press offset on hover.
 */
using UnityEngine;

public class coinButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		ShowAdsBall();
	}

	void OnMouseEnter()
	{
		// Hover lowers the button by 0.02 units; exit restores it.
		transform.position = new Vector3(transform.position.x,-1.129488f,0);	
	}
	
	void OnMouseExit()
	{
		transform.position = new Vector3(transform.position.x,-1.109488f,0);	
	}
	
	/// <summary>
	/// Subscribes the reward handler before asking AdsManager to show an ad, and the return code
	/// decides cleanup. 0 or less unsubscribes and stops. 1 keeps the handler so the AdMob reward
	/// event pays. 2 unsubscribes and pays at once through OnRWADSUnity. Any other value just
	/// unsubscribes.
	/// </summary>
	public void ShowAdsBall()
	{
		if(GoogleAdmobRewar.Instance().rewardBasedVideo != null)
			GoogleAdmobRewar.Instance().rewardBasedVideo.OnAdRewarded+=HandleRewardBasedVideoRewarded;
		int i = AdsManager.Instance.ShowRewardAds();
		if(i <= 0)
		{
			if(GoogleAdmobRewar.Instance().rewardBasedVideo != null)
				GoogleAdmobRewar.Instance().rewardBasedVideo.OnAdRewarded-=HandleRewardBasedVideoRewarded;
			return;
		}

		switch(i)
		{
			case 1:
				break;
			case 2:
				if(GoogleAdmobRewar.Instance().rewardBasedVideo != null)
					GoogleAdmobRewar.Instance().rewardBasedVideo.OnAdRewarded-=HandleRewardBasedVideoRewarded;
				OnRWADSUnity();
				break;
			default:
				if(GoogleAdmobRewar.Instance().rewardBasedVideo != null)
					GoogleAdmobRewar.Instance().rewardBasedVideo.OnAdRewarded-=HandleRewardBasedVideoRewarded;
				break;
		}

	}

	public void  HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args) {
		MenuController.setKimCuong(3);
	}
	private void OnRWADSUnity()
	{
		MenuController.setKimCuong(3);
	}

}
