/// <summary>
/// Marks an app request as either still pending or deleted.
/// </summary>
public enum FBAppRequestState {
	Pending,
	Deleted
}
