// Stand-in for Unibill's PurchasableItem: one product of Resources/unibillInventory.json.
using System.Text.Json;

public class PurchasableItem
{
	public string Id { get; private set; }
	public string LocalId { get; private set; }
	public string name { get; private set; }
	public string localizedPriceString { get; private set; }
	public string isoCurrencySymbol { get; private set; }
	internal string purchaseType { get; private set; }

	internal PurchasableItem(JsonElement pJson)
	{
		Id = Read(pJson, "id");
		LocalId = Read(pJson, "localId");
		name = Read(pJson, "name");
		// Taken from the inventory file here; Unibill gets the price from the store.
		localizedPriceString = Read(pJson, "localizedPriceString");
		isoCurrencySymbol = Read(pJson, "isoCurrencySymbol");
		purchaseType = Read(pJson, "purchaseType");
	}

	private static string Read(JsonElement pJson, string pKey)
	{
		JsonElement tmpValue;
		return pJson.TryGetProperty(pKey, out tmpValue) ? tmpValue.GetString() : null;
	}
}
