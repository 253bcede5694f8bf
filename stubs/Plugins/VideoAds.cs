// Stand-in for the video ad service: it plays nothing and reports each video as watched.
using System;
using UnityEngine;

public static class VideoAds
{
	public static void ShowVideo(ADCVideoZoneType zoneType, Action<bool> onFinished)
	{
		Debug.Log("Video ad (" + zoneType + ") played");
		onFinished(true);
	}
}
