/// <summary>
/// Values are explicit integers, so reordering members does not renumber them; keep each number
/// with its member.
/// </summary>
public enum GameCirclePopupLocation {
/// <summary>
/// Place popup in bottom left corner.Supported on PC, Mac, UW, Desktop Android, and Mobile. 
/// </summary>
BOTTOM_LEFT = 0,
/// <summary>
/// Place popup at bottom in the center. Currently supported on Desktop Android, and Mobile
/// </summary>
BOTTOM_CENTER = 1,
/// <summary>
/// Place popup in bottom right corner.Supported on PC, Mac, UW, Desktop Android, and Mobile
/// </summary>
BOTTOM_RIGHT = 2,
/// <summary>
/// Place popup in top left corner.Supported on PC, Mac, UW, Desktop Android, and Mobile
/// </summary>
TOP_LEFT = 3,
/// <summary>
/// Place popup at top in the center. Currently supported on Desktop Android, and Mobile
/// </summary>
TOP_CENTER = 4,
/// <summary>
/// Place popup in top right corner.Supported on PC, Mac, UW, Desktop Android, and Mobile
/// </summary>
TOP_RIGHT = 5,
}
/// <summary>
/// Only FriendsAllTime restricts to friends; the other three scopes cover all users and differ only
/// in time window.
/// </summary>
public enum LeaderboardScope {
/// <summary>
/// Leaderboards filtered to retrieve high score values reported for all time, across all users.
/// </summary>
GlobalAllTime = 0,
/// <summary>
/// Leaderboards filtered to retrieve high score values reported from this week, across all users.
/// </summary>
GlobalWeek = 1,
/// <summary>
/// Leaderboards filtered to retrieve high score values reported today, across all users.
/// </summary>
GlobalDay = 2,
/// <summary>
/// Leaderboards filtered to retrieve high score values reported by all friends in Game Circle for all time.
/// </summary>
FriendsAllTime = 3,
}
namespace com.amazon.device.iap.cpt {
public delegate void GetProductDataResponseDelegate(GetProductDataResponse eventName);
public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse eventName);
public delegate void GetUserDataResponseDelegate(GetUserDataResponse eventName);
/// <summary>
/// Callback contract: success with or without a result dictionary, or an error carrying an
/// AmazonException.
/// </summary>
public interface IDelegator {
void ExecuteSuccess();
void ExecuteSuccess(System.Collections.Generic.Dictionary<string,object> objDict);
void ExecuteError(AmazonException e);
}
public delegate void PurchaseResponseDelegate(PurchaseResponse eventName);
}
