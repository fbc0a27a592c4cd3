// Stand-in for Unibill's UnibillState: result passed to Unibiller.onBillerReady.
public enum UnibillState
{
	SUCCESS,
	CRITICAL_ERROR
}
