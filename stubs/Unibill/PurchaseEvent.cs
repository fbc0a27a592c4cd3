// Stand-in for Unibill's PurchaseEvent: argument of Unibiller.onPurchaseCompleteEvent.
public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; private set; }

	internal PurchaseEvent(PurchasableItem pItem)
	{
		PurchasedItem = pItem;
	}
}
