/// <summary>
/// Video zone kinds; None is first, so an unset value reads as None.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
