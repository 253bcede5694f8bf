using UnityEngine;

/// <summary>
/// Video ads. A free game is replayed once its video has been watched through the ad service.
/// </summary>
public class ADCManager : MonoBehaviour
{
	public ADCVideoZoneType zoneType = ADCVideoZoneType.Interstitial;

	public void WatchVideoFreeGame()
	{
		VideoAds.ShowVideo(zoneType, (bool watched) => {
			if (watched) {
				PlayerPrefs.SetInt("isTourGame", 0);
				Application.LoadLevel("Level 0" + PlayerPrefs.GetInt("CurGame"));
			}
		});
	}
}
