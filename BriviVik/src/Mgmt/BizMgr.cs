/*
 * Sets up a user's session in a fixed order. It records the reader-usage info, loads the user
 * record or creates and stores a new one, and sets the user's paths. It then loads that user's
 * shelves, creating a default shelf when there are none, and reloads the shared book pool with
 * that user's books. The overloads without an SNS id pass an empty string. autoLogin differs from
 * login in two ways: an empty or unknown-owner id is never saved as the recent user, and
 * setUserInfo always receives false. logout does no work and returns true.
 */
using System;

using BriviVik.Mgmt.Shelf;
using BriviVik.Mgmt.Books;

namespace BriviVik.Mgmt {
	public class BizMgr {
		public static bool login(Context ctx, ReaderManager rMgr, ShelfManager sMgr, bool SaveRecentUserId, string userId, string userNickname, EmLoginSvcType loginType) {
			return login(ctx, rMgr, sMgr, SaveRecentUserId, userId, userNickname, loginType, "");
		}
		
		public static bool login(Context ctx, ReaderManager rMgr, ShelfManager sMgr, bool SaveRecentUserId, string userId, string userNickname, EmLoginSvcType loginType, string strSNSReceivecID ) {
			// The usage record is written before the user row is looked up, so it is updated even
			// for a first-time user.
			rMgr.updateDB_ReaderUsedInfoByUserInfo(ctx, userId, SaveRecentUserId, loginType);
			UserInfo userInfo = rMgr.selectDB_UserInfo(ctx, userId);
			// A missing user row is created from the arguments and inserted, so the session below
			// always has a UserInfo to work with.
			if (userInfo == null)
			{
				userInfo = new UserInfo();
				userInfo.UserId = userId;
				userInfo.SNSReceivedID = strSNSReceivecID;
				userInfo.LoginType = loginType;
				userInfo.UserNick = userNickname;
				rMgr.insertDB_UserInfo(ctx, userInfo);
			}
			rMgr.setUserInfo(userInfo, SaveRecentUserId);

			// Paths are set up for this user before the shelves and books are read.
			ConfigPath.initPath(ctx, userId);
			sMgr.selectDB_Shelf(ctx, userId);

			// With no shelves loaded, a default shelf is written to the DB and also inserted at
			// index 0 in memory, so both hold the same single shelf.
			if (sMgr.getShelfSize() == 0){
				/* 실제 메모리에 추가하고, DB에도 추가 */
				ShelfInfo si = new ShelfInfo(EmShelfType.Default, "기본서재");
				sMgr.insertDB_Shelf(ctx, userId, si);
				sMgr.insertShelf(0, si);
			}

			BookPool bp = BookPool.getInstance();
			// The previous user's books are cleared first, so the pool ends up holding only this
			// user's books.
			bp.deleteAllBook();
			bp.selectDB_Book(ctx, userId);

			return true;
		}
		
		public static bool autoLogin(Context ctx, ReaderManager rMgr, ShelfManager sMgr, bool SaveRecentUserId, string userId, string userNickname, EmLoginSvcType loginType) {
			return autoLogin(ctx, rMgr, sMgr, SaveRecentUserId, userId, userNickname, loginType, "");
		}
		
		public static bool autoLogin(Context ctx, ReaderManager rMgr, ShelfManager sMgr, bool SaveRecentUserId, string userId, string userNickname, EmLoginSvcType loginType, string strSNSReceivecID) {
			// An empty id or the unknown-owner id is never stored as the recent user, whatever the
			// caller passed.
			if (userId.Equals("") || userId.Equals(ConfigValue.UnknownOwnerId)){
				SaveRecentUserId = false;
			}
			rMgr.updateDB_ReaderUsedInfoByUserInfo(ctx, userId, SaveRecentUserId, loginType);
			UserInfo userInfo = rMgr.selectDB_UserInfo(ctx, userId);
			if (userInfo == null)
			{
				userInfo = new UserInfo();
				userInfo.UserId = userId;
				userInfo.SNSReceivedID = strSNSReceivecID;
				userInfo.LoginType = loginType;
				userInfo.UserNick = userNickname;
				rMgr.insertDB_UserInfo(ctx, userInfo);
			}
			// Unlike login, this passes false regardless of SaveRecentUserId.
			rMgr.setUserInfo(userInfo, false);
			
			ConfigPath.initPath(ctx, userId);
			sMgr.selectDB_Shelf(ctx, userId);

			if (sMgr.getShelfSize() == 0) {
				/* 실제 메모리에 추가하고, DB에도 추가 */
				ShelfInfo si = new ShelfInfo(EmShelfType.Default, "기본서재");
				sMgr.insertDB_Shelf(ctx, userId, si);
				sMgr.insertShelf(0, si);
			}

			BookPool bp = BookPool.getInstance();
			bp.deleteAllBook();
			bp.selectDB_Book(ctx, userId);

			return true;
		}
		
		public static bool logout(Context ctx, ReaderManager rMgr, ShelfManager sMgr) {
			return true;
		}
	}
}
