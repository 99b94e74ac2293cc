/*
 * Stand-in for AdColony's zone type (not AdColony's code): the kind of video ad zone that an
 * ADCVideoZone holds. No ads are shown here.
 */
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    Rewarded
}
