/*
 * Plain data holder for one user's account fields: strings default to empty and the key to 0 until
 * loaded or assigned.
 */
namespace BriviVik.Mgmt
{
    /// <summary>
    /// ユーザー情報
    /// </summary>
    public class UserInfo
    {
        public EmLoginSvcType LoginType;
        public long UserKey = 0;
        public string UserId = "";
        public string SNSReceivedID = "";
        public string UserPwd = "";
        public string UserNick = "";
        public string SecretPwd = "";
        public string RecentUsedBookKey = "";
    }
}
