/*
 * Shapes for the speaker-authorization list the server returns: a state code and error text around
 * one page of results. Each result is a linked speaker with its platform, user, home and record
 * id. Auth and PageSetting describe a list request that defaults to a page size of 100, starting
 * at page 1.
 */
using System.Collections.Generic;


namespace Shared.Phone.UserCenter.SmartSound
{

    public class SmartSoundInfo
    {
        public string StateCode { get; set; }
        public string ErrorInfo { get; set; }
        public Info ResponseData { get; set; }

        public class Info
        {
            public int PageSize { get; set; }
            public int PageIndex { get; set; }
            public int RowCount { get; set; }
            public int PageTotal { get; set; }
            public List<SoundInfo> Data { get; set; }
        }

        public class SoundInfo
        {
            public string UserID { get; set; }
            public string AuthCode { get; set; }
            public string Token { get; set; }
            public string RefreshToken { get; set; }
            public string PlatfromName { get; set; }
            public string HomeID { get; set; }
            public string OpenUID { get; set; }
            public string Remark { get; set; } = "我的音箱";
            public string UserName { get; set; } = "123456@mail.example";
            /// <summary>
            /// Record id of the authorization. The forms pass it as TokenID when fetching or saving
            /// control content and as AuthID when renaming.
            /// </summary>
            public string Id { get; set; }
            public bool IsDeleted { get; set; }
            public string CreatedOnUtc { get; set; }
        }

        public class Auth
        {
            public string Platform { get; set; }
            public string UserID { get; set; }
            public string HomeID { get; set; }
            public PageSetting PageSetting { get; set; }
            public Auth() { PageSetting = new PageSetting(); }
        }

        public class PageSetting
        {
            public int PageSize { get; set; } = 100;
            public int PageIndex { get; set; } = 1;
        }
    }
}
