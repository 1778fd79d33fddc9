/// <summary>
/// Static flags and a start time, shared across scenes without an instance.
/// </summary>
public class ShopGoldStatic 
{
	public static bool isInvite = false;
	public static bool isSharing ; 

	public static float timeStart;
	public static bool isVungleAds;
}
