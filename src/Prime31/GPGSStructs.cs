/*
 * Enumerations for leaderboard time scopes, quest and milestone states, room update statuses,
 * snapshot conflict policies and toast placements; several fix explicit numeric values.
 */
namespace Prime31
{
	public enum GPGLeaderboardTimeScope
	{
		/// <summary>
		/// Unknown is -1, below the 1 to 3 range of the real scopes.
		/// </summary>
		Unknown = -1,
		Today = 1,
		ThisWeek = 2,
		AllTime = 3
	}
	
	
	public enum GPGQuestMilestoneState
	{
		NotCompleted,
		CompletedNotClaimed,
		Claimed
	}
	
	
	public enum GPGQuestState
	{
		Upcoming,
		Open,
		Accepted,
		Completed,
		Expired,
		Failed
	}
	
	
	public enum GPGRoomUpdateStatus
	{
		STATUS_OK = 0,
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
		STATUS_MULTIPLAYER_DISABLED = 6003,
		STATUS_INTERNAL_ERROR = 1,
		STATUS_IOS_DOESNT_HAVE_THIS = 666
	}
	
	
	public enum GPGSnapshotConflictPolicy
	{
		LastKnownGood = 2,
		MostRecentlyModified = 3
	}
	
	
	public enum GPGToastPlacement
	{
		Top,
		Bottom,
		Center
	}
	
}
