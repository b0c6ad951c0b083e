/// <summary>
/// Keys under which the shop's values are kept in PlayerPrefs; the shop kit reads the same balance.
/// </summary>
enum shopKeys
{
	numberOfRemainingCoinsKey
}
