/// <summary>
/// Item kinds; their order fixes the int values, from bullet2 = 0 to shield = 11.
/// </summary>
public enum TypeItem {
	bullet2,
	bullet3,
	bullet4,
	bullet5,
	bullet6,
	bullet7,
	bullet8,
	bullet9,
	bullet10,
	twoBullet,
	threeBullet,
	shield
}//end enum TypeItem
